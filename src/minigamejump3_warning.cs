/*
 * Warning marker shown before a falling block. For secwarn seconds it stays pinned to the top of
 * the view at cam_y while its alpha fades from 1 to 0. It then spawns a random block prefab 5
 * units above itself and destroys itself.
 */
using UnityEngine;

public class minigamejump3_warning : MonoBehaviour {

	public float timecount = 0.0f;
	public float secwarn = 3.0F;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		timecount = timecount + Time.deltaTime;
		SpriteRenderer rptr =  gameObject.GetComponent<SpriteRenderer>();
		Color color = rptr.color;
		Vector2 rpos = transform.position;
		rpos.y = control_minigamejump3.cam_y + aspectset.vertExtent - (rptr.bounds.size.y / 2);
		if (timecount < secwarn) {
		
            // The fade is linear: with secwarn 3, alpha is 0.5 at 1.5 seconds.
            color.a = (secwarn - timecount) / secwarn;
			rptr.color = color;
			
			transform.position = rpos;
		}else
            {

			// Integer Random.Range excludes the upper bound, so one of prf[1] to prf[4] is taken
			// from the minigamejump3 on the main camera.
			GameObject iobj = GameObject.Instantiate(Camera.main.GetComponent<minigamejump3>().prf[Random.Range(1,5)]);
			Vector3 ilscale = iobj.transform.localScale;
			ilscale.x = 0.5F;ilscale.y = 0.5F;
			iobj.transform.localScale = ilscale;
			iobj.transform.position = transform.position+(Vector3.up*5.0F);
			Destroy(gameObject);

			}
	}
}
