/*
 * Runs a counting minigame: each round scatters ducks over a left and a right area, the player
 * taps the side holding more, and a right answer adds score, a coin and time while a wrong one
 * ends the game one second later. Start lays the scene out to fit the camera and opens the first
 * round; nextRound spawns the ducks, onClick judges the tap, and Update drives the countdown, the
 * delays between phases and the on-screen clock. The allowAnswer field gates both taps and the
 * countdown.
 */
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;
using DG.Tweening;

public class Int_2_GameSystem_v2 : MonoBehaviour {

	public float Timer;//เวลาที่ให้เกม
	public float increaseTimer;//เพิ่มเวลาเมื่อทำคะแนนได้ถูกต้อง
	/// <summary>
	/// Decremented at the start of every round, and aliens may appear once it drops below zero, so
	/// a value of 2 first allows them in the third round.
	/// </summary>
	public int roundStartCreateAline;//จะสร้างยาน alien เมื่อไหร่
	/// <summary>
	/// Compared against a roll from 1 to 99, so an alien wave comes in (value − 1) out of 99
	/// eligible rounds.
	/// </summary>
	public int chanceSpawnAline;//อัตราการเพิ่ม อ
	public float expPerRound;//exp ที่ได้ต่อรอบ
	public Font fontTimeText;
	public GameObject pillerL;
	public GameObject pillerR;

	public GameObject floorUp;
	public GameObject floorDown;

	public GameObject bgL;
	public GameObject bgR;
	public GameObject duckF;
	public GameObject alienF;

	public GameObject canvasObj;
	public GameObject timeTextShow;
	public GameObject timeTextPre;
	private GameObject timeText;

	public GameObject sign_true, sign_false;
	private GameObject sign;
	private GameObject m;


	private float setDelayAnswer = 1.5f;


	private float cameraW;

	private float cameraH;

	private int totalL;

	private int totalR;


	private GameObject duck;


	private bool allowAnswer;

	private int firstDuckOnRound;

	private int countDuck;

	private float score;

	/// <summary>
	/// Remaining time in seconds: Start resets it from Timer, Update counts it down and each right
	/// answer adds increaseTimer.
	/// </summary>
	public static float timeover;

	private bool stopTime;

	private bool allowGameover;

	/// <summary>
	/// Seconds until Update calls gameover; large values such as 9999 act as off, and a wrong
	/// answer sets it to 1.
	/// </summary>
	private float delayGameOver;

	private float delayAnswere;

	/// <summary>
	/// Seconds until the next round starts; -99 marks no round pending, and Update checks for that
	/// before counting down.
	/// </summary>
	private float nextRoundDelay;


	public void gameover()
	{
		// The flag makes the exp award, the coin deposit and the scene load happen once, even if
		// both the timeout and a wrong answer call this.
		if (!allowGameover){
			allowGameover = true;
			AccessData.addExp(AccessData.typeEXP.expInt, score);
			CoinSystem.deposit();
			AutoFade.LoadLevel ("minigame_endscene", 2, 2, Color.white);
		}
	}


	void createDuck(string type, Vector3 newpos)
	{
		countDuck++;
		if (type == "duck"){
			duck = Instantiate(duckF);
		}else{
			duck = Instantiate(alienF);
		}
		Vector3 pos = duck.transform.position;
		pos = newpos;
		// Each duck lands at the area's centre plus a random offset between -1 and 2 on both x and
		// y.
		pos.x += Random.Range(-1.0f, 2.0f);
		pos.y += Random.Range(-1.0f, 2.0f);
		duck.transform.position = pos;
		// The counter is never reset within the scene, so each name is unique and clearDuck can
		// find a round's ducks by number.
		duck.name = "d"+countDuck;
	}


	void clearDuck()
	{
		// Covers every object created since the round began, aliens included because they share
		// the naming counter, and relies on each one still being findable by its name.
		for (int i=firstDuckOnRound;i<=countDuck;i++){
			GameObject.Find("d"+i).GetComponent<Int_2_Duck>().remove();
		}
	}


	void nextRound()
	{		
		roundStartCreateAline--;
		totalL++;
		// The left count grows by one each round; past 15 it drops back to 10–14 (Random.Range on
		// ints excludes the max) and climbs again.
		if (totalL > 15){
			totalL = Random.Range(10,15);
		}
		// The right count differs from the left by -2 to 2, and a tie is turned into -1, so the
		// sides are never equal and exactly one answer is right; for example, totalL 7 with offset
		// 0 gives totalR 6.
		totalR = totalL + Random.Range(-2,3);
		if (totalR == totalL){
			totalR--;
		}
		print("totalL = "+totalL+" / totalR = "+totalR);
		firstDuckOnRound = countDuck+1;
		// Only these ducks count toward totalL and totalR, so the aliens added below do not change
		// which side is right.
		for (int i=1;i<=totalL;i++){
			createDuck("duck", bgL.transform.position);
		}
		for (int i=1;i<=totalR;i++){
			createDuck("duck", bgR.transform.position);
		}
		//----create alien duck-------//
		if (roundStartCreateAline < 0){
			int r = Random.Range(1,100);
			if (r < chanceSpawnAline){
				r = Random.Range(0,5);
				for (int i=1;i<=r;i++){
					createDuck("aline", bgL.transform.position);
				}
				r = Random.Range(0,5);
				for (int i=1;i<=r;i++){
					createDuck("aline", bgR.transform.position);
				}
			}
		}
		//----/create alien duck-------//
		delayAnswere = setDelayAnswer;
		// Together with the delay reset above, this lets Update restart the clock once answers
		// open 1.5 s later.
		stopTime = false;
	}


