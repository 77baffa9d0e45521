/*
 * A single shop item button. It holds an item's kind, id, colour and text. When clicked, it passes
 * the choice to the DuckCreation component on the scene object named EventSystem, then publishes
 * the item's name and detail through static ShopManagement fields.
 */
using UnityEngine;

public class CreationItemButton : MonoBehaviour {

	public Color color = new Color();
	public ItemType itemType;
	public string itemName = "Item Name";
	public int itemId;
	[Multiline]
	public string detail = "item detail";
	public int price;
	public string payby;
	GameObject system;

	public enum ItemType
	{
		egg,
		hat,
		costume,
		eye,
		hair,
		texturebody,
		unequiphat,
		unequipcostume
	};

	void Start () {
		// Looked up once at start. Every onClick uses it, so the EventSystem object must be in the
		// scene before a click.
		system = GameObject.Find ("EventSystem");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void onClick () {
		// The branch is chosen by the enum's name. Price and payby take no part here.
		if (itemType.ToString() == "egg") {
			system.GetComponent <DuckCreation>().chooseBodyColor (color);
		} else if (itemType.ToString() == "eye") {
			system.GetComponent <DuckCreation>().chooseEye(itemId,color);
		} else if (itemType.ToString() == "hair") {
			system.GetComponent <DuckCreation>().chooseHair(itemId);
		} else if (itemType.ToString() == "hat") {
			system.GetComponent <DuckCreation>().chooseHat(itemId);
		} else if (itemType.ToString() == "costume") {
			system.GetComponent <DuckCreation>().chooseCostume(itemId);
		}else if (itemType.ToString() == "texturebody") {
			system.GetComponent <DuckCreation>().chooseTexture(itemId,color);
		}else if (itemType.ToString() == "unequiphat") {
			system.GetComponent <DuckCreation>().chooseUnequipHat();
		}else if (itemType.ToString() == "unequipcostume") {
			system.GetComponent <DuckCreation>().chooseUnequipCostume();
		}

		// This runs after whichever branch handled the item, so the header and detail always
		// follow the last click.
		ShopManagement.itemDetail = detail;
		ShopManagement.itemHeader = itemName;
	}
}
