using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using DG.Tweening;
using DG;
using System;


// Deriving the Purchaser class from IStoreListener enables it to receive messages from Unity Purchasing.

public class InAppShop : MonoBehaviour, IStoreListener
{
	public string selectid=string.Empty;
	public string[] itemlist={"gem_pack","infinity_gem","adslook"};
	private static IStoreController m_StoreController;
	private static IExtensionProvider m_StoreExtensionProvider;
	public Text reportText;
	public bool adsCanshow=false;
	public bool connection=false;
	/// <summary>
	/// Static, so the countdown is shared by all instances and survives scene loads.
	/// </summary>
	public static float delayads=0f;
	public Text showdelay;
	public bool checkadsrecv=false;
	public float connectcount=3f;
	/// <summary>
	/// Static, and GetFreeGemDlg.Update polls ads and grants rewards only while this is true.
	/// </summary>
	public static bool freemode=true;
	public static string backScene=string.Empty;
	/// <summary>
	/// The callback runs before the connection field is updated, so the callback must not read that
	/// field.
	/// </summary>
	private IEnumerator checkInternetConnection(Action<bool> action){
		WWW www = new WWW("http://google.com");
		Debug.Log ("connect to Google");
		yield return www;
		if (www.error != null) {
			action (false);
			this.connection=false;
			Debug.Log ("connection false");
		} else {
			action (true);
			this.connection=true;
			Debug.Log ("connection true");
		}
	}
	void Update(){
		delayads-=Time.deltaTime;
		// The label shows whole seconds, so 2.7 seconds left reads "Wait(2)". Once below zero, the
		// value is clamped to 0 and the label reads WATCH ADS.
		showdelay.text="Wait("+Math.Floor(delayads)+")";
		if(delayads<0f){
			delayads=0f;
			showdelay.text="WATCH ADS";
		}
		// Once this key exists, both paid gem buttons are collapsed (y scale 0) on every frame.
		if(PlayerPrefs.HasKey("GlobalSave.limitgem")){
			GameObject.Find("B Gem Pack").transform.localScale = new Vector3(1f, 0, 1f);
			GameObject.Find("B Infinity Gem").transform.localScale = new Vector3(1f, 0, 1f);
		}
		// The Get It button is visible only while an item is selected.
		if(selectid==string.Empty){
			GameObject.Find("Shop_B Get It").transform.localScale = new Vector3(1f, 0, 1f);
		}else{
			GameObject.Find("Shop_B Get It").transform.localScale = new Vector3(1f, 1f, 1f);
		}
		// The balance is rounded to the nearest whole number for display, so 12.5 shows as 12
		// (banker's rounding).
		GameObject.Find("shop_moneytext").GetComponent<Text>().text = Mathf.RoundToInt(GemSystem.balance())+"";
	}

	public void back(){
		Application.LoadLevel (backScene);
	}
	public void selectItem(string id){
		Debug.Log (id);
		selectid=id;
		getit ();
	}
	/// <summary>
	/// "adslook" opens the free-gem dialog on its Get Gems panel, and any other non-empty id goes
	/// to the store. The selection is always cleared afterwards, so each selection is acted on
	/// once.
	/// </summary>
	public void getit(){
		GameObject.Find ("Text Description").GetComponent<Text> ().text = "Can I help you?";
		if (selectid == "adslook") {
			GameObject.Find ("Wait For Ads").transform.localScale = new Vector3(0f, 1.000621f, 1f);
			GameObject.Find("No Fill").transform.localScale = new Vector3(0f, 1.000621f, 1f);
			GameObject.Find("No Internet").transform.localScale = new Vector3(0f, 1.000621f, 1f);
			GameObject.Find("Get Gems").transform.localScale = new Vector3(0f, 1.000621f, 1f);
			Debug.Log("GetGamsD");
			GameObject.Find ("Get Gems").transform.localScale = new Vector3(1.000621f, 1.000621f, 1f);
			GameObject getfreegemdlg=GameObject.Find("Get Free Gems");
			// Position (0,0) brings the dialog on-screen, and getAdsgemTrainClose moves it back to
			// x=-2000.
			getfreegemdlg.GetComponent<RectTransform>().anchoredPosition= new Vector2(0f,0f);
		} else if (selectid!=string.Empty) {
			BuyProductID (selectid);
		}
		selectid = string.Empty;

	}
	private void TextDisplay(string text){
		Debug.Log (text);
		if (reportText !=null) {
			reportText.GetComponent<Text> ().text = reportText.GetComponent<Text> ().text + "\n . " + text;
		}
	}
	/// <summary>
	/// The store references are static, so initialization is skipped when the shop scene loads
	/// again.
	/// </summary>
	void Start()
	{
		// If we haven't set up the Unity Purchasing reference
		if (m_StoreController == null)
		{
			// Begin to configure our connection to Purchasing
			InitializePurchasing();
		}
	}

