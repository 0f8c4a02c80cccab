/*
 * Connects Google Play billing callbacks to the game's ad-removal state. Handlers are subscribed
 * in OnEnable and removed in OnDisable, so they run only while this component is enabled and are
 * not attached twice. When billing is available it queries inventory for the no-ads product. A
 * found or newly bought no-ads purchase sets the "ads" PlayerPrefs value to 1 and hides the
 * banner.
 */
using UnityEngine;
using Prime31;
using System.Collections.Generic;

namespace Prime31 {
public class GoogleIABEventListener : MonoBehaviour {
	//events are handled here
	void OnEnable() {
		// listen for all events
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}
	
	
	void OnDisable() {
		// remove all handlers
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}
	
	
	/// <summary>
	/// The reply arrives through queryInventorySucceededEvent or queryInventoryFailedEvent.
	/// </summary>
	void billingSupportedEvent() {
		var productIdentifiers = new [] { "com.telbetor.adventurecube.noads"};
		GoogleIAB.queryInventory( productIdentifiers );
	}
	
	
	/// <summary>
	/// Left empty: without billing, no inventory query is made and the ads flag stays as stored.
	/// </summary>
	void billingNotSupportedEvent( string error ) {
	}
	
	
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus ) {
		// SKU details are handed to AdsManager whether or not ads are already removed.
		AdsManager.skus = skus;
		// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install is treated as still
		// showing ads.
		if (PlayerPrefs.GetInt ("ads") <= 0) {
			foreach (GooglePurchase purchase in purchases) {
				if (purchase.productId == "com.telbetor.adventurecube.noads") {
					PlayerPrefs.SetInt("ads", 1);
					PlayerPrefs.Save ();
					Heyzap.HZBannerAd.Hide ();			//hide banner if ad removal bought
				}
				break;
			}
		}
	}
	
	
	void queryInventoryFailedEvent( string error ) {
	}
	
	
	void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature ) {
	}
	
	
	/// <summary>
	/// Only the no-ads product is acted on; any other id logs nothing and changes no state.
	/// </summary>
	void purchaseSucceededEvent( GooglePurchase purchase ) {
		Dictionary<string,string> parameters = new Dictionary<string, string>();
		if (purchase.productId == "com.telbetor.adventurecube.noads") {
			PlayerPrefs.SetInt("ads", 1);
			PlayerPrefs.Save ();
			Heyzap.HZBannerAd.Hide ();					//hide banner if ad removal bought
			parameters.Add("In-app","No ads");
			FlurryAnalytics.logEvent("In-app successful", parameters, false);
		}
	}
	
	
	void purchaseFailedEvent( string error, int response ) {
	}

	
	void consumePurchaseSucceededEvent( GooglePurchase purchase ) {
	}
	
	
	void consumePurchaseFailedEvent( string error ) {
	}

}
}
