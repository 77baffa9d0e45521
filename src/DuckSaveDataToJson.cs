using System;
using System.Globalization;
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
		Color body = toColor(d.bodyColor);
		part(duck, "body", null, body, true);
		part(duck, "textureBody", "duck_texture/duck_texture" + d.texture, toColor(d.textureColor), d.costume == 0);
		part(duck, "costume", "duck_costume/duck_costume" + d.costume, Color.white, d.costume != 0);
		// hair takes the body colour; a hat hides the hair
		part(duck, "hair", "duck_hair/duck_hair" + d.hair, body, d.hair != 0 && d.hat == 0);
		part(duck, "hat", "duck_hat/duck_hat" + d.hat, Color.white, d.hat != 0);
		part(duck, "eyeBack", "duck_eye/duck_eye" + d.eye + "_back", Color.white, true);
		part(duck, "eyeFront", "duck_eye/duck_eye" + d.eye + "_front", toColor(d.eyeColor), true);
		return duck;
	}

	static void part (GameObject duck, string name, string art, Color color, bool show) {
		GameObject go = new GameObject(name);
		go.transform.parent = duck.transform;
		SpriteRenderer sr = go.AddComponent<SpriteRenderer>();
		if (art != null) {
			Texture2D tex = Resources.Load("duck_animator/" + art) as Texture2D;
			sr.sprite = Sprite.Create(tex, new Rect(0, 0, 120, 120), new Vector2(0.5f, 0.5f));
		}
		sr.color = color;
		go.SetActive(show);
	}

	// "r,g,b,a" as the creation screen writes it; white when the duck has none.
	static Color toColor (string rgba) {
		if (string.IsNullOrEmpty(rgba))
			return Color.white;
		string[] v = rgba.Split(',');
		return new Color(float.Parse(v[0], CultureInfo.InvariantCulture), float.Parse(v[1], CultureInfo.InvariantCulture),
			float.Parse(v[2], CultureInfo.InvariantCulture), float.Parse(v[3], CultureInfo.InvariantCulture));
	}
}
