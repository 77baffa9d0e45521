/*
 * Holds run-minigame tuning values that other scripts read from the main camera. At start it
 * scatters coins ahead of the view. Each frame it copies the coin count and a distance-based score
 * to the minigame UI.
 */
using UnityEngine;

public class run3cam : MonoBehaviour {
	public float addMinSpeed = 0.1F;
	public float addMaxSpeed = 0.5F;
	public float startspeed = 0.5F;
	public float speedperdeep = 0.1F;
	public float downspeedamp = 0.5F;
	public float upspeedamp = 1.0F;
	public float rate = 100.0F;
	public float coinval = 1.0F;
	public float scoreamp = 1.0F;
	// Use this for initialization
	void Start () {
		// Makes 99 tries; each spawns a weightless coin with chance rate out of 100, 1 to 500
		// units past the right edge and within half the vertical extent of the camera's height.
		for (int idx = 1; idx < 100; idx++)
		{
			if (Random.Range(0, 100) < rate)
			{
                GameObject cobj = CoinSystem.createCoin(GameObject.Find("duck"), GameObject.Find("coinmaster"), coinval, false, true);
                cobj.GetComponent<Rigidbody2D>().gravityScale = 0.0F;
                Vector2 backat = cobj.transform.position;

				backat.x = Camera.main.transform.position.x + aspectset.horzExtent +  Random.Range(1.0F, 500.0F);

				backat.y =  Camera.main.transform.position.y+ Random.Range(-aspectset.vertExtent / 2, aspectset.vertExtent / 2);
				cobj.transform.position = backat;

			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		MinigameInformationUI.coin = CoinSystem.coinInPocket;
		GameObject duckobj = GameObject.Find("player");

		// Score is the player's x plus 4, times scoreamp, rounded, and is written only when
		// positive: x 10.3 with scoreamp 1 gives 14, while x at or below -4 keeps the old score.
		if (Mathf.Round ((duckobj.transform.position.x + 4.0F) * scoreamp) > 0)
			MinigameInformationUI.score = Mathf.Round((duckobj.transform.position.x + 4.0F) * scoreamp);
	}
}
