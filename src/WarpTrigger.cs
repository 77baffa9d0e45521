/*
 * When a collider tagged Player enters, the trigger gives that player's PlayerClass a warp
 * request: a destination and a delay scaled by the duck's intel stat. It also spawns an aura
 * effect carrying a nested Warp_AP component. Each frame Warp_AP moves the aura with the player
 * and counts down three timers. At the hide time it squashes the aura and spawns one warp effect
 * at the player and one at the destination. At the show time it restores the aura's scale, and at
 * the kill time it destroys it. The effect prefabs are held in static fields that all triggers
 * share.
 */
using UnityEngine;

public class WarpTrigger : MonoBehaviour {

	public float warpDelay;
	public GameObject warpTo;
	GameObject vfxaura;
	GameObject vfxwarp;
	static GameObject vfxwarpPrefab;
	static GameObject vfxauraPrefab = null;

	static public bool animationSpeedMode = false;

	// Use this for initialization
	void Start () {

		// The prefabs are static, so only the first trigger to start loads them and later
		// instances reuse the same references.
		if(vfxauraPrefab == null)
		{
			vfxwarpPrefab = Resources.Load ("tounament prf/VFX_teleport") as GameObject;
			vfxauraPrefab = Resources.Load ("tounament prf/VFX_teleport_aura") as GameObject;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other) 
	{
		if (other.tag == "Player") 
		{
			Debug.Log("Warp");
			PlayerClass pc = other.gameObject.GetComponent<PlayerClass>();
			pc.warp=true;
			// The intel stat acts as a percentage of the base delay: warpDelay 2 with intel 50
			// gives 2 * 50 / 100 = 1 second.
			pc.warpdelay = warpDelay * tournamentducksetting.currentmapdata[pc.mapindex].duck[pc.duckindex].intel/100;
			pc.warpto = warpTo;
			vfxaura=Instantiate(vfxauraPrefab);
			other.gameObject.GetComponent<PlayerClass>().warpaura=vfxaura;
			vfxaura.AddComponent<Warp_AP>().player=other.gameObject;
			// All three timers are offsets from the warp delay: with a delay of 1, hide runs at
			// 0.85 s, show at 1.15 s and destroy at 1.35 s.
			vfxaura.GetComponent<Warp_AP>().hidewhen=pc.warpdelay-0.15f;
			vfxaura.GetComponent<Warp_AP>().showwhen=pc.warpdelay-0.15f+0.3f;
			vfxaura.GetComponent<Warp_AP>().killwhen=pc.warpdelay-0.15f+0.5f;
			// The aura's animation speed is inversely proportional to the time until hide: 0.85 s
			// gives 1.02 / 0.85 = 1.2.
			if(animationSpeedMode)
			vfxaura.GetComponent<Animator>().speed=1.02f/(pc.warpdelay-0.15f);
		}

		
	}

	public class Warp_AP : MonoBehaviour {

		public GameObject player;
		public float hidewhen;
		public float showwhen;
		public float killwhen=100;
		public bool hide=true;


		void Start () {
		}
		
		// Update is called once per frame
		void Update () {
			if(player!=null)
			{
				Debug.Log(hidewhen+""+player.name);
				killwhen-=Time.deltaTime;
				if(killwhen<0)
				{
					Destroy(this.gameObject);
					return;
				}
				showwhen-=Time.deltaTime;
				if(showwhen<0)
				{
					this.gameObject.transform.localScale=new Vector3(1.0f,1.0f,1.0f);
				}
				// -1 marks that the hide step has already run, so the two warp effects spawn only
				// once per aura.
				if(hidewhen!=-1)
					hidewhen-=Time.deltaTime;
				if(hidewhen<0&&hidewhen!=-1)
				{
					if(hide)
					{
						this.gameObject.transform.localScale=new Vector3(0.0f,1.0f,1.0f);
					}
					hidewhen=-1;


					GameObject vfxfrom=Instantiate(vfxwarpPrefab);
					vfxfrom.transform.position = player.transform.position+Vector3.up*0.75f;
					vfxfrom=Instantiate(vfxwarpPrefab);
					vfxfrom.GetComponent<Animator>().speed=1;
					vfxfrom.transform.position= player.GetComponent<PlayerClass>().warpto.transform.position+Vector3.up*0.75f;

				}
				// The aura is re-placed 0.75 units above the player every frame, so it follows the
				// player until it is destroyed.
				this.gameObject.transform.position = player.transform.position+Vector3.up*0.75f;
			}

		}
	}
}
