/*
 * Reusable pickup: when the object named collectorObject enters its trigger, it adds a random
 * amount between coinvalmin and coinvalmax to CoinSystem.coinInPocket and hides by scaling to
 * zero.
 */
using UnityEngine;

public class CoinReuse : MonoBehaviour {

	public string collectorObject;
	private GameObject collector;
	public float coinvalmin=1;
	public float coinvalmax=1;
	
	void OnTriggerEnter2D(Collider2D other){
		
		collector = GameObject.Find(collectorObject);
		// A zero scale marks the coin as taken, so later triggers add nothing until show restores
		// the scale saved in Start.
		if(other.gameObject == collector && gameObject.transform.localScale != Vector3.zero)
		{

			CoinSystem.coinInPocket += Random.Range(coinvalmin,coinvalmax);
			gameObject.transform.localScale = Vector3.zero;
		}
	}	
	Vector3 restoreVector;
	void Start () {
		restoreVector = gameObject.transform.localScale;
		collector = GameObject.Find(collectorObject);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void show()
	{
		if(Vector3.zero == gameObject.transform.localScale)
		{
			gameObject.transform.localScale = restoreVector;
		}
	}
	public void hide()
	{
		gameObject.transform.localScale = Vector3.zero;
	}
}
