/*
 * Drives the duck creation screen. Item buttons call the choose methods, which load textures from
 * Resources onto the duck's part renderers and record each pick as an id or an "r,g,b,a" colour
 * string. Button events reach onClick with a string id that steps through naming, duplicate-name
 * checks against saved slots 0 to 5, confirmation, and finally copying the picks into
 * DuckCreator's static fields and saving. Start resets the duck, seeds default picks, applies
 * colorToDuck and fills the item list from one of two XML files. Hat and hair are shown one at a
 * time, as are costume and body texture.
 */
using UnityEngine;

using UnityEngine.UI;
using System.IO;

public class DuckCreation : MonoBehaviour {
	
	/// <summary>
	/// Static, and read by Start, which sets its alpha to 255 before applying it as the body
	/// colour.
	/// </summary>
	public static UnityEngine.Color colorToDuck;
	/// <summary>
	/// Start picks the item list from this flag and clears it straight away.
	/// </summary>
	public static bool firstCreate;
	public GameObject itemset1;
	public GameObject itemset2;
	
	string currentSelectName;
	/// <summary>
	/// For hair, hat and costume, an id of 0 means nothing is worn.
	/// </summary>
	int currentSelectHair;
	int currentSelectEye;
	int currentSelectTexture;
	int currentSelectHat;
	int currentSelectcostume;
	string currentSelectBodyColor;
	string currentSelectEyecolor;
	string currentSelecttextureColor;
	
	public GameObject addNamePanel;
	public GameObject confirmPanel;
	public GameObject textField;
	public GameObject inPutField;
	public GameObject textNameforConfirmPage;
	
	public string[] duckNameSet = new string[5];

	public TextAsset xml;
	public TextAsset xmlHeadName;
	public TextAsset xmlDetail;

	public GameObject eyeFront;
	public GameObject eyeBack;
	public GameObject hair;
	public GameObject body;
	public GameObject textureBody;
	public GameObject hat;
	public GameObject costume;
	GameObject cancelButton;
	public GameObject itemView;

	/// <summary>
	/// Static scene name that both the cancel and okay create branches load.
	/// </summary>
	public static string backScene = null;

	/// <summary>
	/// Hides the optional parts and sets the body to white. The texture layer and eyes keep their
	/// current state.
	/// </summary>
	void setDuckDefault () {
		hat.SetActive (false);
		costume.SetActive (false);
		hair.SetActive (false);
		body.GetComponent <SpriteRenderer> ().color = new Color (1, 1, 1, 1);


	}


	/// <summary>
	/// Hair is tinted with the body colour as well. The stored string always ends in 1 rather than
	/// color.a, e.g. (0.5, 0.2, 1, 0.3) is stored as "0.5,0.2,1,1".
	/// </summary>
	public void chooseBodyColor (Color color) {

		body.GetComponent <SpriteRenderer> ().color = color;
		hair.GetComponent <SpriteRenderer> ().color = color;
		
		currentSelectBodyColor = color.r+","+color.g+","+color.b+","+1;
	}

	/// <summary>
	/// Loads a back and front texture for the id, e.g. id 3 loads duck_eye3_back and
	/// duck_eye3_front. Each becomes a 120x120 sprite with a centred pivot at 100 pixels per unit,
	/// and only the front layer is tinted.
	/// </summary>
	public void chooseEye (int id, Color color) {
		Texture2D loadTexture = Resources.Load ("duck_animator/duck_eye/duck_eye" + id + "_back") as Texture2D;
		eyeBack.GetComponent <SpriteRenderer> ().sprite = Sprite.Create (loadTexture, new Rect(0, 0, 120, 120), new Vector2(0.5f,0.5f), 100);

		loadTexture = Resources.Load ("duck_animator/duck_eye/duck_eye" + id + "_front") as Texture2D;
		eyeFront.GetComponent <SpriteRenderer> ().sprite = Sprite.Create (loadTexture, new Rect(0, 0, 120, 120), new Vector2(0.5f,0.5f), 100);

		currentSelectEye = id;
		eyeFront.GetComponent <SpriteRenderer> ().color = color;

		currentSelectEyecolor = color.r+","+color.g+","+color.b+","+1;
	}
	
