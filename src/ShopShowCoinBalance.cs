/*
 * Each frame writes a coin count into the Text on this object: tokenForTest in yellow when
 * shopNumber is 7, otherwise CoinSystem.balance as an integer.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopShowCoinBalance : MonoBehaviour
{
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
		//TEST ONLY NO BALANCE CHECK
		if(ShopManagement.shopNumber==7)
		{
			try
			{
				// Looked up by name every frame; a missing object or component causes a null
				// reference that is caught and ignored.
				GameObject gEventSystem = GameObject.Find("EventSystem");
				
				GetComponent<Text>().text = gEventSystem.GetComponent<ShopManagement>().tokenForTest.ToString();
				GetComponent<Text>().color = new Color(1.0f,1.0f,0.0f);
				
			}
			catch (System.NullReferenceException)
			{
			}
		}
		else
			
		try
		{
			GetComponent<Text>().text = System.Convert.ToInt32(CoinSystem.balance ()).ToString ();
		}
		catch (System.NullReferenceException e)
		{

			// Unlike the branch above, a null reference here is logged on every frame it happens.
			Debug.LogWarning (e.ToString ());
		}
	}
}
