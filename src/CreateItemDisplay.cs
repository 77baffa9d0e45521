using UnityEngine;

/// <summary>
/// Item list of the duck-creation screen. xmlFile is an item catalogue read by ShopReadXML.getData
/// (itemCollection/items/item with itemId, name, type = a CreationItemButton.ItemType, price,
/// payby, color "r,g,b,a", detail, scale); each item becomes a copy of itemButton in a row under
/// this object.
/// </summary>
public class CreateItemDisplay : MonoBehaviour {

	public TextAsset xmlFile;
	public GameObject itemButton;
	public float spacing = 1.2f;

	ShopReadXML.ShopItem[] items = new ShopReadXML.ShopItem[0];

	public void getSetting () {
		items = ShopReadXML.getData (xmlFile).ic;
	}

	public void createButtonItem () {
		for (int i = 0; i < items.Length; i++) {
			ShopReadXML.ShopItem item = items[i];
			GameObject b = (GameObject)Instantiate (itemButton);
			b.name = "item " + item.id;
			b.transform.parent = transform;
			b.transform.localPosition = new Vector3 (i * spacing, 0, 0);
			b.transform.localScale = itemButton.transform.localScale * item.scale;

			CreationItemButton cb = b.GetComponent<CreationItemButton> ();
			cb.itemType = (CreationItemButton.ItemType)System.Enum.Parse (typeof(CreationItemButton.ItemType), item.type);
			cb.itemId = item.itemId;
			cb.itemName = item.name;
			cb.detail = item.detail;
			cb.price = item.price;
			cb.payby = item.payby;
			cb.color = DuckSpriteManagement.toColor (item.color);
		}
	}
}
