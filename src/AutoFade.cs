using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>
/// Fades the screen out to a colour, loads a scene, then fades back in. The fade runs on its own
/// object that is kept across the load and counts unscaled time, so a paused game still fades. A
/// call while a fade runs is ignored.
/// </summary>
public class AutoFade : MonoBehaviour {

	private static AutoFade fading;
	/// <summary>
	/// The colour laid over the screen; its alpha goes 0 to 1 while fading out and back to 0.
	/// </summary>
	public Color color;

	public static void LoadLevel(string aLevelName, float aFadeOutTime, float aFadeInTime, Color aColor)
	{
		if (fading != null)
			return;
		GameObject go = new GameObject("AutoFade");
		DontDestroyOnLoad(go);
		fading = go.AddComponent<AutoFade>();
		fading.StartCoroutine(fading.fade(aLevelName, aFadeOutTime, aFadeInTime, aColor));
	}

	IEnumerator fade(string level, float fadeOut, float fadeIn, Color c)
	{
		color = c;
		float t = 0;
		while (t < fadeOut) {
			color.a = t / fadeOut;
			yield return null;
			t += Time.unscaledDeltaTime;
		}
		color.a = 1;
		SceneManager.LoadScene(level);
		// The load takes effect at the end of this frame; the fade in starts on the new scene.
		yield return null;
		t = 0;
		while (t < fadeIn) {
			color.a = 1 - t / fadeIn;
			yield return null;
			t += Time.unscaledDeltaTime;
		}
		color.a = 0;
		Destroy(gameObject);
	}
}
