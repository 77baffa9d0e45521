/*
 * Plays a cutscene, then loads the scene passed to tapScene. The first tap, or the animation
 * reaching its end, moves step from 0 to 1, and only a tap after that leaves.
 */
using UnityEngine;

public class control_cutscene : MonoBehaviour {

	public GameObject movieClip;
	int step;
	public float gemAtStart = 30f;

	void Start () {
		step = 0;
	}

	public void tapScene(string sceneName) {
		if (step == 0) {
			step = 1;
		} else {
			gameObject.GetComponent<SceneAnalytics> ().setLog ();

			// Splitting "town1" on 'n' gives "tow", so names beginning "tow" show the loading
			// screen.
			string[] area = sceneName.Split ('n');
			print ("))))))))) = " + area [0]);
			if (area[0] == "tow") {
				LoadingScene.show();
			}

			if (sceneName == "town1") {
				GemSystem.gemInPocket = gemAtStart;
				GemSystem.deposit2();
			}

			UnityEngine.Application.LoadLevel (sceneName);
		}
	}
	
	// Update is called once per frame
	void Update () {

		if ((movieClip.GetComponent <Animator> ().GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) && (step == 0)) {
			step = 1;
		}
	}
}
