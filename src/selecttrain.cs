/*
 * Drives a training-selection screen where each button carries this component: activity buttons
 * preview a minigame, the Train button launches it and the Back button returns to the town scene.
 * Start fills per-instance tables that map a button index to a scene name and an experience type,
 * then routes clicks to select. The static fields carry state between buttons and scenes. An
 * activity click stores the chosen scene in currentminigame; a later Train click loads that scene
 * and copies it into currenttrain. expadd records whether that activity's level has reached the
 * cap, and in free mode a launch costs 3 gems.
 */
using UnityEngine;
using UnityEngine.UI;

public class selecttrain : MonoBehaviour {
	public bool islock = false;
	private Button MyButton;
	public string[] trainingname;
	private string[] trainingname2;
	public string[] trainingXML;
	/// <summary>
	/// Scene loaded by Back; static, so every button instance and later scenes see the same value.
	/// </summary>
	public static string currenttown = "town1";
	/// <summary>
	/// "-" means nothing has been selected yet; an activity click sets it and the Train click reads
	/// it.
	/// </summary>
	public static string currentminigame = "-";
	public static string currenttrain = "-";
	/// <summary>
	/// Set by select to false once the clicked activity's level reaches TownUI._levelBlock, and to
	/// true below it.
	/// </summary>
	public static bool expadd = true;