	/// <summary>
	/// Hair and hat share the head, so picking hair hides the hat and resets the hat pick to 0.
	/// </summary>
	public void chooseHair (int id) {
		hair.SetActive (true);
		hat.SetActive (false);

		Texture2D loadTexture = Resources.Load ("duck_animator/duck_hair/duck_hair" + id) as Texture2D;
		hair.GetComponent <SpriteRenderer> ().sprite = Sprite.Create (loadTexture, new Rect(0, 0, 256, 220), new Vector2(0.5f,0.5f), 100);

		currentSelectHair = id;
		currentSelectHat = 0;
	}

	/// <summary>
	/// Hides the hair but keeps currentSelectHair, so chooseUnequipHat can show it again.
	/// </summary>
	public void chooseHat (int id) {
		hat.SetActive (true);
		hair.SetActive (false);

		Texture2D loadTexture = Resources.Load ("duck_animator/duck_hat/duck_hat" + id) as Texture2D;
		hat.GetComponent <SpriteRenderer> ().sprite = Sprite.Create (loadTexture, new Rect(0, 0, 256, 220), new Vector2(0.5f,0.5f), 100);

		currentSelectHat = id;
	}

	/// <summary>
	/// Texture and costume exclude each other, like hair and hat. Unlike the other colour strings,
	/// this one keeps color.a.
	/// </summary>
	public void chooseTexture (int id, Color color) {
		
		textureBody.SetActive (true);
		costume.SetActive (false);

		Texture2D loadTexture = Resources.Load ("duck_animator/duck_texture/duck_texture" + id) as Texture2D;
		textureBody.GetComponent <SpriteRenderer> ().sprite = Sprite.Create (loadTexture, new Rect(0, 0, 148, 132), new Vector2(0.5f,0.5f), 100);

		currentSelectTexture = id;
		currentSelectcostume = 0;

		textureBody.GetComponent <SpriteRenderer> ().color = color;

		currentSelecttextureColor = color.r+","+color.g+","+color.b+","+color.a;
	}

	/// <summary>
	/// Hides the texture layer but keeps currentSelectTexture and its colour, so unequipping the
	/// costume restores them.
	/// </summary>
	public void chooseCostume (int id) {
		costume.SetActive (true);
		textureBody.SetActive (false);

		Texture2D loadTexture = Resources.Load ("duck_animator/duck_costume/duck_costume" + id) as Texture2D;
		costume.GetComponent <SpriteRenderer> ().sprite = Sprite.Create (loadTexture, new Rect(0, 0, 320, 168), new Vector2(0.5f,0.5f), 100);

		currentSelectcostume = id;
	}
	
	public void chooseUnequipHat() {
		hat.SetActive (false);
		// The hair comes back only if a hair id other than 0 was picked earlier.
		if (currentSelectHair != 0) {
			hair.SetActive (true);
		}

		currentSelectHat = 0;
	}

	public void chooseUnequipCostume() {
		costume.SetActive (false);
		textureBody.SetActive (true);
		currentSelectcostume = 0;
	}

