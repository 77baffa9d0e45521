/*
 * Runs a five-lane endless flyer from the main camera. The camera moves right at gameSpeed, which
 * rises each second until it reaches gameSpeedMax, while the player stays near the left edge and
 * eases toward its lane's warn marker. Walls are columns of five blocks set DistPerWall apart,
 * with one block left open in each column. Each fly3wall fades its row's warning, advances the
 * column counter held on warn0, and the row-1 block builds the next column when it leaves the
 * screen. Four cbgmove tiles loop the background, and a one-second timer may spawn coins.
 */
using UnityEngine;
using System.Collections.Generic;

public class fly3camera : MonoBehaviour {
	public float score;
	/// <summary>
	/// i is createWall's row counter. j counts the columns built so far and places each new column.
	/// </summary>
	int i;
	int j;
	float touchmove;
	public float scoreAmp = 0.5f;
	public GameObject warn;
	public Sprite[] blockimage;
	public float coinRate = 100f;

	public float sec = 1f;

	public GameObject block;
	/// <summary>
	/// Builds one column. A random row n keeps its block but disables its renderers and collider,
	/// which leaves the gap. The column's x is DistPerWall*j+10, so with 30 column 2 sits at 70.
	/// </summary>
	public void createWall(){
		int n = Random.Range(0,5);
		for(i=0;i<5;i++){
			GameObject newblock = GameObject.Instantiate(Camera.main.GetComponent<fly3camera>().block);
			Vector2 size = newblock.transform.localScale;
			Vector2 spriteSize = newblock.GetComponent<SpriteRenderer>().bounds.size;
			GameObject image = newblock.transform.Find("image").gameObject;
			// The integer Random.Range(0,4) yields 0 to 3, so only the first four sprites are
			// used.
			image.GetComponent<SpriteRenderer>().sprite = blockimage[Random.Range(0,4)];
			// Scaled so the block's height becomes a fifth of 2*vertExtent when the prefab's scale
			// starts at 1.
			size.y = aspectset.vertExtent *2 /spriteSize.y/5;
			size.x = aspectset.vertExtent *2/spriteSize.y/5;
			newblock.transform.localScale =size;
			// Bounds are read again after rescaling so that positions use the new height.
			spriteSize = newblock.GetComponent<SpriteRenderer>().bounds.size;
			Vector2 newBoardPosition = newblock.transform.position;

			newBoardPosition.x = DistPerWall*j+10;
			// Row i is centred i block-heights below the top. With vertExtent 5, blocks are 2
			// high, row 0 sits at camera y+4 and row 4 at y-4.
			newBoardPosition.y = Camera.main.transform.position.y+ aspectset.vertExtent- spriteSize.y/ 2 - spriteSize.y * ( i );
			newblock.transform.position = newBoardPosition;
			fly3wall wl = newblock.AddComponent<fly3wall>();
			wl.i = i;wl.j = j;
			if(i == n){
				var blockRenderer = newblock.GetComponent<SpriteRenderer>();
				blockRenderer.enabled = false;
				newblock.GetComponent<BoxCollider2D>().enabled = false;
				image.GetComponent<SpriteRenderer>().enabled = false;
		
			}
		}
		j++;
	}
	/// <summary>
	/// Resets the column counter and places the first two columns at 10 and 10+DistPerWall.
	/// </summary>
	void createStartWall(){
		j = 0;
		createWall();
		createWall();
	}
	public float crot = 0;
	public float WallFar = 30f;
	public Dictionary<KeyCode, bool> key;
	/// <summary>
	/// Static so that fly3wall can read it. Start overwrites it from WallFar.
	/// </summary>
	public static float DistPerWall = 30f;
	GameObject player;
	public float gameSpeed = 5f;
	public float gameSpeedIncPerSec = 1f;
	public float gameSpeedMax = 100f;
	float gamespeeddelay = 1f;
	public float rot;
	/// <summary>
	/// Lane index, with 0 at the top and 4 at the bottom, matching warn0 to warn4.
	/// </summary>
	int currentpos = 2;
	float touchdelay = 0.1f;
	void Start(){
		crot = 0;
		score = 0;
		key = new Dictionary<KeyCode, bool>();
		key[KeyCode.UpArrow] = false;
		key[KeyCode.DownArrow] = false;
		touchdelay = 0.1f;
		touchmove = 0f;
		// Must run before createStartWall, because column x uses this value.
		DistPerWall = WallFar;
		player = GameObject.Find("player");
		player.AddComponent<fly3player>();
		createStartWall();
		// Builds warn0 to warn4 in the same rows as the wall blocks. Update and fly3wall look
		// these up by name every frame.
		for(int i = 0; i <5 ; i++){
			GameObject newblock = GameObject.Instantiate(Camera.main.GetComponent<fly3camera>().warn);
			Vector2 newsize = newblock.transform.localScale;
			Vector2 spriteSize = newblock.GetComponent<SpriteRenderer>().bounds.size;
			Debug.Log(newsize);
			newsize.y = aspectset.vertExtent *2 /spriteSize.y/5;
			newsize.x = aspectset.vertExtent *2 /spriteSize.y/5;
			newblock.transform.localScale = newsize;
			spriteSize = newblock.GetComponent<SpriteRenderer>().bounds.size;
			Vector2 newBoardPosition = newblock.transform.position; 
			
			newBoardPosition.y = Camera.main.transform.position.y+ aspectset.vertExtent- spriteSize.y/ 2 - spriteSize.y * ( i );
			newblock.transform.position = newBoardPosition;
			newblock.name = "warn"+i;
			fly3warn wl3 = newblock.AddComponent<fly3warn>();
			// warn0's j is the shared index of the column that currently drives the warnings.
			wl3.j = 0;
		}
		Vector2 v = player.transform.position;
		// The player starts in the middle lane.
		v.y = GameObject.Find("warn2").transform.position.y;
		v.x = Camera.main.transform.position.x-aspectset.horzExtent + 1;
		player.transform.position = v;
		bg[0] = GameObject.Find("bgloop0");
		bg[1] = GameObject.Find("bgloop1");
		bg[2] = GameObject.Find("bgloop2");
		bg[3] = GameObject.Find("bgloop3");
		// Spacing the tiles 0.02 less than the sprite width makes neighbours overlap slightly.
		float wid = bg[0].GetComponent<SpriteRenderer>().bounds.size.x -0.02f;
		float present = bg[0].transform.position.x;
		// The cursor starts one width before bg[0], so the first step lands on it. With x 0 and
		// width 10 the tiles sit at 0, 10, 20 and 30.
		cbgmove.lastx= present -wid;
		for(int i = 0;i< 4; i++){
			bg[i].GetComponent<Rigidbody2D>().velocity = new Vector2(gameSpeed ,0);
			cbgmove cbg = bg[i].AddComponent<cbgmove>();
			cbg.width = wid;
			Vector3 v3 = bg[i].transform.position;
			cbgmove.lastx += wid;
			v3.x = cbgmove.lastx;
			bg[i].transform.position = v3;
		}
	}
	/// <summary>
	/// Holds the player at left edge+2 on physics steps, while Update sets edge+1.
	/// </summary>
	void FixedUpdate(){
		Vector2 v = player.transform.position;
		v.x = Camera.main.transform.position.x - aspectset.horzExtent + 2f;
		player.transform.position = v;
	}

