/*
 * Runs the flying minigame: after a 0.5 second delay it launches the duck, then each frame makes
 * the camera follow it upward, scrolls the background and accrues score. It keeps ten food items
 * ahead by spawning a new one above the last whenever Fly_1_Food reports a removal through
 * reduceCountFood, rolling coins and obstacles alongside each new food. Falling 7 below the camera
 * ends the run.
 */
using UnityEngine;

public class Fly_1_GameSystem : MonoBehaviour {

	public float food1Speed;
	public float food2Speed;
	public float reduceSpeed;
	public float rotateSpeed;
	public float fixAngle;

	public float distanceFoodMin;
	public float distanceFoodMax;
	/// <summary>
	/// Every countCreateFood2-th food gets a roll, and the coin and obstacle pairs work the same
	/// way; each count is a modulus divisor, so it must be nonzero.
	/// </summary>
	public int countCreateFood2;
	public int chanceCreateFood2;

	public int countCreateCoin;
	public int chanceCreateCoin;

	public int countCreateObstacle;
	public int chanceCreateObstacle;

	public float expPerSecond;

	public GameObject food1Pref;
	public GameObject food2Pref;
	public GameObject coinPref;
	public GameObject obstacle1;
	public GameObject obstacle2;
	public GameObject obstacle3;
	public GameObject obstacle4;

	public GameObject canvas;

	private GameObject air;
	private float delayStart;
	private int countFood;
	private int foodTotal;
	private GameObject lastFood;
	private int lastZoneNumber;

	private float distanceCameraAndDuck;
	private GameObject duck;
	private GameObject coin;
	private GameObject obstacle;

	private GameObject background;
	private float backgroundMoveTotal;

	private float score;
	private float timeExp;

	private float camHeight;
	private float camWidth;

	GameObject foodzone;
	private bool gameend;
	
	public void reduceCountFood(){
		countFood--;
	}

	void Start () {
		if(AssignControl.keyboard==true){
			canvas.SetActive(false);
		}
		backgroundMoveTotal = 0;
		delayStart = 0.5f;
		air = GameObject.Find("Air");
		duck = GameObject.Find("DuckMaster");
		// Counts the food already placed in the scene, which also seeds lastFood.
		countFood = 1;
		foodTotal = 0;
		score = 0;
		lastFood = GameObject.Find("Air/fly_food1");
		lastZoneNumber = 0;
		background = GameObject.Find("Main Camera/Back Ground");

		Vector3 posDuck = duck.transform.position;
		Vector3 posCamera = Camera.main.transform.position;
		// Kept fixed, so the camera sits this far above the duck while following it.
		distanceCameraAndDuck = posCamera.y - posDuck.y;
		duck.GetComponent<Fly_1_Contro>().reduceSpeed = reduceSpeed;
		timeExp = 1;

		camHeight = 2f * Camera.main.orthographicSize;
		camWidth = camHeight * Camera.main.aspect;

		for(int i=1;i<=6;i++){
			foodzone = GameObject.Find("foodzone"+i);
			Vector3 pos = foodzone.transform.position;
			// Centres six equal columns across the view; camWidth 12 gives -5, -3, -1, 1, 3 and 5.
			pos.x = -(camWidth/2) + ((camWidth/6)*i) - (camWidth/6/2);
			foodzone.transform.position = pos;
		}
	}

