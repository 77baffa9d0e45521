/*
 * Keeps a banked coin total in the PlayerPrefs key GlobalSave.coin apart from coinInPocket.
 * withdraw moves coins from bank to pocket, deposit adds the pocket back and zeroes it, and coins
 * built by createCoin add to the pocket when they reach their collector. None of these methods
 * calls PlayerPrefs.Save.
 */
using UnityEngine;

public class CoinSystem{

	public static float coinInPocket = 0 ;
	public static float balance()
	{
		if(PlayerPrefs.HasKey("GlobalSave.coin"))
			return PlayerPrefs.GetFloat("GlobalSave.coin");
		return 0;
	}
	/// <summary>
	/// Fails when the key is missing, even for a zero amount.
	/// </summary>
	public static bool withdraw(float coin)
	{
		if(PlayerPrefs.HasKey("GlobalSave.coin") && PlayerPrefs.GetFloat("GlobalSave.coin") >= coin)
		{
			PlayerPrefs.SetFloat("GlobalSave.coin",PlayerPrefs.GetFloat("GlobalSave.coin")-coin);
			coinInPocket += coin;
			return true;
		}
		return false;
	}
	public static void deposit2()
	{
		PlayerPrefs.SetFloat("GlobalSave.coin",PlayerPrefs.GetFloat("GlobalSave.coin")+coinInPocket);
		coinInPocket = 0;
	}
	public class CoinHitClass : MonoBehaviour
	{
		public CircleCollider2D col;
		public Rigidbody2D rigi;
		
		public bool drop =false;
		public float coinval =0;
		public GameObject collector;
		public bool objectmode=false;
		
		/// <summary>
		/// In object mode, touching the collector collects; otherwise the first collision makes the
		/// coin a kinematic trigger, which then collects through OnTriggerEnter2D.
		/// </summary>
		void OnCollisionEnter2D(Collision2D coll) 
		{
			if(objectmode)
			{
				if(coll.gameObject == collector)
				{
					CoinSystem.coinInPocket += coinval;
					GameObject.Destroy(gameObject);
				}
			}
			else
			{
				col.isTrigger = true;
				rigi.isKinematic = true;
			}
		}
		void OnTriggerEnter2D(Collider2D other)
		{
			Debug.Log("hitcoin");
			if(drop == false && other.gameObject != collector)
				return;
			Debug.Log("hitcoin "+other.gameObject + ","+collector);
			if(other.gameObject == collector)
			{
				CoinSystem.coinInPocket += coinval;
				GameObject.Destroy(gameObject);
			}
		}
	}
	public static void deposit()
	{
		deposit2();
	}
	public static GameObject createCoin(GameObject collector,GameObject coinObject,float coin_val,bool drop=true,bool objectmode=false)
	{
		GameObject mObject  =(GameObject) GameObject.Instantiate(coinObject);
		
		
		CoinHitClass chit = mObject.AddComponent<CoinHitClass>();
		chit.rigi = mObject.AddComponent<Rigidbody2D>();
		chit.col = mObject.AddComponent<CircleCollider2D>();
		chit.collector = collector;
		chit.drop = drop;
		chit.coinval = coin_val;
		chit.objectmode = objectmode;

		// Coins that are not dropped start as kinematic triggers, so gravity never moves them.
		if(!drop)
		{
			chit.rigi.isKinematic = true;
			chit.col.isTrigger = true;
		}

		return mObject;

	}
}
