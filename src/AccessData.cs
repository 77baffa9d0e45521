/*
 * Stores per-save experience and energy in PlayerPrefs under keys formed as currentsave + "." + a
 * type key, and turns experience into levels and attribute values. addExp applies multipliers and
 * a level cap before writing. ExptoLevel feeds getMaxEn and getAttVal, and getMaxEn in turn bounds
 * the energy that getEn and AddEn keep. Every write calls PlayerPrefs.Save at once.
 */
using UnityEngine;

public class AccessData {
	public static float maxEn=100;
	/// <summary>
	/// Prefix of every per-save key; changing it switches which slot all reads and writes use.
	/// </summary>
	public static string currentsave = "test";

	public static string lastAddExp = string.Empty;

	public struct typeEXP
	{
		public static readonly string expRun = "run_exp";
		public static readonly string expJump = "jump_exp"; 
		public static readonly string expFly = "fly_exp";
		public static readonly string expInt = "int_exp";
		public static readonly string expClimb = "climb_exp";
		public static readonly string expSwim = "swim_exp";
		public static readonly string expEN = "en_exp";
	}


	
	/// <summary>
	/// Maps a stored type key to a display name; expEN and any unknown key fall through to "Dead".
	/// </summary>
	public static string typeToString(string typeexp)
	{
		if (typeexp == AccessData.typeEXP.expClimb) {
			return "Climb";
		} else if (typeexp == AccessData.typeEXP.expSwim) {
			return "Swim";
		} else if (typeexp == AccessData.typeEXP.expInt) {
			return "Intelligence";
		} else if (typeexp == AccessData.typeEXP.expFly) {
			return "Fly";
		} else if (typeexp == AccessData.typeEXP.expJump) {
			return "Jump";
		} else if (typeexp == AccessData.typeEXP.expRun) {
			return "Run";
		}
		return "Dead";
	}

	/// <summary>
	/// Maps an index to a type key in an order unlike the struct's: 0 run, 1 swim, 2 int, 3 fly, 4
	/// jump, 5 climb, 6 energy; other values give "Dead".
	/// </summary>
	public static string typeToString(int typeexp)
	{
		if (typeexp == 0)
			return AccessData.typeEXP.expRun;
		if (typeexp == 1)
			return AccessData.typeEXP.expSwim;
		if (typeexp == 2)
			return AccessData.typeEXP.expInt;
		if (typeexp == 3)
			return AccessData.typeEXP.expFly;
		if (typeexp == 4)
			return AccessData.typeEXP.expJump;
		if (typeexp == 5)
			return AccessData.typeEXP.expClimb;
		if (typeexp == 6)
			return AccessData.typeEXP.expEN;

		return "Dead";
	}
	public static float getExp(string typeexp)
	{
		if(PlayerPrefs.HasKey(currentsave + "." + typeexp))
		return PlayerPrefs.GetFloat(currentsave + "." + typeexp);
	return 0f;
}

	public static void setEn(float en)
	{
		Debug.Log(currentsave + ".en"); 
		PlayerPrefs.SetFloat(currentsave + ".en",en);
		PlayerPrefs.Save();
	}
	public static void AddEn(float en)
	{
		// getEn caps or fills the stored value; the sum reads it unfloored, so fractions add up.
		getEn();
		PlayerPrefs.SetFloat(currentsave + ".en",PlayerPrefs.GetFloat(currentsave + ".en") + en);
		PlayerPrefs.Save();
	}
	/// <summary>
	/// Returns stored energy floored to a whole number. A value above getMaxEn is clamped and
	/// written back, and a missing key is set to the maximum, so a new save starts full.
	/// </summary>
	public static float getEn()
	{
		if(PlayerPrefs.HasKey(currentsave + ".en"))
		{
			Debug.Log(currentsave + ".en" + "," + PlayerPrefs.GetFloat(currentsave + ".en"));
			float val = PlayerPrefs.GetFloat(currentsave + ".en");
			if(val > getMaxEn())
			{
				val = getMaxEn();
				setEn(getMaxEn());
			}
			return Mathf.Floor(val);
		}
		else
		{
			setEn(getMaxEn());
			return Mathf.Floor(getMaxEn());
		}
	}
	
	public static void setExp(string typeexp,float exp)
	{
		PlayerPrefs.SetFloat(currentsave + "." + typeexp,exp);
		PlayerPrefs.Save();
	}
	public static float oldExp;
	public static float currentExp;
	/// <summary>
	/// For skill types, experience becomes 0 once the stored level reaches TownUI._levelBlock, is
	/// multiplied by 12 when the EndSinglePlayerMode pref is "yes", and is scaled by
	/// TownUI.sexpmultipier. Energy only gets setting_control.expmul. The key is rewritten even
	/// when nothing was added.
	/// </summary>
	public static void addExp(string typeexp,float exp)
	{
		exp *= setting_control.expmul;

		Debug.Log(typeexp);
		float val = getExp(typeexp);
		if(typeexp != AccessData.typeEXP.expEN)
		{
		float maxlevel = TownUI._levelBlock;
		float currentLevel = ExptoLevel(val);
			Debug.Log("++++++"+currentLevel+"++"+TownUI._levelBlock);

			if(currentLevel >= maxlevel)
			{
				selecttrain.expadd = false;
			}
			else
			{
				selecttrain.expadd = true;
			}
			if(!selecttrain.expadd)
				exp =0;
			// oldExp is set only on this path, so after an energy gain it still holds an earlier
			// skill value.
			oldExp = val;

		if(PlayerPrefs.HasKey("EndSinglePlayerMode") && PlayerPrefs.GetString ("EndSinglePlayerMode") == "yes"){
               exp *= 12;
		}

			currentExp = val + (exp) * TownUI.sexpmultipier;
		}
		else
		{
			currentExp = val + exp;
		}

		lastAddExp = typeexp;

		PlayerPrefs.SetFloat(currentsave + "." + typeexp,currentExp);
		PlayerPrefs.Save();

	}

