using UnityEngine;
using System;
using UnityEngine.Purchasing;

/// <summary>
/// Unity IAP listener for seven non-consumable levels. A purchase is recorded as a PlayerPrefs
/// "playerOwns_*" value of 1, and the matching buy button is then hidden.
/// </summary>
public class Purchaser : MonoBehaviour, IStoreListener
{
	public GameObject TorontoIsland_buy;
	public GameObject RockyMountain_buy;
	public GameObject LaGuardia_buy;
	public GameObject Vancouver_buy;
	public GameObject Castlegar_buy;
	public GameObject LosAngeles_buy;
	public GameObject Boston_buy;
	public GameObject RestorePurchasesButton;

	public GameObject pleaseWaitText;

	/// <summary>
	/// Generic product IDs. ProcessPurchase compares definition.id to these with ordinal matching,
	/// so each must equal the first argument given to AddProduct.
	/// </summary>
	private static string toronto_island = "toronto_island";
	private static string rocky_mountain = "rocky_mountain";
	private static string laguardia = "laguardia";
	private static string vancouver = "vancouver";
	private static string castlegar = "castlegar";
	private static string los_angeles = "los_angeles";
	private static string boston = "boston";

	private static string iOS_toronto_island = "com.evsarex.ios_airportmadness3d_toronto_island_b";
	private static string iOS_rocky_mountain = "com.evsarex.ios_airportmadness3d_rocky_mountain_b";
	private static string iOS_laguardia = "com.evsarex.ios_airportmadness3d_laguardia_b";
	private static string iOS_vancouver = "com.evsarex.ios_airportmadness3d_vancouver_b";
	private static string iOS_castlegar = "com.evsarex.ios_airportmadness3d_castlegar_b";
	private static string iOS_los_angeles = "com.evsarex.ios_airportmadness3d_los_angeles_b";
	private static string iOS_boston = "com.evsarex.ios_airportmadness3d_boston_b";

	/// <summary>
	/// Registered as the AppleAppStore IDs in InitializePurchasing.
	/// </summary>
	private static string mac_toronto_island = "com.evsarex.ios_airportmadness3d_toronto_island_b";
	private static string mac_rocky_mountain = "com.evsarex.ios_airportmadness3d_rocky_mountain_b";
	private static string mac_laguardia = "com.evsarex.ios_airportmadness3d_laguardia_b";
	private static string mac_vancouver = "com.evsarex.ios_airportmadness3d_vancouver_b";
	private static string mac_castlegar = "com.evsarex.ios_airportmadness3d_castlegar_b";
	private static string mac_los_angeles = "com.evsarex.ios_airportmadness3d_los_angeles_b";
	private static string mac_boston = "com.evsarex.ios_airportmadness3d_boston_b";

	/// <summary>
	/// Registered as the GooglePlay IDs in InitializePurchasing.
	/// </summary>
	private static string android_toronto_island = "com.evsarex.android_airportmadness3d_toronto_island";
	private static string android_rocky_mountain = "com.evsarex.android_airportmadness3d_rocky_mountain";
	private static string android_laguardia = "com.evsarex.android_airportmadness3d_laguardia";
	private static string android_vancouver = "com.evsarex.android_airportmadness3d_vancouver";
	private static string android_castlegar = "com.evsarex.android_airportmadness3d_castlegar";
	private static string android_los_angeles = "com.evsarex.android_airportmadness3d_los_angeles";
	private static string android_boston = "com.evsarex.android_airportmadness3d_boston";

	/// <summary>
	/// Static, so every Purchaser instance shares them; once OnInitialized has set them, later
	/// Start calls skip initialization.
	/// </summary>
	private static IStoreController m_StoreController;                        // The Unity Purchasing system.
	private static IExtensionProvider m_StoreExtensionProvider;               // The store-specific Purchasing subsystems.

