/*
 * Makes this terrain piece shuttle horizontally. Start gives it a kinematic Rigidbody2D moving at
 * speed and rebuilds its Ferr2D collider. It then turns leftLimit and rightLimit into trigger
 * bounds carrying a6amp. When the piece enters a limit, that limit sets its velocity to speed
 * times amp, reversing its direction.
 */
using UnityEngine;

public class area_6_leftright : MonoBehaviour {
	Rigidbody2D rb;
	public Ferr2DT_PathTerrain ferrTerr;
	public Ferr2D_Path ferrPath;
	public float speed;
	public GameObject leftLimit;
	public GameObject rightLimit;

	// Use this for initialization
	void Start () {
		rb = this.gameObject.AddComponent<Rigidbody2D>();
		rb.isKinematic=true;
		rb.velocity=new Vector2(speed,0);
		// The path is recentred before the collider is rebuilt, so the collider matches the
		// recentred shape.
		ferrPath.ReCenter();
		ferrTerr.RecreateCollider();
		BoxCollider2D leftcollider=leftLimit.AddComponent<BoxCollider2D>();
		BoxCollider2D rightcollider=rightLimit.AddComponent<BoxCollider2D>();
		
		Rigidbody2D lrb = leftLimit.AddComponent<Rigidbody2D>();
		Rigidbody2D rrb = rightLimit.AddComponent<Rigidbody2D>();
		// Zero gravity keeps the limit bodies from falling away.
		lrb.gravityScale=0;
		rrb.gravityScale=0;
		
		a6amp leftamp = leftLimit.AddComponent<a6amp>();
		a6amp rightamp = rightLimit.AddComponent<a6amp>();
		leftamp.amp=1;
		rightamp.amp=-1;
		leftamp.target=this.gameObject;
		rightamp.target=this.gameObject;
		
		leftcollider.isTrigger=true;
		rightcollider.isTrigger=true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public class a6amp : MonoBehaviour{
		public GameObject target;
		public float amp=0;
		void OnTriggerEnter2D(Collider2D other) {
			if(other.gameObject==target )
			{
				Rigidbody2D rb = target.GetComponent<Rigidbody2D>();
				area_6_leftright ar6l = target.GetComponent<area_6_leftright>();
				// With speed 3, the left limit sets +3 and the right one -3; vertical velocity is
				// reset to 0.
				rb.velocity= new Vector2(ar6l.speed*amp,0);
			}
			
		}
	}
}