	/// <summary>
	/// Rebuilds a 300-entry cumulative table on each call, adding 70 * 1.03^i per step: level 1
	/// needs 72.1 and level 2 about 146.36. Negative levels give 0; levels of 300 or more are
	/// outside the table.
	/// </summary>
	public static float LevelToExp(int lvl)
	{
		if(lvl < 0)
			return 0;
		
		float[] table = new float[300];
		for(int i=0;i<300;i++)
		{
			if(i == 0)
			{
				table[i] = 0;
			}
			else
			{
				table[i] = table[i-1] + 10 * Mathf.Pow(1.03f,i) * 7; 
			}
		}
		
		return table[lvl];
	}

	public static int ExptoLevel(float exp)
	{
		float[] table = new float[300];
		for(int i=0;i<300;i++)
		{
			if(i == 0)
			{
				table[i] = 0;
			}
			else
			{
				
				table[i] = table[i-1] + 10 * Mathf.Pow(1.03f,i) * 7; 
			}
		}
		// The scan starts at 255, so 255 is the highest level returned. The test is strict: 100
		// experience lies between 72.1 and 146.36 and gives level 1, while exactly 72.1 gives 0.
		for(int i=255; i>0; i--)
		{
			if(table[i] < exp)
				return i;
		}
		return 0;
	}

	public static float getMaxEn()
	{
		// Maximum energy depends on the level of the stored energy experience; getMaxEn2 does the
		// same for a given value.
		int level = AccessData.ExptoLevel(AccessData.getExp(AccessData.typeEXP.expEN));


		return EasyAccessBase.G0_FindLinear(0,30,255,255,level*1f);
	}
	
	public static float getMaxEn2(float exp)
	{
		int level = AccessData.ExptoLevel(exp);
		return EasyAccessBase.G0_FindLinear(0,30,255,255,level*1f);
	}
	/// <summary>
	/// Run, fly, swim and climb share one pair of endpoints, jump and intelligence another; any
	/// other key, energy included, returns -101. The overload below takes a level directly.
	/// </summary>
	public static float getAttVal(string typeexp)
	{
		int level = AccessData.ExptoLevel(getExp(typeexp));
		
		if(typeexp == typeEXP.expRun)
		{
			return EasyAccessBase.G0_FindLinear(0,2.05f,255,6.5f,level*1f);
		}
		else if(typeexp == typeEXP.expFly)
		{
			return EasyAccessBase.G0_FindLinear(0,2.05f,255,6.5f,level*1f);
		}
		else if(typeexp == typeEXP.expSwim)
		{
			return EasyAccessBase.G0_FindLinear(0,2.05f,255,6.5f,level*1f);
		}
		else if(typeexp == typeEXP.expClimb)
		{
			return EasyAccessBase.G0_FindLinear(0,2.05f,255,6.5f,level*1f);
		}
		else if(typeexp == typeEXP.expJump)
		{
			return EasyAccessBase.G0_FindLinear(0,100,255,20,level*1f);
		}
		else if(typeexp == typeEXP.expInt)
		{
			return EasyAccessBase.G0_FindLinear(0,100,255,20,level*1f);
		}
		
		return -101;
	}
	public static float getAttVal(int lv,string typeexp)
	{
		if(typeexp == typeEXP.expRun)
		{
			return EasyAccessBase.G0_FindLinear(0,2.05f,255,6.5f,lv*1f);
		}
		else if(typeexp == typeEXP.expFly)
		{
			return EasyAccessBase.G0_FindLinear(0,2.05f,255,6.5f,lv*1f);
		}
		else if(typeexp == typeEXP.expSwim)
		{
			return EasyAccessBase.G0_FindLinear(0,2.05f,255,6.5f,lv*1f);
		}
		else if(typeexp == typeEXP.expClimb)
		{
			return EasyAccessBase.G0_FindLinear(0,2.05f,255,6.5f,lv*1f);
		}
		else if(typeexp == typeEXP.expJump)
		{
			return EasyAccessBase.G0_FindLinear(0,100,255,20,lv*1f);
		}
		else if(typeexp == typeEXP.expInt)
		{
			return EasyAccessBase.G0_FindLinear(0,100,255,20,lv*1f);
		}
		return -101;
	}
}
