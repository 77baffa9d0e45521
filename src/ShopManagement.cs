using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shop manager on the "EventSystem" object. The item buttons publish the picked item's name and
/// detail here, and its labels show them.
/// </summary>
public class ShopManagement : MonoBehaviour {

	public static string itemHeader = string.Empty;
	public static string itemDetail = string.Empty;
	/// <summary>
	/// The shop open now; 7 is the test shop, whose balance is tokenForTest instead of the coins.
	/// </summary>
	public static int shopNumber = 0;
	public int tokenForTest = 0;

	public Text headerText;
	public Text detailText;

	void Update () {
		if (headerText != null) {
			headerText.text = itemHeader;
		}
		if (detailText != null) {
			detailText.text = itemDetail;
		}
	}
}
