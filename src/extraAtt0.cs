/*
 * Component that only holds a tag string, two integers and a float.
 */
using UnityEngine;

public class extraAtt0 : MonoBehaviour {
	public string objecttag;
	public int objectindex;
	public int objectident;
	public float x;
}
