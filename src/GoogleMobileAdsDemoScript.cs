// Stand-in for the rewarded-video ad service behind the game's wrapper: a request ends with no
// fill, so no reward is paid, unless a test's own call has put videos in VideosAvailable.
using UnityEngine;

/// <summary>
/// Rewarded video ads: RequestRewardBasedVideo loads one, CheckAdsFill tells 1 (loaded) or -1 (no
/// fill), ShowRewardBasedVideo plays the loaded one to its end, and withdraw hands out the rewards
/// earned since the last call.
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour {

	// Host-facing (not the game's): videos the ad network has to give; none unless a test sets it.
	public static int VideosAvailable = 0;

	static bool loaded = false;
	static int rewards = 0;

	public void RequestRewardBasedVideo () {
		loaded = VideosAvailable > 0;
		Debug.Log(loaded ? "Ads: video loaded" : "Ads: no fill");
	}

	public void ShowRewardBasedVideo () {
		if (CheckAdsFill() != 1) {
			Debug.Log("Ads: no video to show");
			return;
		}
		loaded = false;
		VideosAvailable--;
		rewards++;
		Debug.Log("Ads: video watched to the end");
	}

	public static int CheckAdsFill () {
		return loaded && VideosAvailable > 0 ? 1 : -1;
	}

	public static int withdraw () {
		int r = rewards;
		rewards = 0;
		return r;
	}
}
