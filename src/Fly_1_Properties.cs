/*
 * Holds a type label; Fly_1_Food treats "player" as the duck.
 */
using UnityEngine;

public class Fly_1_Properties : MonoBehaviour {
	public string type;

	void Start () {
	
	}
	
	void Update () {
	
	}
}
