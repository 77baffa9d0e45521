/*
 * Vertical moving platform driven as a kinematic body at currentspeed times directtion, where 1
 * means up. After passing 3 units beyond one edge of the view, it reappears 1 unit outside the
 * opposite edge. currentspeed is set by minigamerun3movebg.
 */
using UnityEngine;

public class minigamerun3platf : MonoBehaviour {


	public float currentspeed;
	public float directtion = 1.0F;
	// Use this for initialization
	void Start () {
		BoxCollider2D boxptr = gameObject.GetComponent<BoxCollider2D> ();
		// Flattens the collider to 0.5 high and raises its offset to 0.1, keeping its width.
		boxptr.size = new Vector2 (boxptr.size.x, 0.5F);
		boxptr.offset = new Vector2(boxptr.offset.x,0.1F);
		gameObject.GetComponent<Rigidbody2D> ().isKinematic = true;
		gameObject.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, directtion * currentspeed);
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Velocity is reapplied every frame, so speed changes from minigamerun3movebg take effect
        // at once.
        gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, directtion*currentspeed);
        // Any directtion other than exactly 1 takes the downward wrap branch.
        if (directtion == 1)
        {
            if (transform.position.y > Camera.main.transform.position.y + aspectset.vertExtent + 3)
            {


                transform.position = new Vector2(transform.position.x, Camera.main.transform.position.y - aspectset.vertExtent - 1);
            }
        }
        else {

            if (transform.position.y < Camera.main.transform.position.y - aspectset.vertExtent - 3)
            {


                transform.position = new Vector2(transform.position.x, Camera.main.transform.position.y +  aspectset.vertExtent + 1);

            }

        }

    }
}
