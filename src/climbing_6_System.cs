/*
 * Runs the pole-climbing minigame. The camera rises by speed each frame, and speed grows by
 * increaseSpeed every timeIncreaseSpeed seconds, while onClick moves the target lane among six and
 * the duck eases sideways toward it. Each lane is kept stocked with five obstacles at increasing
 * heights; climbling_6_Obstacle decrements the static counters as obstacles fall behind, so new
 * ones spawn above. gameover, called on a hit, pays out and loads the end scene once.
 */
using UnityEngine;

public class climbing_6_System : MonoBehaviour {
	public float speedStart;
	public float increaseSpeed;
	public float timeIncreaseSpeed;
	public float expPerSecond;
	public GameObject polef;
	public GameObject obsf;
	public GameObject duck;

	/// <summary>
	/// Start resets it to 1 for pole1, already in the scene; Update stacks copies until it reaches
	/// 5.
	/// </summary>
	public static int poleCount;
	private GameObject pole;
	private float poleY;
	private float poleHeight;

	private Vector3 area1;
	private Vector3 area2;
	private Vector3 area3;
	private Vector3 area4;
	private Vector3 area5;
	private Vector3 area6;


	private int currentArea;
	private int newArea;
	private Vector3 newDuckPos;

	/// <summary>
	/// Live obstacle count per lane, shared with climbling_6_Obstacle, which decrements it; any
	/// count below 5 triggers a new spawn.
	/// </summary>
	public static int obstacleCountArea1;
	public static int obstacleCountArea2;
	public static int obstacleCountArea3;
	public static int obstacleCountArea4;
	public static int obstacleCountArea5;
	public static int obstacleCountArea6;
	/// <summary>
	/// Height of the highest obstacle spawned in each lane; each new one goes above it.
	/// </summary>
	private float obstacleY1;
	private float obstacleY2;
	private float obstacleY3;
	private float obstacleY4;
	private float obstacleY5;
	private float obstacleY6;
	private GameObject obstacle;
	private float speed;
	private float timeDelaySpeedUp;
	private float score;
	private float delayScore;


	private bool allowGameover;
	/// <summary>
	/// allowGameover makes later calls do nothing. Speed 0 stops the camera, and clearing
	/// isKinematic hands the duck to the physics engine.
	/// </summary>
	public void gameover(){
		if(allowGameover==false){
			speed = 0;
			duck.GetComponent<Rigidbody2D>().isKinematic = false;
			allowGameover = true;
			CoinSystem.deposit();
			AccessData.addExp(AccessData.typeEXP.expClimb, score);
			AutoFade.LoadLevel("minigame_endscene", 2, 2, Color.white);
			return;
		}
	}

	/// <summary>
	/// L and R step one lane and are ignored at lanes 1 and 6.
	/// </summary>
	public void onClick(string id){
		bool allowChangeArea = false;
		if(id=="L"){
			if(currentArea!=1){
				newArea = currentArea - 1;
				allowChangeArea = true;
			}
		}else if(id=="R"){
			if(currentArea!=6){
				newArea = currentArea + 1;
				allowChangeArea = true;
			}
		}


		if(allowChangeArea==true){
			newDuckPos = getAreaPos(newArea);
			currentArea = newArea;
		}
	}
	/// <summary>
	/// Ids outside 1–6 return the zero vector.
	/// </summary>
	private Vector3 getAreaPos(int id){
		Vector3 pos = new Vector3(0,0,0);
		if(id==1){
			pos = area1;
		}else if(id==2){
			pos = area2;
		}else if(id==3){
			pos = area3;
		}else if(id==4){
			pos = area4;
		}else if(id==5){
			pos = area5;
		}else if(id==6){
			pos = area6;
		}


		return pos;
	}