	/// <summary>
	/// Hides the buy button of each owned level and always hides pleaseWaitText. A null field is
	/// skipped, so a scene may leave any of these unassigned.
	/// </summary>
	void checkForUnlockedLevels ()
	{
		UnityEngine.Debug.Log ("check on android");
		// GetInt returns 0 for a missing key, so a level never bought counts as not owned.
		if (PlayerPrefs.GetInt ("playerOwns_TorontoIsland") == 1 && TorontoIsland_buy != null) {
			TorontoIsland_buy.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("playerOwns_RockyMountain") == 1 && RockyMountain_buy != null) {
			RockyMountain_buy.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("playerOwns_LaGuardia") == 1 && LaGuardia_buy != null) {
			LaGuardia_buy.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("playerOwns_Vancouver") == 1 && Vancouver_buy != null) {
			Vancouver_buy.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("playerOwns_Castlegar") == 1 && Castlegar_buy != null) {
			Castlegar_buy.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("playerOwns_LosAngeles") == 1 && LosAngeles_buy != null) {
			LosAngeles_buy.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("playerOwns_Boston") == 1 && Boston_buy != null) {
			Boston_buy.SetActive (false);
		}
		if (pleaseWaitText != null) {
			UnityEngine.Debug.Log ("pleaseWaitText.SetActive(false)");
			pleaseWaitText.SetActive (false);
		}
	}

	void Start ()
	{
		pleaseWaitText.SetActive (false);
		checkForUnlockedLevels ();
		// The restore button is hidden only when all seven flags are 1, and it must be assigned in
		// that case.
		if (PlayerPrefs.GetInt ("playerOwns_TorontoIsland") == 1 && PlayerPrefs.GetInt ("playerOwns_RockyMountain") == 1 && PlayerPrefs.GetInt ("playerOwns_LaGuardia") == 1
		    && PlayerPrefs.GetInt ("playerOwns_Vancouver") == 1 && PlayerPrefs.GetInt ("playerOwns_Castlegar") == 1 && PlayerPrefs.GetInt ("playerOwns_LosAngeles") == 1
		    && PlayerPrefs.GetInt ("playerOwns_Boston") == 1) {
			RestorePurchasesButton.SetActive (false);
		}
		// If we haven't set up the Unity Purchasing reference
		if (m_StoreController == null) {
			// Begin to configure our connection to Purchasing
			InitializePurchasing ();
		}
	}

	/// <summary>
	/// Initialization is asynchronous: until OnInitialized runs, IsInitialized is false and buy and
	/// restore requests only log.
	/// </summary>
	public void InitializePurchasing ()
	{
		//If we have already connected to Purchasing. ...
		if (IsInitialized ()) {
			// ... we are done here.
			return;
		}

		// Create a builder, first passing in a suite of Unity provided stores.
		var builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());

