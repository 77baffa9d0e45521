using UnityEngine;

/// <summary>
/// Dresses this object as a duck: its child sprites body, textureBody, costume, eyeBack, eyeFront,
/// hair and hat (made when missing) take the look that DuckCreator saved under
/// "duckData&lt;id&gt;_..." or a friend's synced look, with the art and sprite sizes of the
/// creation screen.
/// </summary>
public class DuckSpriteManagement : MonoBehaviour {

	public void spriteRefresh (string duckId, float scale) {
		string key = "duckData" + duckId;
		dress (getInt (key + "_hair", 0), getInt (key + "_hat", 0), getInt (key + "_costume", 0), getInt (key + "_eye", 1),
			getInt (key + "_texture", 1), PlayerPrefs.GetString (key + "_bodyColor"), PlayerPrefs.GetString (key + "_textureColor"),
			PlayerPrefs.GetString (key + "_eyeColor"));
		transform.localScale = new Vector3 (scale, scale, scale);
	}

	/// <summary>
	/// Dresses this object with that look; colours are "r,g,b,a" strings.
	/// </summary>
	public void dress (int hairId, int hatId, int costumeId, int eyeId, int textureId, string body, string textureColor, string eyeColor) {
		Color bodyColor = toColor (body);
		part ("body", null, 0, 0).color = bodyColor;
		// Pattern and costume never show together, nor do hair and hat, as on the creation screen.
		SpriteRenderer texture = part ("textureBody", "duck_animator/duck_texture/duck_texture" + textureId, 148, 132);
		texture.color = toColor (textureColor);
		texture.gameObject.SetActive (costumeId == 0);
		part ("costume", costumeId == 0 ? null : "duck_animator/duck_costume/duck_costume" + costumeId, 320, 168).gameObject.SetActive (costumeId != 0);
		part ("eyeBack", "duck_animator/duck_eye/duck_eye" + eyeId + "_back", 120, 120);
		part ("eyeFront", "duck_animator/duck_eye/duck_eye" + eyeId + "_front", 120, 120).color = toColor (eyeColor);
		SpriteRenderer hair = part ("hair", hairId == 0 ? null : "duck_animator/duck_hair/duck_hair" + hairId, 256, 220);
		hair.color = bodyColor;
		hair.gameObject.SetActive (hairId != 0 && hatId == 0);
		part ("hat", hatId == 0 ? null : "duck_animator/duck_hat/duck_hat" + hatId, 256, 220).gameObject.SetActive (hatId != 0);
	}

	static int getInt (string key, int none) {
		return PlayerPrefs.HasKey (key) ? PlayerPrefs.GetInt (key) : none;
	}

	/// <summary>
	/// The child sprite of that name; given a path, its sprite is loaded from it (no path: a part
	/// that is not worn keeps its sprite).
	/// </summary>
	SpriteRenderer part (string name, string path, int w, int h) {
		Transform t = transform.Find (name);
		if (t == null) {
			t = new GameObject (name).transform;
			t.parent = transform;
			t.localPosition = Vector3.zero;
			t.gameObject.AddComponent<SpriteRenderer> ();
		}
		SpriteRenderer sr = t.GetComponent<SpriteRenderer> ();
		if (path != null) {
			Texture2D tex = Resources.Load (path) as Texture2D;
			sr.sprite = Sprite.Create (tex, new Rect (0, 0, w, h), new Vector2 (0.5f, 0.5f), 100);
		}
		return sr;
	}

	/// <summary>
	/// "r,g,b,a" as DuckCreation writes it (and the shop lists its items), white when unset; an
	/// alpha above 1 (the 255 of a default body) is opaque.
	/// </summary>
	public static Color toColor (string rgba) {
		if (string.IsNullOrEmpty (rgba)) {
			return Color.white;
		}
		string[] c = rgba.Split (',');
		float[] v = new float[4];
		for (int i = 0; i < 4; i++) {
			v[i] = float.Parse (c[i], System.Globalization.CultureInfo.InvariantCulture);
		}
		return new Color (v[0], v[1], v[2], Mathf.Min (v[3], 1f));
	}
}