	public void select(){
		Debug.Log (this.gameObject.name);
		
		// Buttons are told apart by comparing this object with scene objects found by name, so
		// Train and Back need those exact names; any other button takes the activity branch.
		if (GameObject.Find ("B Train") == this.gameObject) {
						Debug.Log ("train");
						// currentminigame is set only by an activity button: Train before any
						// selection does nothing.
						if (currentminigame == "-") return;
						Debug.LogFormat ("Play" + GameObject.Find ("Text Header").GetComponent<Text> ().text);
						gameObject.AddComponent<SceneAnalytics> ().logData = "Play: " + GameObject.Find ("Text Header").GetComponent<Text> ().text;
						gameObject.GetComponent<SceneAnalytics> ().setLog ();

						if (InAppShop.freemode) {

								// An x scale of 0 collapses each popup, so only the one chosen
								// below stays visible.
								GameObject.Find ("Wait For Ads").transform.localScale = new Vector3 (0, 1.000621f, 1);
								GameObject.Find ("No Fill").transform.localScale = new Vector3 (0, 1.000621f, 1);
								GameObject.Find ("No Internet").transform.localScale = new Vector3 (0, 1.000621f, 1);
								GameObject.Find ("Get Gems").transform.localScale = new Vector3 (0, 1.000621f, 1);

								// The balance is rounded before the check, so 2.6 gems rounds to 3
								// and passes. Under 3 shows the free-gem panel and the Get Gems
								// popup, and aborts the launch.
								if (Mathf.RoundToInt (GemSystem.balance ()) < 3) {
										GameObject getFreeGem = GameObject.Find ("Get Free Gems");	
										getFreeGem.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, 0);

										GameObject.Find ("Get Gems").transform.localScale = new Vector3 (1.000621f, 1.000621f, 1);
										GameObject.Find ("No Fill").transform.localScale = new Vector3 (0, 1.000621f, 1);
										return;
								} else {
										// Pays the 3-gem cost and clears gemInPocket. It sets
										// allowFreeGem when this leaves the balance at or below
										// zero, e.g. 3 gems before gives 0 after.
										GemSystem.withdraw (3f);
										GemSystem.gemInPocket = 0;
										if (GemSystem.balance () <= 0) {
												GemSystem.allowFreeGem = true;
										}
								}

						}

						// currenttrain records what was launched, and currentminigame doubles as
						// the scene name passed to Application.LoadLevel.
						currenttrain = currentminigame;
						Application.LoadLevel (currentminigame);
				} else if (GameObject.Find ("B Back") == this.gameObject) {

						Debug.Log ("Back");
						Application.LoadLevel (currenttown);
				} else {
						// Activity buttons encode their index as the third space-separated word of
						// their object name. A third word of 6 selects trainingname[6] "swim_8"
						// and trainingname2[6] expSwim; a name with fewer words, or a non-number,
						// throws.
						Debug.Log (trainingname [System.Convert.ToInt32 (this.gameObject.name.Split (' ') [2])]);
						Debug.Log (trainingname2 [System.Convert.ToInt32 (this.gameObject.name.Split (' ') [2])]);
						Text HeadText = GameObject.Find ("Text Header").GetComponent<Text> ();
						Text DescText = GameObject.Find ("Text Description").GetComponent<Text> ();

						// The level comes from the stored experience for this activity's type, so
						// all activities of one type share a level. The gauge fills by level over
						// cap, e.g. 5 of 10 gives 0.5.
						float MinigameLv = AccessData.ExptoLevel (AccessData.getExp (trainingname2 [System.Convert.ToInt32 (this.gameObject.name.Split (' ') [2])]));
						float Cap = TownUI._levelBlock;

						Debug.Log ("LV train: " + MinigameLv + "/" + Cap);

						Text EXPText = GameObject.Find ("EXP Text").GetComponent<Text> ();
						EXPText.text = MinigameLv + "/" + Cap;

						Image EXPGage = GameObject.Find ("Exp Gage").GetComponent<Image> ();
						EXPGage.fillAmount = MinigameLv / Cap;

						// expadd is set before the availability check, so it follows the clicked
						// button even when its slot is "-".
						if (MinigameLv >= Cap) {
								expadd = false;
						} else {
								expadd = true;
						}

						if (trainingname [System.Convert.ToInt32 (this.gameObject.name.Split (' ') [2])] != "-") {
								HeadText.text = this.transform.Find ("Text").GetComponent<Text> ().text.Split (' ') [0] + this.transform.Find ("Text").GetComponent<Text> ().text.Split (' ') [1] [0];

								Debug.Log (HeadText.text.ToLower ());
								Debug.Log (XMLStringTable.getLine (HeadText.text.ToLower (), 0));

								DescText.text = XMLStringTable.getLine (HeadText.text.ToLower (), 0);

								HeadText.text = this.transform.Find ("Text").GetComponent<Text> ().text;
				
								// Showing Train and the shopkeeper at scale 1 and storing the
								// scene is what lets a later Train click launch; "-" slots hide
								// them instead.
								GameObject.Find ("B Train").transform.localScale = new Vector3 (1, 1, 1);
								GameObject.Find ("IM Shopkeeper").transform.localScale = new Vector3 (1, 1, 1);
						
								currentminigame = trainingname [System.Convert.ToInt32 (this.gameObject.name.Split (' ') [2])];
						} else {
								GameObject.Find ("B Train").transform.localScale = new Vector3 (0, 1, 1);
								GameObject.Find ("IM Shopkeeper").transform.localScale = new Vector3 (0, 1, 1);
								HeadText.text = "Unavailable";
						}

						// Runs after the description is set, so at the cap this text replaces the
						// string-table line.
						if (MinigameLv >= Cap) {
								Text text3 = GameObject.Find ("Text Description").GetComponent <Text>();
								text3.text = "I can't teach you any more,but you can still train for fun";
						}
				}
		}

		// Use this for initialization
		void Start () {
				// In free mode Train starts hidden until an available activity is clicked and
				// shows it.
				if (InAppShop.freemode) {
						GameObject.Find ("B Train").transform.localScale = new Vector3 (0f, 1f, 1);
				}

				//---------------------------------------scene---------------------------------
				trainingname = new string[99];

				trainingname [0] = "-";
				trainingname [1] = "minigamerun1";
				trainingname [2] = "minigamerun2";
				trainingname [3] = "minigamerun3";
				trainingname [4] = "minigamerun4";
				trainingname [5] = "minigamerun5";
				trainingname [6] = "swim_8";
				trainingname [7] = "swim_7";
				trainingname [8] = "swim_6";
				trainingname [9] = "swim4";
				trainingname [10] = "swim5";
				trainingname [11] = "fly_1";
				trainingname [12] = "fly_2";
				trainingname [13] = "fly3";
				trainingname [14] = "fly4";
				trainingname [15] = "fly5";
				trainingname [16] = "climbing_1";
				trainingname [17] = "climb2";
				trainingname [18] = "climbing_3";
				trainingname [19] = "climb4";
				trainingname [20] = "jumping_1";
				trainingname [21] = "jump2";
				trainingname [22] = "minigamejump3";
				trainingname [23] = "int_1";
				trainingname [24] = "int_2";
				trainingname [25] = "-";
				trainingname [26] = "-";
				trainingname [27] = "-";
				trainingname [28] = "-";
				trainingname [29] = "-";
				trainingname [30] = "-";
        
				// Parallel to trainingname: the same index gives the experience type whose level
				// select shows.
				trainingname2 = new string[99];
				trainingname2 [0] = "-";
				trainingname2 [1] = AccessData.typeEXP.expRun;
				trainingname2 [2] = AccessData.typeEXP.expRun;
				trainingname2 [3] = AccessData.typeEXP.expRun;
				trainingname2 [4] = AccessData.typeEXP.expRun;
				trainingname2 [5] = AccessData.typeEXP.expRun;
				trainingname2 [6] = AccessData.typeEXP.expSwim;
				trainingname2 [7] = AccessData.typeEXP.expSwim;
				trainingname2 [8] = AccessData.typeEXP.expSwim;
				trainingname2 [9] = AccessData.typeEXP.expSwim;
				trainingname2 [10] = AccessData.typeEXP.expSwim;
				trainingname2 [11] = AccessData.typeEXP.expFly;
				trainingname2 [12] = AccessData.typeEXP.expFly;
				trainingname2 [13] = AccessData.typeEXP.expFly;
				trainingname2 [14] = AccessData.typeEXP.expFly;
				trainingname2 [15] = AccessData.typeEXP.expFly;
				trainingname2 [16] = AccessData.typeEXP.expClimb;
				trainingname2 [17] = AccessData.typeEXP.expClimb;
				trainingname2 [18] = AccessData.typeEXP.expClimb;
				trainingname2 [19] = AccessData.typeEXP.expClimb;
				trainingname2 [20] = AccessData.typeEXP.expJump;
				trainingname2 [21] = AccessData.typeEXP.expJump;
				trainingname2 [22] = AccessData.typeEXP.expJump;
				trainingname2 [23] = AccessData.typeEXP.expInt;
				trainingname2 [24] = AccessData.typeEXP.expInt;
				trainingname2 [25] = "-";
				trainingname2 [26] = "-";
				trainingname2 [27] = "-";
				trainingname2 [28] = "-";
				trainingname2 [29] = "-";
				trainingname2 [30] = "-";


				// Each button instance registers its own listener, so every instance runs select
				// on its own click.
				MyButton = this.gameObject.GetComponent<Button> ();
				MyButton.onClick.AddListener (() => {
						select ();
				});
		}
	
		// Update is called once per frame
		void Update () {
				// Refreshes the gem counter every frame in free mode, rounded to a whole number.
				if (InAppShop.freemode) {
						GameObject.Find ("Your Gem").transform.Find ("Text").gameObject.GetComponent<Text> ().text = Mathf.RoundToInt (GemSystem.balance ()) + "";
				}
		}
}
