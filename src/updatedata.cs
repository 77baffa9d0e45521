using System;
using System.Globalization;

/// <summary>
/// URLs of the game's server for the player id: upload of the player's and ducks' data, the
/// rating of one duck slot, and download of a player's data. The server's address is the setting
/// GAME_SERVER; unset, it is a host name that only WWW_REDIRECT (the local server) answers.
/// </summary>
public class updatedata {

	public static string id = string.Empty;

	static string server {
		get { return (Environment.GetEnvironmentVariable("GAME_SERVER") ?? "http://gameserver.invalid").TrimEnd('/'); }
	}

	public static string upload (string userdetail, string ducklists) {
		return server + "/game/upload?id=" + Uri.EscapeDataString(id)
			+ "&data01=" + Uri.EscapeDataString(userdetail) + "&data02=" + Uri.EscapeDataString(ducklists);
	}

	public static string uploadrate (string slot, float rate) {
		return server + "/game/uploadrate?id=" + Uri.EscapeDataString(id)
			+ "&slot=" + Uri.EscapeDataString(slot) + "&rate=" + rate.ToString(CultureInfo.InvariantCulture);
	}

	public static string download () {
		return server + "/game/download?id=" + Uri.EscapeDataString(id);
	}
}