	public void onClick(string id)
	{
		bool answer = false;
		Vector3 showAnswerPos = new Vector3(0, 0, 0);
		if (allowAnswer){

	 // Freezing the clock and closing answers first means that a second tap before the next round
	 // does nothing.
	 stopTime = true;
			allowAnswer = false;
			if (id == "L"){
				// Because the totals are never equal, the >= and <= checks accept exactly one
				// side.
				if (totalL >= totalR){
					answer = true;
				}
				showAnswerPos = bgL.transform.position;
			}else
			if (id == "R"){
				if (totalL <= totalR){
					answer = true;
				}
				showAnswerPos = bgR.transform.position;
			}
			if (answer){
				score += expPerRound;
				CoinSystem.coinInPocket += 1;
				clearDuck();
				//------------------//
				timeover += increaseTimer;
				timeText = Instantiate(timeTextPre);
				// After these 2 seconds, Update destroys the sign and starts the next round.
				nextRoundDelay = 2;
				showAnswerPos.z = 40;
				sign = Instantiate(sign_true);
				sign.transform.position = showAnswerPos;

				delayGameOver = 99999;
			}else{

				sign = Instantiate(sign_false);
				sign.transform.position = showAnswerPos;
				// A wrong answer ends the game after 1 second, leaving the false sign on screen
				// until then.
				delayGameOver = 1;
			}
		}



	}


	void Start () {



		delayGameOver = 9999;
		nextRoundDelay = -99;
		allowGameover = false;
		stopTime = false;
		timeover = Timer;
		score = 0;
		countDuck = 0;
		firstDuckOnRound = 0;
		//-------------------//
		GetSizeMinigameCamera.checkCameraScope();
		cameraW = GetSizeMinigameCamera.width;
		cameraH = GetSizeMinigameCamera.height;




  Vector3 pos = pillerL.transform.position;
		pos.x = -(cameraW/2f);
		pillerL.transform.position = pos;




  pos = pillerR.transform.position;
		pos.x = cameraW/2f;
		pillerR.transform.position = pos;
		//-----------------------//


  pos = floorUp.transform.position;
		pos.y = cameraH/2f;
		floorUp.transform.position = pos;
		
		
		
  pos = floorDown.transform.position;
		pos.y = -(cameraH/2f);
		floorDown.transform.position = pos;
		//------------------------------//


  pos = bgL.transform.position;
		pos.x = -(cameraW/2f)/2;
		bgL.transform.position = pos;




  pos = bgR.transform.position;
		pos.x = cameraW/2f/2;
		bgR.transform.position = pos;

				
		//----------------------//
		totalL = 2;
		totalR = 0;
		delayAnswere = setDelayAnswer;
		allowAnswer = false;
		nextRound();

	}


	void Update () {
		delayGameOver -= Time.deltaTime;
		if (delayGameOver < 0){
			delayGameOver = 99999;
			gameover();
		}
		//---------------------------------------//
		if (nextRoundDelay > -99){
			nextRoundDelay -= Time.deltaTime;




   if (nextRoundDelay < 0){
				nextRoundDelay = -99;




    Destroy(sign);



    nextRound();
			}
		}
		//---next round----//
		delayAnswere -= Time.deltaTime;
		// Opens answers once, then parks the timer at 9999 until nextRound resets it.
		if (delayAnswere < 0){
			delayAnswere = 9999;
			allowAnswer = true;
		}
		//------------------//
		float sec = Mathf.Floor (timeover);
		// The countdown runs only while answers are open and no result is being shown.
		if (!stopTime && allowAnswer){
			timeover -= Time.deltaTime;
			if (timeover <= 0){
				sec  = 0;
			}
			if (timeover <= 0 && !allowGameover){
				gameover();
			}
		}
		GameObject timeTextShow = GameObject.Find("Canvas/TimeShow");
		// Hundredths come from the fraction: 7.25 s gives 7250 % 1000 = 250, which divided by 10
		// is 25 and shows as 07:25; the clamps keep a negative time at 0.
		float ms = Mathf.Floor (timeover * 1000) % 1000;
		ms /= 10;
		if (ms < 0){
			ms = 0;
		}
		if (ms > 99){
			ms = 99;
		}
		string formatTimer = string.Format("{0:00}:{1:00}", sec % 60, ms);
		timeTextShow.GetComponent<Text>().text = formatTimer;
		string.Format(formatTimer);
		//--------------//
		MinigameInformationUI.coin = CoinSystem.coinInPocket;
		MinigameInformationUI.score = score;
	}

}