	public void InitializePurchasing() 
	{
		// If we have already connected to Purchasing ...
		if (IsInitialized())
		{
			// ... we are done here.
			TextDisplay ("IAP:Already Init");
			return;
		}
		TextDisplay ("IAP: Init..");
		// Create a builder, first passing in a suite of Unity provided stores.
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		// Add a product to sell / restore by way of its identifier, associating the general identifier
		// with its store-specific identifiers.
		builder.AddProduct ("gem_pack", ProductType.Consumable);
		// Only these two ids are registered. "adslook" never reaches the store because getit
		// handles it first.
		builder.AddProduct ("infinity_gem", ProductType.NonConsumable);

		// Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
		// and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
		UnityPurchasing.Initialize (this, builder);
	}


	/// <summary>
	/// Purchases and restores proceed only once OnInitialized has set both references.
	/// </summary>
	private bool IsInitialized()
	{
		// Only say we are initialized if both the Purchasing references are set.
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}


	public void BuyProductID(string productId)
	{
		// If Purchasing has been initialized ...
		if (IsInitialized())
		{
			// ... look up the Product reference with the general product identifier and the Purchasing 
			// system's products collection.
			Product product = m_StoreController.products.WithID (productId);

			// If the look up found a product for this device's store and that product is ready to be sold ... 
			if (product != null && product.availableToPurchase)
			{
				TextDisplay (string.Format ("Purchasing product asychronously: {0}", product.definition.id)); 
				// ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
				// asynchronously.
				m_StoreController.InitiatePurchase(product);
			}
			// Otherwise ...
			else
			{
				// ... report the product look-up failure situation  
				TextDisplay ("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
			}
		}
		// Otherwise ...
		else
		{
			// ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
			// retrying initiailization.
			TextDisplay("BuyProductID FAIL. Not initialized.");
		}
	}
		
	// Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
	// Apple currently requires explicit purchase restoration for IAP.
	public void RestorePurchases()
	{
		// If Purchasing has not yet been set up ...
		if (!IsInitialized())
		{
			// ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
			TextDisplay ("RestorePurchases FAIL. Not initialized.");
			return;
		}

		// If we are running on an Apple device ... 
		if (Application.platform == RuntimePlatform.IPhonePlayer || 
			Application.platform == RuntimePlatform.OSXPlayer)
		{
			// ... begin restoring purchases
			TextDisplay ("RestorePurchases started ...");

			// Fetch the Apple store-specific subsystem.
			var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
			// Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
			// the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
			apple.RestoreTransactions((result) => {
				// The first phase of restoration. If no more responses are received on ProcessPurchase then 
				// no purchases are available to be restored.
				TextDisplay("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
			});
		}
		// Otherwise ...
		else
		{
			// We are not running on an Apple device. No work is necessary to restore purchases.
			TextDisplay("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
		}
	}


	// --- IStoreListener

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		// Purchasing has succeeded initializing. Collect our Purchasing references.
		TextDisplay("OnInitialized: PASS");

		// Overall Purchasing system, configured with products for this application.
		m_StoreController = controller;
		// Store specific subsystem, for accessing device-specific store features.
		m_StoreExtensionProvider = extensions;
	}


	public void OnInitializeFailed(InitializationFailureReason error)
	{
		// Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
		TextDisplay("OnInitializeFailed InitializationFailureReason:" + error);
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) 
	{
		TextDisplay ("+"+args.purchasedProduct.definition.id);

		// The pocket is zeroed and deposited before the id is checked. An id matching neither
		// branch does only this.
		GemSystem.gemInPocket=0;
		GemSystem.deposit2();

		if (args.purchasedProduct.definition.id=="gem_pack") {
			// A gem_pack purchase grants 660 gems.
			GemSystem.gemInPocket=660;
			GemSystem.deposit2();
		}
		if (args.purchasedProduct.definition.id=="infinity_gem") {
			// An infinity_gem purchase grants 9999999 gems and then calls unlockgem.
			GemSystem.gemInPocket=9999999;
			GemSystem.deposit2();
			GemSystem.unlockgem();
		}
		// Return a flag indicating whether this product has completely been received, or if the application needs 
		// to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
		// saving purchased products to the cloud, and when that save is delayed. 


		Debug.Log (GemSystem.balance ());
		// Complete tells Unity Purchasing not to deliver this purchase again, so every grant above
		// must happen before this return.
		return PurchaseProcessingResult.Complete;
	}


	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		// A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
		// this reason with the user to guide their troubleshooting actions.
		TextDisplay(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
	}
}
