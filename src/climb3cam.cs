/*
 * Runs a climbing minigame from the camera object, raising the player, planting rope segments and
 * rolling the main camera toward a target angle. Each frame that advances, Update moves the player
 * up a cosine path, clones a tree with a line beside it, eases the camera upward and eases the
 * roll cangle toward angle. rclick and lclick set a ±45 target and a drift direction, but only
 * while wait is true. Once the roll settles back near zero, wait turns true again, and in that
 * frame Update spawns four point pairs with a move object between each pair.
 */
using UnityEngine;



public class climb3cam : MonoBehaviour {
	public class climb3tree: MonoBehaviour {
		void Update () {
			LineRenderer line = GetComponents<LineRenderer> ()[0];
			// The width grows with distance from the player: at distance 3 the line starts 3/3+0.5
			// = 1.5 wide and ends 3/10+0.5 = 0.8 wide.
			line.SetWidth((transform.position - GameObject.Find("player").transform.position).magnitude/3 + 0.5f,(transform.position - GameObject.Find("player").transform.position).magnitude/10 + 0.5f);
			if ((transform.position - GameObject.Find("player").transform.position).magnitude > 10) {
				Destroy(gameObject);
			}
		}
	}
	public GameObject player;
	public float x,y;
	GameObject lasttree;
	float graceTime = 3;
	public float angle,cangle,dir;
	float step = 1;
	public bool wait = true;
	/// <summary>
	/// Ignored unless wait is true; dir 1 makes climb3point shift each cloned point by -0.05 on x
	/// per frame until wait returns.
	/// </summary>
	public void rclick(){
		if (wait) {
			angle = 45;
			dir = 1;
			wait = false;
		}
	}
	public void rup(){
	}
	public void lclick(){
		if (wait) {
			angle = -45;
			dir = -1;
			wait = false;
		}
	}
	public void lup(){
	}


	// Use this for initialization
	void Start () {
		x = 0;
		y = 0;
		step = 0;
		lasttree = null;
		wait = true;
		graceTime = 3;
	}
	
	// Update is called once per frame
	void Update () {
		step -= Time.deltaTime;
		if (step > 0) {
			return;
		} else {
			step = 0;
		}

		// graceTime is a 3 second grace period; until it runs out the climb goes on even while
		// waiting.
		if (graceTime > 0) {
			graceTime -= Time.deltaTime;
		}
		if (wait && graceTime <= 0) {
			return;
		}
		y += 0.08f;
		// x swings between -0.2 and 0.2 as y rises 0.08 per frame; at y = π, for example, x is
		// -0.2.
		x = Mathf.Cos(y) * 0.2f;
		player.transform.position = new Vector3(x,y,0);
		//create tree
		GameObject tree = Instantiate(GameObject.Find ("tree"));
		tree.AddComponent<climb3tree> ();
		tree.transform.position = player.transform.position + Vector3.right*0.5f;
		LineRenderer line = tree.GetComponents<LineRenderer> ()[0];
		line.SetVertexCount (2);
		line.SetPosition (0, tree.transform.position);
		//move treetop
		GameObject treetop = GameObject.Find ("treetop");
		treetop.transform.position = new Vector3(tree.transform.position.x,tree.transform.position.y+1,0);
		// Only trees after the first get a second vertex 1 unit above the base and an enabled
		// line.
		if (lasttree != null) {
			line.SetPosition (1, tree.transform.position + Vector3.up*1.0f);
			line.enabled = true;
		}
		lasttree = tree;

		// The camera only follows upward, closing 1/16 of the gap to player.y+4: camera at 0 with
		// player at 2 moves to 0.375.
		if (player.transform.position.y + 4 > this.transform.position.y) {
			float camY = this.transform.position.y;
			camY += ((player.transform.position.y + 4) - camY)/16;
			this.transform.position = new Vector3(0,camY,-10);
		}
		// Four cases for the roll. Target 0 and roll under 20 ends the turn by setting wait.
		// Target 0 and roll over 20 eases back. A roll within 1 of the target resets the target to
		// 0. Otherwise it eases 1/32 of the gap, for example 45/32 ≈ 1.41 on the first step from
		// 0.
		if (angle == 0 && Mathf.Abs(cangle) < 20) {
			wait = true;
		} else if (angle == 0 && Mathf.Abs(cangle) > 20) {
			cangle += (angle - cangle)/32;
		} else if (Mathf.Abs(cangle - angle) < 1) {
			angle = 0;
		} else {
			cangle += (angle - cangle)/32;
		}
		Quaternion rot = Camera.main.transform.rotation;
		rot.eulerAngles = new Vector3(0, 0, cangle);
		Camera.main.transform.rotation = rot;
		if (wait && graceTime <= 0) {
			// Integer Random.Range excludes its maximum, so each pair sits 5 to 7 units either
			// side of the tree and 2 to 7 units above it.
			for(int i = 0;i < 4;i++){
				int xa = Random.Range(5,8);
				int ya = Random.Range(2,8);

				// Clones of the "point" template are named "point(Clone)", which is what lets
				// climb3point move only clones.
				GameObject a = Instantiate(GameObject.Find("point"));
				a.transform.position = new Vector3(tree.transform.position.x - xa,tree.transform.position.y + ya,0);
				climb3point cc = a.GetComponent<climb3point>();
				cc.cam = Camera.main.transform;
				cc.startang = cc.cam.transform.rotation.eulerAngles.z;
				cc.startpos = a.transform.position;
				cc.campos = cc.cam.transform.position;

				GameObject b = Instantiate(GameObject.Find("point"));
				b.transform.position = new Vector3(tree.transform.position.x + xa,tree.transform.position.y + ya,0);
				cc = b.GetComponent<climb3point>();
				cc.cam = Camera.main.transform;
				cc.startang = cc.cam.transform.rotation.eulerAngles.z;
				cc.startpos = b.transform.position;
				cc.campos = cc.cam.transform.position;

				// The move object starts fully transparent so climb3move can fade it in.
				GameObject c = Instantiate(GameObject.Find("move"));
				c.transform.position = new Vector3(this.transform.position.x,this.transform.position.y+5,0);
				c.GetComponent<SpriteRenderer>().color = new Color(255,255,255,0);
				climb3move move = c.GetComponent<climb3move>();
				move.a = a;
				move.b = b;

			}
		}
	}
	
}
