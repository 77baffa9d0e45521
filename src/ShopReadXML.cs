/*
 * Parses shop configuration from XML text held in a TextAsset using XmlSerializer. getSetting
 * reads a "shopsetting" document whose "settings" list of "setting" entries becomes ShopSetting
 * objects. getData reads an "itemCollection" document whose "items" list of "item" entries becomes
 * ShopItem objects.
 */
using UnityEngine;

using System.Xml;
using System.Xml.Serialization;
using System.IO;


public class ShopReadXML : MonoBehaviour {
	public static settingController getSetting(TextAsset _xml)
	{
		// The root name passed here matches the XmlRoot on settingController, so the document's
		// top element must be named "shopsetting".
		XmlSerializer serializer = new XmlSerializer(typeof(settingController), new XmlRootAttribute ("shopsetting"));
		StringReader reader = new StringReader (_xml.text);

		settingController setting = serializer.Deserialize(reader) as settingController;
		return setting;
	}

	public class ShopSetting
	{
		/// <summary>
		/// Path fields start as empty strings, so an element missing from the XML leaves "" rather
		/// than null.
		/// </summary>
		[XmlElement("hat_path")]
		public string hat_path = string.Empty;
		
		[XmlElement("costume_path")]
		public string costume_path = string.Empty;
		
		[XmlElement("egg_path")]
		public string egg_path = string.Empty;
		
		[XmlElement("eye_path")]
		public string eye_path = string.Empty;
		
		[XmlElement("texture_path")]
		public string texture_path = string.Empty;
		
		[XmlElement("hair_path")]
		public string hair_path = string.Empty;

		[XmlElement("sorting_by")]
		public string sorting_by = string.Empty;


		/// <summary>
		/// A missing scale_all element leaves the default of 1.
		/// </summary>
		[XmlElement("scale_all")]
		public float scale_all = 1;
	}
	
	[XmlRoot("shopsetting")]
	public class settingController
	{
		[XmlArray("settings"),XmlArrayItem("setting")]
		public ShopSetting[] data;
	}

	public static ShopItemContainer getData(TextAsset _xml)
	{
		// The top element must be named "itemCollection", matching the XmlRoot on
		// ShopItemContainer.
		XmlSerializer serializer = new XmlSerializer(typeof(ShopItemContainer),new XmlRootAttribute("itemCollection"));
		StringReader reader = new StringReader (_xml.text);
		
		ShopItemContainer ic = serializer.Deserialize(reader) as ShopItemContainer;
		return ic;
	}
	
	public class ShopItem
	{
		/// <summary>
		/// id comes from an attribute on the item tag, as in &lt;item id="..."&gt;, while every
		/// other field is a child element.
		/// </summary>
		[XmlAttribute("id")]
		public string id;

		[XmlElement("itemId")]
		public int itemId;
		
		[XmlElement("name")]
		public string name;
		
		[XmlElement("type")]
		public string type;
		
		/// <summary>
		/// price stays 0 and scale stays 1 when their elements are absent.
		/// </summary>
		[XmlElement("price")]
		public int price = 0;

        [XmlElement("payby")]
        public string payby;

        [XmlElement("color")]
        public string color;

		[XmlElement("detail")]
		public string detail;

		[XmlElement("scale")]
		public float scale = 1;
	}
	
	[XmlRoot("itemCollection")]
	public class ShopItemContainer
	{
		[XmlArray("items"),XmlArrayItem("item")]
		public ShopItem[] ic;
	}
}