		// Add the non-consumable products by way of their identifiers.
		builder.AddProduct (toronto_island, ProductType.NonConsumable, new IDs () {
			{ mac_toronto_island, AppleAppStore.Name },
			{ android_toronto_island, GooglePlay.Name },
		});
		builder.AddProduct (rocky_mountain, ProductType.NonConsumable, new IDs () {
			{ mac_rocky_mountain, AppleAppStore.Name },
			{ android_rocky_mountain, GooglePlay.Name },
		});
		builder.AddProduct (laguardia, ProductType.NonConsumable, new IDs () {
			{ mac_laguardia, AppleAppStore.Name },
			{ android_laguardia, GooglePlay.Name },
		});
		builder.AddProduct (vancouver, ProductType.NonConsumable, new IDs () {
			{ mac_vancouver, AppleAppStore.Name },
			{ android_vancouver, GooglePlay.Name },
		});
		builder.AddProduct (castlegar, ProductType.NonConsumable, new IDs () {
			{ mac_castlegar, AppleAppStore.Name },
			{ android_castlegar, GooglePlay.Name },
		});
		builder.AddProduct (los_angeles, ProductType.NonConsumable, new IDs () {
			{ mac_los_angeles, AppleAppStore.Name },
			{ android_los_angeles, GooglePlay.Name },
		});
		builder.AddProduct (boston, ProductType.NonConsumable, new IDs () {
			{ mac_boston, AppleAppStore.Name },
			{ android_boston, GooglePlay.Name },
		});
		// Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
		// and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
		UnityPurchasing.Initialize (this, builder);
	}

	/// <summary>
	/// OnInitialized sets both references together, so this is true only after a successful
	/// initialization.
	/// </summary>
	private bool IsInitialized ()
	{
		// Only say we are initialized if both the Purchasing references are set.
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}

	// Here are the public hooks we offer up for Unity's UI layer to offer to the user. We 
	// return each of the purchase methods as a function of which item the player wants to
	// buy. One method per item.
	public void Buy_toronto_island ()
	{
		// The Buy_ methods are UI hooks and pass the generic ID, not a store-specific one.
		BuyProductID (toronto_island);
	}


	public void Buy_rocky_mountain ()
	{
		//Buy the non-consumable product using its general identifier. Expect ProcessPurchase calls.
		BuyProductID (rocky_mountain);
	}

	public void Buy_laguardia ()
	{
		BuyProductID (laguardia);
	}

	public void Buy_vancouver ()
	{
		BuyProductID (vancouver);
	}

	public void Buy_castlegar ()
	{
		BuyProductID (castlegar);
	}

	public void Buy_boston ()
	{
		BuyProductID (boston);
	}

	public void Buy_los_angeles ()
	{
		BuyProductID (los_angeles);
	}

	void BuyProductID (string productId)
	{
		// Kept in its own try so a failure showing the wait text does not stop the purchase
		// attempt below.
		try {
			if (pleaseWaitText != null) {
				UnityEngine.Debug.Log ("pleaseWaitText.SetActive(true)");
				pleaseWaitText.SetActive (true);
			}			
		} catch (Exception) {
		}
		// If the stores throw an unexpected exception, use try..catch to protect my logic here.
		try {
			// If Purchasing has been initialized ...
			if (IsInitialized ()) {
				// ... look up the Product reference with the general product identifier and the Purchasing 
				// system's products collection.
				Product product = m_StoreController.products.WithID (productId);

				// If the look up found a product for this device's store and that product is ready to be sold ... 
				if (product != null && product.availableToPurchase) {
					// WithID returns null when the ID was not configured; availableToPurchase is
					// false when the current store cannot sell it.
					UnityEngine.Debug.Log (string.Format ("Purchasing product asychronously: '{0}'", product.definition.id));
					// ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
					m_StoreController.InitiatePurchase (product);
				} else {
					UnityEngine.Debug.Log ("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
				}
			}
			// Otherwise ...
			else {
				// ... report the fact Purchasing has not succeeded initializing yet.
				UnityEngine.Debug.Log ("BuyProductID FAIL. Not initialized.");
			}
		} catch (Exception e) {
			// ... log the exception.
			UnityEngine.Debug.Log ("BuyProductID: FAIL. Exception during purchase. " + e);
		}

	}
		
	// Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
	// Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
	public void RestorePurchases ()
	{
		// If Purchasing has not yet been set up ...
		if (!IsInitialized ()) {
			// ... report the situation and stop restoring.
			UnityEngine.Debug.Log ("RestorePurchases FAIL. Not initialized.");
			return;
		}

		// If we are running on an Apple device ... 
		if (Application.platform == RuntimePlatform.IPhonePlayer || 
			Application.platform == RuntimePlatform.OSXPlayer) {
			// Restored items arrive through ProcessPurchase, which sets the flags again; the
			// callback only reports how the restore request ended.
			UnityEngine.Debug.Log ("RestorePurchases started ...");
			// Fetch the Apple store-specific subsystem.
			var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions> ();

			// Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
			// the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
			apple.RestoreTransactions ((result) => {
				// The first phase of restoration. If no more responses are received on ProcessPurchase then 
				// no purchases are available to be restored.
				UnityEngine.Debug.Log ("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
			});
		
		}
		// Otherwise ...
		else {
			// We are not running on an Apple device. No work is necessary to restore purchases.
			UnityEngine.Debug.Log ("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
		}
		if (pleaseWaitText != null) {
			pleaseWaitText.SetActive (true);
		}
	}


	//  
	// --- IStoreListener
	//

	public void OnInitialized (IStoreController controller, IExtensionProvider extensions)
	{
		// Purchasing has succeeded initializing. Collect our Purchasing references.
		UnityEngine.Debug.Log ("OnInitialized: PASS");
		// Overall Purchasing system, configured with products for this application.
		m_StoreController = controller;
		// Store specific subsystem, for accessing device-specific store features.
		m_StoreExtensionProvider = extensions;
	}


	/// <summary>
	/// Only logged: the store references stay null, so buy and restore keep reporting "Not
	/// initialized" until a later InitializePurchasing succeeds.
	/// </summary>
	public void OnInitializeFailed (InitializationFailureReason error)
	{
		// Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
		UnityEngine.Debug.Log ("OnInitializeFailed InitializationFailureReason:" + error);
	}


	/// <summary>
	/// Matches on the generic definition.id. Complete is returned for every product, including
	/// unrecognized ones, so the store does not deliver them again.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs args)
	{
		// A non-consumable product has been purchased by this user.
		if (String.Equals (args.purchasedProduct.definition.id, toronto_island, StringComparison.Ordinal)) {
			// These PlayerPrefs keys must match the ones read in checkForUnlockedLevels and Start.
			PlayerPrefs.SetInt ("playerOwns_TorontoIsland", 1);
			TorontoIsland_buy.SetActive (false);
			UnityEngine.Debug.Log (string.Format ("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
		}
		// Or ... a non-consumable product has been purchased by this user.
		else if (String.Equals (args.purchasedProduct.definition.id, rocky_mountain, StringComparison.Ordinal)) {
			PlayerPrefs.SetInt ("playerOwns_RockyMountain", 1);
			RockyMountain_buy.SetActive (false);
			UnityEngine.Debug.Log (string.Format ("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
		} else if (String.Equals (args.purchasedProduct.definition.id, laguardia, StringComparison.Ordinal)) {
			PlayerPrefs.SetInt ("playerOwns_LaGuardia", 1);
			LaGuardia_buy.SetActive (false);
			UnityEngine.Debug.Log (string.Format ("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
		} else if (String.Equals (args.purchasedProduct.definition.id, vancouver, StringComparison.Ordinal)) {
			PlayerPrefs.SetInt ("playerOwns_Vancouver", 1);
			Vancouver_buy.SetActive (false);
			UnityEngine.Debug.Log (string.Format ("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
		} else if (String.Equals (args.purchasedProduct.definition.id, castlegar, StringComparison.Ordinal)) {
			PlayerPrefs.SetInt ("playerOwns_Castlegar", 1);
			Castlegar_buy.SetActive (false);
			UnityEngine.Debug.Log (string.Format ("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
		} else if (String.Equals (args.purchasedProduct.definition.id, boston, StringComparison.Ordinal)) {
			PlayerPrefs.SetInt ("playerOwns_Boston", 1);
			Boston_buy.SetActive (false);
			UnityEngine.Debug.Log (string.Format ("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
		} else if (String.Equals (args.purchasedProduct.definition.id, los_angeles, StringComparison.Ordinal)) {
			PlayerPrefs.SetInt ("playerOwns_LosAngeles", 1);
			LosAngeles_buy.SetActive (false);
			UnityEngine.Debug.Log (string.Format ("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
		} 
		// Or ... an unknown product has been purchased by this user.
		else {
			UnityEngine.Debug.Log (string.Format ("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
		}
		// Return a flag indicating whether this product has completely been received, or if the application needs 
		// to be reminded of this purchase at next app launch.
		checkForUnlockedLevels ();
		// Ownership lives only in PlayerPrefs after this, so lost prefs can be rebuilt only by a
		// restore or a new delivery from the store.
		return PurchaseProcessingResult.Complete;
	}


	public void OnPurchaseFailed (Product product, PurchaseFailureReason failureReason)
	{
		// A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
		// this reason with the user to guide their troubleshooting actions.
		UnityEngine.Debug.Log (string.Format ("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));

	}
}
