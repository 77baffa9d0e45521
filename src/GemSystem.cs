/*
 * Mirrors CoinSystem for gems under GlobalSave.gem, with an unlimited mode set by the presence of
 * GlobalSave.limitgem: balance then reports 999999 and withdraw succeeds without deducting.
 * unlockgem turns that mode on and resetgem turns it off, both emptying the pocket.
 */
using UnityEngine;

public class GemSystem{

	public static float gemInPocket = 0 ;
	public static bool allowFreeGem=false;
	public static float balance()
	{
		// Only the key's presence counts; its stored value is never read.
		if(PlayerPrefs.HasKey("GlobalSave.limitgem"))
			return 999999;
		if(PlayerPrefs.HasKey("GlobalSave.gem"))
			return PlayerPrefs.GetFloat("GlobalSave.gem");
		return 0;
	}


	public static bool withdraw(float gem)
	{
		if(PlayerPrefs.HasKey("GlobalSave.limitgem"))
		{
			gemInPocket += gem;
			return true;
		}

		if(PlayerPrefs.HasKey("GlobalSave.gem") && PlayerPrefs.GetFloat("GlobalSave.gem") >= gem)
		{
			PlayerPrefs.SetFloat("GlobalSave.gem",PlayerPrefs.GetFloat("GlobalSave.gem")-gem);
			gemInPocket += gem;
			return true;
		}
		return false;
	}
	
	public static void deposit2()
	{
		PlayerPrefs.SetFloat("GlobalSave.gem",PlayerPrefs.GetFloat("GlobalSave.gem")+gemInPocket);
		gemInPocket = 0;
	}

	
	public static void unlockgem()
	{
		PlayerPrefs.SetFloat("GlobalSave.gem",999999);
		PlayerPrefs.SetString("GlobalSave.limitgem","true");
		
		gemInPocket= 0;
	}
	public static void resetgem()
	{
		PlayerPrefs.SetFloat("GlobalSave.gem",0);
		PlayerPrefs.DeleteKey ("GlobalSave.limitgem");
		
		gemInPocket= 0;
	}
	public static void deposit()
	{
	}
	
}
