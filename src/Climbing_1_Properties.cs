using UnityEngine;

/// <summary>
/// Tags a trigger object by its type string; the climb control ends the run only for "obstacle".
/// </summary>
public class Climbing_1_Properties : MonoBehaviour {

	public string type;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
