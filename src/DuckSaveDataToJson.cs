using System;
using UnityEngine;

/// <summary>
/// The player's saved ducks as JSON for the game's server (one DuckData per save slot, id "" for an
/// empty slot), and a duck built back from such JSON (a friend's duck).
/// </summary>
public class DuckSaveDataToJson {

	[Serializable]
	public class DuckData {
		public string id = string.Empty;
		public string name = string.Empty;
		public int hair;
		public int eye;
		public int texture;
		public int hat;
		public int costume;
		public string bodyColor = string.Empty;
		public string eyeColor = string.Empty;
		public string textureColor = string.Empty;
	}

	[Serializable]
	public class AllDuckData {
		public DuckData[] duckData = new DuckData[0];
	}

	public static string createJson () {
		DuckCreator.loadData();
		AllDuckData all = new AllDuckData();
		all.duckData = new DuckData[6];
		for (int slot = 0; slot < 6; slot++) {
			DuckData d = new DuckData();
			if (DuckCreator.hasIndexSave(slot)) {
				string key = "duckData" + DuckCreator.duckGroupData[slot];
				d.id = DuckCreator.duckGroupData[slot].ToString();
				d.name = PlayerPrefs.GetString(key + "_name");
				d.hair = PlayerPrefs.GetInt(key + "_hair");
				d.eye = PlayerPrefs.GetInt(key + "_eye");
				d.texture = PlayerPrefs.GetInt(key + "_texture");
				d.hat = PlayerPrefs.GetInt(key + "_hat");
				d.costume = PlayerPrefs.GetInt(key + "_costume");
				d.bodyColor = PlayerPrefs.GetString(key + "_bodyColor");
				d.eyeColor = PlayerPrefs.GetString(key + "_eyeColor");
				d.textureColor = PlayerPrefs.GetString(key + "_textureColor");
			}
			all.duckData[slot] = d;
		}
		return JsonUtility.ToJson(all);
	}

	/// <summary>
	/// Builds the duck duckId of that JSON as a new object named "&lt;ownerId&gt;_duck&lt;duckId&gt;", with the
	/// parts the creation screen shows: body, pattern or costume, hair or hat, and the eyes.
	/// </summary>
	public static GameObject newDuckByJson (string json, string duckId, string ownerId) {
		AllDuckData all = JsonUtility.FromJson<AllDuckData>(json);
		DuckData d = Array.Find(all.duckData, x => x.id == duckId);
		GameObject duck = new GameObject(ownerId + "_duck" + duckId);
		duck.AddComponent<DuckSpriteManagement>().dress(d.hair, d.hat, d.costume, d.eye, d.texture, d.bodyColor, d.textureColor, d.eyeColor);
		return duck;
	}
}
