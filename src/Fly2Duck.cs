/*
 * While allow is set, steps the object each frame along angle (in degrees) by the speed copied
 * from Fly2System at start, and shows the wing on its first child. Touching the collider named
 * jumpPad plus countRound+1 clears allow and calls NewRound on Fly2System.
 */
using UnityEngine;

public class Fly2Duck : MonoBehaviour {

	public GameObject System;
	public bool allow;
	public float angle;
	private float speed;
	private bool allowCheckHit;

	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.name==("jumpPad"+(System.GetComponent<Fly2System>().countRound+1))){
			allow = false;
			System.GetComponent<Fly2System>().NewRound();
		}
	}
	void Start () {
		allow = false;
		allowCheckHit = false;
		speed = System.GetComponent<Fly2System>().duckSpeed;
	}
	
	void Update () {
		if(allow==true){
			transform.GetChild(0).GetComponent<DuckSpriteAnimationControl>().showWing = true;
			allowCheckHit = true;
			Vector3 pos = transform.position;
			pos.x += Mathf.Cos(angle*(Mathf.PI/180f))*speed;
			pos.y += Mathf.Sin(angle*(Mathf.PI/180f))*speed;
			transform.position = pos;
		}
	}
}