	/// <summary>
	/// Handles button events by string id. An id matching no branch does nothing.
	/// </summary>
	public void onClick (string id) {
		if (id == "create") {
			addNamePanel.SetActive (true);
			// Reads the name table so getLine can find the "name" entry here and in the random
			// name branch, which is reachable only once this panel is open.
			XMLStringTable.Read(xml);
			XMLStringTable.LogAllID();

			// Izzy is offered until a duck named Izzy is created, which sets this key in the okay
			// create branch. After that, a random entry from the "name" list is offered.
			if (!PlayerPrefs.HasKey("checkIzzyName")) {
				inPutField.GetComponent <InputField> ().text = "Izzy";
			} else {
				// Integer Random.Range excludes its upper bound, so the index runs from 0 to
				// length minus 1.
				inPutField.GetComponent <InputField> ().text = XMLStringTable.getLine("name", Random.Range(0, XMLStringTable.getID("name").line.Length));
			}


		} else if (id == "add name cancel") {
			addNamePanel.SetActive (false);

		} else if (id == "random name") {
			inPutField.GetComponent <InputField> ().text = XMLStringTable.getLine("name", Random.Range(0, XMLStringTable.getID("name").line.Length));
		} else if (id == "add name okay") {
			
			// The typed name, upper-cased, is compared with the saved name of each filled slot
			// from 0 to 5. Any match rejects it, ignoring case, e.g. "izzy" clashes with a saved
			// "Izzy".
			bool isPass = true;
			string duckId = string.Empty;
			string nameFromSave ;
			string nameFromInput = textField.GetComponent <Text> ().text.ToUpper();
			if (DuckCreator.hasIndexSave(0)) {
				duckId = DuckCreator.duckGroupData[0].ToString();
				nameFromSave = PlayerPrefs.GetString ("duckData"+duckId+"_name");
				print (nameFromSave+"/"+nameFromInput);
				if (nameFromSave.ToUpper() == nameFromInput) {
					isPass = false;
				}
			}
			if (DuckCreator.hasIndexSave(1)) {
				duckId = DuckCreator.duckGroupData[1].ToString();
				nameFromSave = PlayerPrefs.GetString ("duckData"+duckId+"_name");
				print (nameFromSave+"/"+nameFromInput);
				if (nameFromSave.ToUpper() == nameFromInput) {
					isPass = false;
				}
			}
			if (DuckCreator.hasIndexSave(2)) {
				duckId = DuckCreator.duckGroupData[2].ToString();
				nameFromSave = PlayerPrefs.GetString ("duckData"+duckId+"_name");
				print (nameFromSave+"/"+nameFromInput);
				if (nameFromSave.ToUpper() == nameFromInput) {
					isPass = false;
				}
			}
			if (DuckCreator.hasIndexSave(3)) {
				duckId = DuckCreator.duckGroupData[3].ToString();
				nameFromSave = PlayerPrefs.GetString ("duckData"+duckId+"_name");
				print (nameFromSave.ToUpper()+"/"+nameFromInput);
				if (nameFromSave.ToUpper() == nameFromInput) {
					isPass = false;
				}
			}
			if (DuckCreator.hasIndexSave(4)) {
				duckId = DuckCreator.duckGroupData[4].ToString();
				nameFromSave = PlayerPrefs.GetString ("duckData"+duckId+"_name");
				print (nameFromSave.ToUpper()+"/"+nameFromInput);
				if (nameFromSave.ToUpper() == nameFromInput) {
					isPass = false;
				}
			}
			if (DuckCreator.hasIndexSave(5)) {
				duckId = DuckCreator.duckGroupData[5].ToString();
				nameFromSave = PlayerPrefs.GetString ("duckData"+duckId+"_name");
				print (nameFromSave.ToUpper()+"/"+nameFromInput);
				if (nameFromSave.ToUpper() == nameFromInput) {
					isPass = false;
				}
			}
			
			// Found by name on every confirm. It shows the rejection message, or is cleared when
			// the name passes.
			GameObject duplicateName = GameObject.Find("DuplicateName");
			if (isPass) {
				print (">>>>>>>>>>>>>>>> 1");
				duplicateName.GetComponent <Text>().text = string.Empty;
				confirmPanel.SetActive (true);
				addNamePanel.SetActive (false);
				textNameforConfirmPage.GetComponent < Text > ().text = textField.GetComponent < Text > ().text.ToUpper() + " JOINED YOUR TEAM";
			}else{
				print (">>>>>>>>>>>>>>>> 2");
				duplicateName.GetComponent <Text>().text = "You can't use this name.";
			}
			
		} else if (id == "cancel") {
			// Leaves without saving, so the picks made on this screen are dropped with the scene.
			CoinSystem.deposit2 ();
			UnityEngine.Application.LoadLevel (backScene);

		} else if (id == "okay create") {
			// The picks are copied into DuckCreator's static fields before saveToPlayerPrefs is
			// called. The name is copied as typed, not upper-cased.
			DuckCreator.currentSelectName = textField.GetComponent < Text > ().text;
			DuckCreator.currentSelectHair = currentSelectHair;
			DuckCreator.currentSelectEye = currentSelectEye;
			DuckCreator.currentSelectTexture = currentSelectTexture;
			DuckCreator.currentSelectHat = currentSelectHat;
			DuckCreator.currentSelectcostume = currentSelectcostume;
			DuckCreator.currentSelectBodyColor = currentSelectBodyColor;
			DuckCreator.currentSelectEyecolor = currentSelectEyecolor;
			DuckCreator.currentSelecttextureColor = currentSelecttextureColor;

			// Naming a duck Izzy, in any letter case, sets the flag that stops the create branch
			// offering Izzy again.
			if (DuckCreator.currentSelectName.ToUpper () == "IZZY") {
				PlayerPrefs.SetString ("checkIzzyName", "true");
			}

			DuckCreator.saveToPlayerPrefs ();

			CoinSystem.coinInPocket = 0;
			CoinSystem.deposit ();

			Debug.Log (backScene);
			UnityEngine.Application.LoadLevel (backScene);

		}else if(id == "confirm cancel"){
			// Returns from confirmation to the name panel, keeping the typed name.
			addNamePanel.SetActive (true);
			confirmPanel.SetActive (false);
		}
	}
	/// <summary>
	/// Order matters: the duck is reset first, the default picks are stored next, and then
	/// chooseBodyColor applies colorToDuck and overwrites the body colour string.
	/// </summary>
	void Start () {
		setDuckDefault ();



		currentSelectName = "random name";
		currentSelectHair = 0;
		// Eye and texture start at id 1, while hair, hat and costume start at 0, meaning none.
		currentSelectEye = 1;
		currentSelectTexture = 1;
		currentSelectHat = 0;
		currentSelectcostume = 0;
		// This string ends in 255, but chooseBodyColor below replaces it with one ending in 1.
		currentSelectBodyColor = colorToDuck.r+","+colorToDuck.g+","+colorToDuck.b+",255";
		currentSelectEyecolor = "1.0,1.0,1.0,1.0"; //white
		currentSelecttextureColor = "1.0,1.0,1.0,1.0"; //white
		
		colorToDuck.a = 255;
		chooseBodyColor (colorToDuck);

		duckNameSet [0] = "Mo";
		duckNameSet [1] = "Garrivia";
		duckNameSet [2] = "Mad";
		duckNameSet [3] = "Ned";
		duckNameSet [4] = "B";
		
		addNamePanel.SetActive (false);

		// The return button is hidden while slot 0 has no saved duck.
		cancelButton = GameObject.Find ("Canvas/Shop_Button");
		if (!DuckCreator.hasIndexSave (int.Parse ("0"))) {
			cancelButton.SetActive (false);
		}


		// The flag is cleared at once, so later visits load the buy-duck list instead of the
		// first-duck list.
		if (firstCreate) {
			firstCreate = false;
			// The item view needs its XML file before getSetting and createButtonItem run.
			itemView.GetComponent <CreateItemDisplay> ().xmlFile = Resources.Load ("shop/XML/itemdata_first_duck") as TextAsset;
			itemView.GetComponent <CreateItemDisplay> ().getSetting ();
			itemView.GetComponent <CreateItemDisplay> ().createButtonItem ();
			
			XMLStringTable.Read(xmlHeadName);
			XMLStringTable.LogAllID();
			
		}else{
			itemView.GetComponent <CreateItemDisplay> ().xmlFile = Resources.Load ("shop/XML/itemdata_buy_duck") as TextAsset;
			itemView.GetComponent <CreateItemDisplay> ().getSetting ();
			itemView.GetComponent <CreateItemDisplay> ().createButtonItem ();

			XMLStringTable.Read(xmlHeadName);
			XMLStringTable.LogAllID();
			
			
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
