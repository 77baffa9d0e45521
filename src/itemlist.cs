using UnityEngine;

/// <summary>
/// Rewards of a race giver: "key1"-"key3", "ticket1"-"ticket6" or a coin amount as text. The
/// scene that starts the race copies item into items, which raceres pays on a win.
/// </summary>
public class itemlist : MonoBehaviour {

	public string[] item = new string[0];
	public static string[] items = new string[0];
}