	void Update () {
		// Skips paused frames.
		if(Time.deltaTime==0f){
			return;
		}
		// -99 marks the launch as done.
		if(delayStart!=-99f){
			delayStart -= Time.deltaTime;
			if(delayStart<0f){
				delayStart = -99;
				duck.GetComponent<Fly_1_Contro>().addSpeed (food1Speed);
				duck.GetComponent<DuckSpriteAnimationControl>().showWing = true;
				DuckSpriteAnimationControl.setPlay(duck,DuckSpriteAnimationControl.ActingList.flyUpLoop,0);
			}
		}else{
			timeExp -= Time.deltaTime;
			if(timeExp<0){
				// Adding 1 keeps the leftover time, giving expPerSecond per elapsed second.
				timeExp++;
				score += expPerSecond;
			}

			// Scrolls 0.005 per frame up to 31.5 in total; this total also picks the obstacle
			// tier.
			if(backgroundMoveTotal<31.5){
				Vector3 pos = background.transform.position;
				pos.y -= 0.005f;
				backgroundMoveTotal += 0.005f;
				background.transform.position = pos;
			}
		}

		Vector3 pos1 = duck.transform.position;
		Vector3 pos2 = Camera.main.transform.position;
		// The camera only follows upward. If the duck falls more than 7 below the camera the run
		// ends; gameend makes it pay only once.
		if(pos2.y-pos1.y<distanceCameraAndDuck){
			// The camera holds x 0 and z -10 and stays distanceCameraAndDuck above the duck.
			pos1.x = 0;
			pos1.y = pos1.y + distanceCameraAndDuck;
			pos1.z = -10;

			Camera.main.transform.position = pos1;
		}else if(pos2.y-pos1.y>7 && !gameend){
			gameend = true;
			AccessData.addExp(AccessData.typeEXP.expFly, score);
			CoinSystem.deposit();
			AutoFade.LoadLevel("minigame_endscene", 2, 2, Color.white);
		}


		// Adds at most one food per frame, so a shortfall refills over several frames.
		if(countFood < 10){
			countFood++;
			foodTotal++;

			// Integer Random.Range excludes its upper bound: the first zone is 1–6, and later ones
			// stay next to the previous, so zone 3 gives 2, 3 or 4 and zone 1 gives 1 or 2.
			if(lastZoneNumber==0){
				lastZoneNumber = Random.Range(1,7);
			}else if(lastZoneNumber==1){
				lastZoneNumber = Random.Range(1,3);
			}else if(lastZoneNumber==6){
				lastZoneNumber = Random.Range(5,7);
			}else{
				lastZoneNumber = Random.Range(lastZoneNumber-1,lastZoneNumber+2);
			}

			Vector3 posZone = GameObject.Find("foodzone"+lastZoneNumber).transform.position;

			float offsetX = Random.Range(-0.5f,0.5f);
			posZone.x = posZone.x + offsetX;

			float distance = Random.Range(distanceFoodMin,distanceFoodMax);

			// Food goes distance above the previous food; coins and obstacles use the midpoint.
			posZone.y = lastFood.transform.position.y + distance;
			float posY = lastFood.transform.position.y + (distance/2);


			// The default 100 never passes a chance of 100 or less. With countCreateFood2 3 and
			// chanceCreateFood2 30, foods 3, 6 and 9 roll 1–99, and each has 29 chances in 99 of
			// being food2.
			int roll = 100;
			if(foodTotal%countCreateFood2==0){
				roll = Random.Range(1,100);
			}

			if(roll<chanceCreateFood2){
				lastFood = Instantiate(food2Pref);
				lastFood.GetComponent<Fly_1_Food>().speed = food2Speed;
			}else{
				lastFood = Instantiate(food1Pref);
				lastFood.GetComponent<Fly_1_Food>().speed = food1Speed;
			}

			

			lastFood.transform.position = posZone;
			lastFood.transform.parent = air.transform;


			//create coin
			roll = 100;
			if(foodTotal%countCreateCoin==0){
				roll = Random.Range(1,100);
			}
			if(roll<chanceCreateCoin){
				int zoneid = Random.Range(1,7);
				posZone = GameObject.Find("foodzone"+zoneid).transform.position;
				
				offsetX = Random.Range(-0.99f,0.99f);
				posZone.x = posZone.x + offsetX;
				posZone.y = posY;
				
				coin = Instantiate(coinPref);
				coin.transform.position = posZone;
				coin.transform.parent = air.transform;
			}

			//create obstacle
			roll = 100;
			if(foodTotal%countCreateObstacle==0){
				roll = Random.Range(1,100);
			}
			if(roll<chanceCreateObstacle){
				int zoneid = Random.Range(1,7);
				posZone = GameObject.Find("foodzone"+zoneid).transform.position;
				
				offsetX = Random.Range(-0.99f,0.99f);
				posZone.x = posZone.x + offsetX;
				posZone.y = posY;
				
				// The tier rises with scroll: over 10 gives obstacle2, over 20 obstacle3, over 30
				// obstacle4.
				if(backgroundMoveTotal>30){
					obstacle = Instantiate(obstacle4);
				}else if(backgroundMoveTotal>20){
					obstacle = Instantiate(obstacle3);
				}else if(backgroundMoveTotal>10){
					obstacle = Instantiate(obstacle2);
				}else{
					obstacle = Instantiate(obstacle1);
				}


				obstacle.transform.position = posZone;
				obstacle.transform.parent = air.transform;
			}


			// Pushes coins and score to the minigame UI only on frames that spawn food.
			MinigameInformationUI.coin = CoinSystem.coinInPocket;
			MinigameInformationUI.score = score;
		}
	}
}
