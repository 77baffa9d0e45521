using UnityEngine;
using EvteVan.Facebook;

/// <summary>
/// Facebook wrapper on the main camera: opens the session (a "FaceBookCanvas" with MadFaceBook)
/// when the scene has none, and gives its user id and friend list.
/// </summary>
public class FacebookControl : MonoBehaviour {

	public string facebookid = "no user";

	void Awake () {
		if (ElneLio.mfb == null) {
			new GameObject("FaceBookCanvas").AddComponent<MadFaceBook>();
		}
		facebookid = ElneLio.mfb.id;
	}

	/// <summary>
	/// The session's friends, kept in the prefs (FBUserContainer.Save); a session that has not
	/// fetched its friends (signed in with autofriendlist) gives the kept list.
	/// </summary>
	public FBUserContainer GetFriendData () {
		if (!(ElneLio.mfb.status == 1 && ElneLio.mfb.autofriendlist) && PlayerPrefs.HasKey("FBUsers"))
			return FBUserContainer.Load();
		FBUserContainer list = new FBUserContainer();
		list.FBUsers = ElneLio.mfb.friends.ToArray();
		list.Save();
		return list;
	}
}
