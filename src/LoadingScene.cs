using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loading overlay shown before a scene is loaded. It is kept across the load and removes itself
/// once the next scene is active.
/// </summary>
public class LoadingScene : MonoBehaviour {

	private string fromScene;

	public static void show()
	{
		GameObject go = new GameObject("LoadingScene");
		DontDestroyOnLoad(go);
		go.AddComponent<LoadingScene>().fromScene = SceneManager.GetActiveScene().name;
	}

	void Update () {
		if (SceneManager.GetActiveScene().name != fromScene)
			Destroy(gameObject);
	}
}
