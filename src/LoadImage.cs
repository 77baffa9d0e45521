using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loads the picture at paht into this object's Image (the texture is a blank placeholder here).
/// </summary>
public class LoadImage : MonoBehaviour {

	public string paht;

	public void LoadNow () {
		StartCoroutine(load());
	}

	IEnumerator load () {
		WWW www = new WWW(paht);
		yield return www;
		if (www.error != null) {
			Debug.Log("LoadImage: " + paht + " " + www.error);
			yield break;
		}
		Texture2D tex = www.texture;
		GetComponent<Image>().sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
	}
}
