using UnityEngine;

/// <summary>
/// The player's six duck save slots in PlayerPrefs. A duck's id is the number of the slot it was
/// saved in, and its look is kept under "duckData&lt;id&gt;_&lt;part&gt;": _name (string, as typed), _hair,
/// _eye, _texture, _hat, _costume (ints, 0 = none for hair, hat and costume) and _bodyColor,
/// _eyeColor, _textureColor ("r,g,b,a"). A slot holds a duck when its _name key exists.
/// </summary>
public class DuckCreator {

	public static string currentSelectName;
	public static int currentSelectHair;
	public static int currentSelectEye;
	public static int currentSelectTexture;
	public static int currentSelectHat;
	public static int currentSelectcostume;
	public static string currentSelectBodyColor;
	public static string currentSelectEyecolor;
	public static string currentSelecttextureColor;

	/// <summary>
	/// Slot -> id of the duck saved there, -1 for an empty slot.
	/// </summary>
	public static int[] duckGroupData = { -1, -1, -1, -1, -1, -1 };

	static readonly string[] parts = { "_name", "_hair", "_eye", "_texture", "_hat", "_costume", "_bodyColor", "_eyeColor", "_textureColor" };

	public static void loadData () {
		for (int i = 0; i < duckGroupData.Length; i++) {
			hasIndexSave (i);
		}
	}

	/// <summary>
	/// Reads the slot from PlayerPrefs and refreshes its entry in duckGroupData.
	/// </summary>
	public static bool hasIndexSave (int slot) {
		duckGroupData[slot] = PlayerPrefs.HasKey ("duckData" + slot + "_name") ? slot : -1;
		return duckGroupData[slot] != -1;
	}

	public static void deleteDuckData (int slot) {
		for (int i = 0; i < parts.Length; i++) {
			PlayerPrefs.DeleteKey ("duckData" + duckGroupData[slot] + parts[i]);
		}
		duckGroupData[slot] = -1;
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Saves the currentSelect* values as a new duck in the first free slot; with all six slots
	/// taken nothing is saved.
	/// </summary>
	public static void saveToPlayerPrefs () {
		loadData ();
		for (int i = 0; i < duckGroupData.Length; i++) {
			if (duckGroupData[i] == -1) {
				string key = "duckData" + i;
				PlayerPrefs.SetString (key + "_name", currentSelectName);
				PlayerPrefs.SetInt (key + "_hair", currentSelectHair);
				PlayerPrefs.SetInt (key + "_eye", currentSelectEye);
				PlayerPrefs.SetInt (key + "_texture", currentSelectTexture);
				PlayerPrefs.SetInt (key + "_hat", currentSelectHat);
				PlayerPrefs.SetInt (key + "_costume", currentSelectcostume);
				PlayerPrefs.SetString (key + "_bodyColor", currentSelectBodyColor);
				PlayerPrefs.SetString (key + "_eyeColor", currentSelectEyecolor);
				PlayerPrefs.SetString (key + "_textureColor", currentSelecttextureColor);
				PlayerPrefs.Save ();
				duckGroupData[i] = i;
				Debug.Log ("duck " + currentSelectName + " saved in slot " + i);
				return;
			}
		}
		Debug.Log ("no free duck slot");
	}
}
