using UnityEngine;

/// <summary>
/// Town screen. Its statics hold the skill level cap and the exp multiplier of the town; until a
/// town changes them, exp counts up to the top level (255) at the normal rate.
/// </summary>
public class TownUI : MonoBehaviour {

	// AccessData stops exp once the level reaches this cap; ExptoLevel tops out at 255.
	public static float _levelBlock = 255;
	public static float sexpmultipier = 1;
}
