// Stand-in for the Facebook sign-in service behind the game's wrappers: it signs in only the user
// given by the setting FB_USER_ID, with the friends of FB_FRIENDS
// ("id:name,id:name"), and fails (status -1) when FB_USER_ID is not set.
using System;
using System.Collections.Generic;
using UnityEngine;
using EvteVan.Facebook;

/// <summary>
/// The Facebook session. status: -1 signed out (or the sign-in failed), 0 sign-in asked for,
/// 1 signed in. id stays "no user" until a sign-in succeeds.
/// </summary>
public class MadFaceBook : MonoBehaviour {

	public string id = "no user";
	public int status = -1;
	// fetch the friend list right after the sign-in
	public bool autofriendlist = false;
	public List<FBUser> friends = new List<FBUser>();

	void Awake () {
		ElneLio.mfb = this;
	}

	void Update () {
		if (status != 0)
			return;
		string userId = Environment.GetEnvironmentVariable("FB_USER_ID");
		if (string.IsNullOrEmpty(userId)) {
			Debug.Log("Facebook: sign-in failed, no user set");
			status = -1;
			return;
		}
		id = userId;
		status = 1;
		Debug.Log("Facebook: signed in " + id);
		if (autofriendlist)
			fetchFriends();
	}

	/// <summary>
	/// Reads the friends and keeps them under FB_friend.count / FB_friend.id.i / .name.i / .pic.i.
	/// </summary>
	void fetchFriends () {
		friends.Clear();
		foreach (string entry in (Environment.GetEnvironmentVariable("FB_FRIENDS") ?? string.Empty).Split(',')) {
			int c = entry.IndexOf(':');
			if (c <= 0)
				continue;
			FBUser u = new FBUser();
			u.id = entry.Substring(0, c).Trim();
			u.name = entry.Substring(c + 1).Trim();
			u.picture = "http://facebook-pictures.invalid/" + u.id + "/picture";
			friends.Add(u);
		}
		PlayerPrefs.SetInt("FB_friend.count", friends.Count);
		for (int i = 0; i < friends.Count; i++) {
			PlayerPrefs.SetString("FB_friend.id." + i, friends[i].id);
			PlayerPrefs.SetString("FB_friend.name." + i, friends[i].name);
			PlayerPrefs.SetString("FB_friend.pic." + i, friends[i].picture);
		}
		PlayerPrefs.Save();
		Debug.Log("Facebook: " + friends.Count + " friends");
	}
}
