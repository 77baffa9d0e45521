/*
 * Kill zone for the run minigame that follows the camera's x while keeping its own height. When
 * the player touches it, coins are deposited, experience is added from the score and the end scene
 * fades in. The static pause flag is reset in Start and stops the sequence from firing twice.
 */
using UnityEngine;
public class minigamerun3deadcheck : MonoBehaviour {



    public GameObject player;
	public static bool pause = false;
	// Use this for initialization
	void Start () {

        pause = false;
	}
	
	// Update is called once per frame
	void Update () {
		EasyAccessBase.G0_setPosition (gameObject, Camera.main.transform.position.x, transform.position.y);
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject == player && !pause) {
			CoinSystem.deposit ();
			run3cam cam = Camera.main.GetComponent<run3cam> ();
            AccessData.addExp(AccessData.typeEXP.expRun, MinigameInformationUI.score);
            AutoFade.LoadLevel("minigame_endscene", 2, 2f, Color.white);
            pause=true;
		}
	}

}
