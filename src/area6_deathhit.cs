using UnityEngine;

/// <summary>
/// A hazard that puts the player back at the last checkpoint. With rotation on, it turns to face
/// along its velocity.
/// </summary>
public class area6_deathhit : MonoBehaviour {
	public bool rotation=false;

	void OnCollisionEnter2D(Collision2D other)
	{
		if(other.gameObject==GameObject.Find ("player"))
		{
			Debug.Log("Dead Dead Dead Dead Dead Dead Dead Dead");
			// Before any checkpoint has been touched there is none to go back to.
			if(a6fcheckpoint.checkpoint!=null)
				GameObject.Find ("movebody").transform.position=a6fcheckpoint.checkpoint.transform.position;
		}

	}

	void OnTriggerEnter2D(Collider2D other)    //collider is trigger;;;  
	{		
		if(other.gameObject==GameObject.Find ("player"))
		{
			Debug.Log("Dead Dead Dead Dead Dead Dead Dead Dead");
			if(a6fcheckpoint.checkpoint!=null)
				GameObject.Find ("movebody").transform.position=a6fcheckpoint.checkpoint.transform.position;
		}
		
	}
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Rigidbody2D rigid=this.gameObject.GetComponent<Rigidbody2D> ();
		if(rotation && rigid!=null)
		{

			Quaternion quaterto=this.gameObject.transform.localRotation;
			Vector3 eulerto = quaterto.eulerAngles;
			// The minus 90 lines the sprite's up axis with the direction of motion.
			eulerto.z = Mathf.Atan2(rigid.velocity.y,rigid.velocity.x)*180/(Mathf.PI) - 90;
			quaterto.eulerAngles = eulerto;
			this.gameObject.transform.localRotation=quaterto;
		}
	}
}