	/// <summary>
	/// Maps the pointer to a lane. y is shifted by 3.5, and each 1.4 step higher picks a higher
	/// lane. World y 0 gives 3.5, which is above 2.8 but not 4.2, so lane 2. Values at or below 0
	/// leave the lane unchanged.
	/// </summary>
	public void MDown(){
		Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		touchmove = pos.y+3.5f;
		pos.y = touchmove;
		if(pos.y > 0){
			currentpos = 4;
		}
		if(pos.y > 1.4){
			currentpos = 3;
		}
		if(pos.y > 1.4f *2F){
			currentpos = 2;
		}
		if(pos.y > 1.4f* 3F){
			currentpos = 1;
		}
		if(pos.y > 1.4f* 4F){
			currentpos = 0;
		}
		
		Debug.Log(pos.y);
		Debug.Log(currentpos);
	}

	void Update () {
		MinigameInformationUI.score = score;
		MinigameInformationUI.coin  = CoinSystem.coinInPocket;
		Camera cam = Camera.main;
		// The tiles move at 0.75 of the camera speed, so on screen they drift left at a quarter of
		// it.
		for(int i =0 ;i < 4 ; i ++){
			bg[i].GetComponent<Rigidbody2D>().velocity = new Vector2(gameSpeed * 0.75f ,0);
		}
		sec -= Time.deltaTime;
		if(sec < 0){
			sec = 1f;
			// coinRate acts as a percent chance each second. The integer range is 0 to 99, so a
			// rate of 100 always spawns a coin.
			if(Random.Range(0,100)<coinRate){
				GameObject co = CoinSystem.createCoin(player,GameObject.Find("coindummy"),1f,false,false);
				Vector3 coinPos = co.transform.position;
				// The coin appears 50 units ahead of the player, within 80% of the vertical
				// extent.
				coinPos.x = player.transform.position.x + 50f;
				coinPos.y = Camera.main.transform.position.y + Random.Range(-(aspectset.vertExtent*0.8f),(aspectset.vertExtent*0.8f));
				co.transform.position = coinPos;
			}
		}
		Rigidbody2D rg = cam.GetComponent<Rigidbody2D>();
		rg.velocity = new Vector2(gameSpeed ,0);

        gamespeeddelay -= Time.deltaTime;
        score += Time.deltaTime * scoreAmp;
        if (gamespeeddelay < 0)
        {
            gameSpeed += gameSpeedIncPerSec;
            gamespeeddelay = 1.0f;
        }
		if(gameSpeed > gameSpeedMax){
			gameSpeed = gameSpeedMax;
		}

		GameObject DuckMaster = GameObject.Find("DuckMaster");
		Quaternion result = DuckMaster.transform.rotation;
		Vector3 v3 = result.eulerAngles;
		// Each arrow press moves one lane, clamped to 0 to 4, and sets a 60-degree tilt for
		// DuckMaster.
		if(Input.GetKeyDown(KeyCode.UpArrow)){
			currentpos--;
			rot = 60;
			if(currentpos < 0){
				currentpos = 0;
			}
			key[KeyCode.UpArrow] = true;
		}else if(Input.GetKeyDown(KeyCode.DownArrow)){
			currentpos++;
			rot = -60;
			if(currentpos > 4){
				currentpos = 4;
			}
			key[KeyCode.DownArrow] = true;
		}
			// The tilt decays by a sixteenth each frame, so 60 becomes 56.25 and then 52.73.
			rot += (-rot)/16;
			v3.z = rot;
			result.eulerAngles = v3;
			DuckMaster.transform.rotation = result;
		if(Input.GetKeyUp(KeyCode.UpArrow)){
			key[KeyCode.UpArrow] = false;
		}
		if(Input.GetKeyUp(KeyCode.DownArrow)){
			key[KeyCode.DownArrow] = false;
		}
		Vector2 v = player.transform.position;
		// The player closes a quarter of the remaining gap each frame, so a gap of 4 becomes 3,
		// then 2.25.
		v.y = v.y + (GameObject.Find("warn"+currentpos).transform.position.y-v.y)/4;
		v.x = Camera.main.transform.position.x-aspectset.horzExtent + 1f;
		player.transform.position = v;

		touchdelay -= Time.deltaTime;
		}
		
