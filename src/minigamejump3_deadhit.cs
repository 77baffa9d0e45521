/*
 * Kills the player when something fast hits the head trigger. A qualifying hit comes from a
 * non-kinematic body other than the player, not named "coin", moving faster than deadspeed. It
 * adds experience from the score, deposits the coins, starts the end-scene fade and pauses the
 * player controller.
 */
using UnityEngine;

public class minigamejump3_deadhit : MonoBehaviour {



	public GameObject player;
	private control_minigamejump3 playerctrl;
	public float deadspeed = 5.0F; 

	// Use this for initialization
	void Start () {
		playerctrl = player.GetComponent<control_minigamejump3> ();
	}

	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter2D(Collider2D other)
	{
		// Every other collider entering here is read for a Rigidbody2D without a null check. The
		// pause check stops a second death from triggering.
		if (other.gameObject != player && !other.GetComponent<Rigidbody2D> ().isKinematic && !playerctrl.pause && other.gameObject.name.Equals("coin") == false) {
			// Speed is measured in any direction: at the default of 5, a block moving 6 units per
			// second kills, but a resting one does not.
			if (other.GetComponent<Rigidbody2D> ().velocity.magnitude > deadspeed) {
                AccessData.addExp(AccessData.typeEXP.expJump, MinigameInformationUI.score);
                CoinSystem.deposit();
                AutoFade.LoadLevel("minigame_endscene", 2, 2f, Color.white);
				playerctrl.pause = true;
			}
		}

	}
}