	void Start () {
		allowGameover = false;
		poleCount = 1;
		pole = GameObject.Find("pole1");
		Bounds b = pole.GetComponent<BoxCollider2D>().bounds;
		poleHeight = b.max.y - b.min.y;

		area1 = GameObject.Find("area1").transform.position;
		area2 = GameObject.Find("area2").transform.position;
		area3 = GameObject.Find("area3").transform.position;
		area4 = GameObject.Find("area4").transform.position;
		area5 = GameObject.Find("area5").transform.position;
		area6 = GameObject.Find("area6").transform.position;

		// The duck starts aiming at lane 3.
		currentArea = 3;
		newDuckPos = area3;

		obstacleCountArea1 = 0;
		obstacleCountArea2 = 0;
		obstacleCountArea3 = 0;
		obstacleCountArea4 = 0;
		obstacleCountArea5 = 0;
		obstacleCountArea6 = 0;

		// Heights start from 5, so the first obstacle in lanes 1–5 lands between 8 and 24.
		obstacleY1 = 5;
		obstacleY2 = 5;
		obstacleY3 = 5;
		obstacleY4 = 5;
		obstacleY5 = 5;
		obstacleY6 = 5;
		speed = speedStart;

		timeDelaySpeedUp = timeIncreaseSpeed;

		delayScore = 1f;
		score = 0f;
	}
	void Update () {
		if(Time.deltaTime==0f){
			return;
		}
		// Each new pole sits at its prefab's y plus the previous pole's y; with pole1 at 0 and a
		// prefab y of 10, the copies land at 10, 20, 30 and 40.
		if(poleCount<5){
			poleCount++;
			Vector3 pos = pole.transform.position;

			pole = Instantiate(polef);
			Vector3 polePos = pole.transform.position;
			polePos.y += pos.y;
			pole.transform.position = polePos;
		}

		if(obstacleCountArea1<5){
			obstacleCountArea1++;
			obstacle = Instantiate(obsf);
			Vector3 pos = obstacle.transform.position;
			Vector3 areaPos = getAreaPos(1);

			// Integer Random.Range excludes 20, so gaps are 3 to 19.
			obstacleY1 = obstacleY1 + Random.Range(3,20);

			pos.x = areaPos.x;
			pos.y = obstacleY1;

			obstacle.transform.position = pos;
			obstacle.GetComponent<climbling_6_Obstacle>().id = 1;
		}
		if(obstacleCountArea2<5){
			obstacleCountArea2++;
			obstacle = Instantiate(obsf);
			Vector3 pos = obstacle.transform.position;
			Vector3 areaPos = getAreaPos(2);
			
			obstacleY2 = obstacleY2 + Random.Range(3,20);
			
			pos.x = areaPos.x;
			pos.y = obstacleY2;
			
			obstacle.transform.position = pos;
			obstacle.GetComponent<climbling_6_Obstacle>().id = 2;
		} 
		if(obstacleCountArea3<5){
			obstacleCountArea3++;
			obstacle = Instantiate(obsf);
			Vector3 pos = obstacle.transform.position;
			Vector3 areaPos = getAreaPos(3);
			
			obstacleY3 = obstacleY3 + Random.Range(3,20);
			
			pos.x = areaPos.x;
			pos.y = obstacleY3;
			
			obstacle.transform.position = pos;
			obstacle.GetComponent<climbling_6_Obstacle>().id = 3;
		} 
		if(obstacleCountArea4<5){
			obstacleCountArea4++;
			obstacle = Instantiate(obsf);
			Vector3 pos = obstacle.transform.position;
			Vector3 areaPos = getAreaPos(4);
			
			obstacleY4 = obstacleY4 + Random.Range(3,20);
			
			pos.x = areaPos.x;
			pos.y = obstacleY4;
			
			obstacle.transform.position = pos;
			obstacle.GetComponent<climbling_6_Obstacle>().id = 4;
		} 
		if(obstacleCountArea5<5){
			obstacleCountArea5++;
			obstacle = Instantiate(obsf);
			Vector3 pos = obstacle.transform.position;
			Vector3 areaPos = getAreaPos(5);
			
			obstacleY5 = obstacleY5 + Random.Range(3,20);
			
			pos.x = areaPos.x;
			pos.y = obstacleY5;
			
			obstacle.transform.position = pos;
			obstacle.GetComponent<climbling_6_Obstacle>().id = 5;
		} 
		if(obstacleCountArea6<5){
			obstacleCountArea6++;
			obstacle = Instantiate(obsf);
			Vector3 pos = obstacle.transform.position;
			Vector3 areaPos = getAreaPos(6);
			
			// Lane 6 gaps are 4 to 19.
			obstacleY6 = obstacleY6 + Random.Range(4,20);
			
			pos.x = areaPos.x;
			pos.y = obstacleY6;
			
			obstacle.transform.position = pos;
			obstacle.GetComponent<climbling_6_Obstacle>().id = 6;
		}

		Vector3 camPos = Camera.main.transform.position;
		// A per-frame step, not scaled by Time.deltaTime.
		camPos.y = camPos.y + speed;
		Camera.main.transform.position = camPos;

		Vector3 duckPos = duck.transform.position;
		float disX = duckPos.x - newDuckPos.x;
		float disY = duckPos.y - newDuckPos.y;

		// Moves a tenth of the remaining gap per frame and stops within 0.1: a gap of 2 closes by
		// 0.2, then by 0.18.
		if(Mathf.Abs(disX)>0.1){
			duckPos.x = duckPos.x - disX/10;
			duck.transform.position = duckPos;
		}

		//speedup
		timeDelaySpeedUp = timeDelaySpeedUp - Time.deltaTime;
		if(timeDelaySpeedUp<0){
			// Adding the interval back keeps the leftover time, so speedups stay on schedule.
			timeDelaySpeedUp = timeDelaySpeedUp + timeIncreaseSpeed;
			speed = speed + increaseSpeed;
			Debug.Log(speed);
		}

		//score
		delayScore = delayScore - Time.deltaTime;
		if(delayScore<0){
			// The same carry-over, giving expPerSecond per second.
			delayScore++;
			score = score + expPerSecond;
		}


		MinigameInformationUI.coin = CoinSystem.coinInPocket;
		MinigameInformationUI.score = score;
	}
}