	/// <summary>
	/// Added to the player in Start.
	/// </summary>
	public class fly3player : MonoBehaviour{
		void Start () {
		}
		
		void Update () {
		}
		/// <summary>
		/// Any collision ends the run. The run's score is awarded as experience and the coins
		/// picked up are banked before the end scene loads.
		/// </summary>
		void OnCollisionEnter2D(Collision2D coll){
			AccessData.addExp(AccessData.typeEXP.expFly,MinigameInformationUI.score);
			CoinSystem.deposit();
			AutoFade.LoadLevel("minigame_endscene",2,2,Color.white);
			// Removing the component stops later collisions from repeating the end sequence.
			Destroy(this);
		}
	}
	/// <summary>
	/// i is the block's row and j its column index.
	/// </summary>
	public class fly3wall : MonoBehaviour{
		public int i;
		public int j;
		GameObject warn0;
		GameObject warn1;
		GameObject warn2;
		GameObject warn3;
		GameObject warn4;
		void Start () {
		GameObject wn1 = GameObject.Find("warn1");
		GameObject wn2 = GameObject.Find("warn2");
		GameObject wn3 = GameObject.Find("warn3");
		GameObject wn0 = GameObject.Find("warn0");
	}
	
	/// <summary>
	/// Re-finds the markers every frame. The catch turns a missing warn0 into an early return.
	/// </summary>
	void Update () {
		warn1 = GameObject.Find("warn1");
		warn2 = GameObject.Find("warn2");
		warn3 = GameObject.Find("warn3");
		warn4 = GameObject.Find("warn4");
		warn0 = GameObject.Find("warn0");
		fly3warn wl = null;
		try{
		wl= GameObject.Find("warn0").GetComponent<fly3warn>();
		}catch(System.Exception){
		wl = null;
		}
		if(wl == null)return;
		// Only blocks of the column matching the shared counter change alpha.
		if(j == wl.j){
		// Once the column is on screen, every marker hides. Before that, a solid block sets its
		// row marker's alpha to 1 minus its distance to warn1 over DistPerWall, so 15 units with
		// 30 gives 0.5. The gap row's marker stays at 0.
		if(transform.position.x < Camera.main.transform.position.x+aspectset.horzExtent){
		EasyAccessBase.G0_setAlpha(warn0,0);
		EasyAccessBase.G0_setAlpha(warn1,0);
		EasyAccessBase.G0_setAlpha(warn2,0);
		EasyAccessBase.G0_setAlpha(warn3,0);
		EasyAccessBase.G0_setAlpha(warn4,0);
		
		}else if(gameObject.GetComponent<SpriteRenderer>().enabled){
		EasyAccessBase.G0_setAlpha(GameObject.Find("warn"+i),1-((transform.position.x - warn1.transform.position.x)/fly3camera.DistPerWall));
		}else if(!gameObject.GetComponent<SpriteRenderer>().enabled){
		EasyAccessBase.G0_setAlpha(GameObject.Find("warn"+i),0);
		}
			// The first block of the column to pass camera x raises the counter. The other blocks
			// then no longer match, so the counter rises once per column.
			if(transform.position.x < Camera.main.transform.position.x){
					wl.j++;
			}
		
		}
				// Off-screen blocks destroy themselves. Only row 1 builds a new column, so exactly
				// one column replaces each column removed.
				if(transform.position.x < Camera.main.transform.position.x-aspectset.horzExtent-2){
					if(i == 1){
						Camera.main.GetComponent<fly3camera>().createWall();
					}
			Destroy(gameObject);
		}
	}
}
	/// <summary>
	/// Holds its marker 0.8 units inside camera x plus horzExtent, keeping its row y.
	/// </summary>
	public class fly3warn : MonoBehaviour{
		public int j;
	void Start () {
	}
	
	void Update () {
		Vector2 spriteSize = GetComponent<SpriteRenderer>().bounds.size;
		transform.position = new Vector2(Camera.main.transform.position.x + aspectset.horzExtent- 0.8f,transform.position.y);
	}
}

	/// <summary>
	/// The four background tiles, found by name in Start.
	/// </summary>
	GameObject[] bg = new GameObject[4];
	/// <summary>
	/// When a tile passes more than half a width beyond camera x minus horzExtent, it jumps four
	/// widths ahead to the end of the chain. The static lastx is only the layout cursor Start uses.
	/// </summary>
	public class cbgmove : MonoBehaviour{
		public static float lastx;
		public float width;
		public float extra;
		void Start () { 
	}
	
	void Update () {
		if(transform.position.x< Camera.main.transform.position.x -aspectset.horzExtent-width/2-extra){
		Vector3 v = transform.position;
		v.x +=width *4;
		transform.position = v;
			}
		}
	}
}
