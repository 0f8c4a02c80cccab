// Stand-ins for the billing (Prime31 Google IAB), analytics (Prime31 Flurry) and ad (Heyzap) plug-ins.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prime31 {
	public class GooglePurchase {
		public string productId;
	}

	public class GoogleSkuInfo {
		public string productId;
	}

	public class GoogleIABManager {
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;
		public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;

		internal static void billingSupported() { billingSupportedEvent?.Invoke(); }
		internal static void inventory(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) { queryInventorySucceededEvent?.Invoke(purchases, skus); }

		internal static void purchase(string sku, bool paid) {
			if (paid) purchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
			else purchaseFailedEvent?.Invoke("Not paid", 1);
		}
	}

	//the store answers unpaid: only a test's own call puts a sku in paid
	public static class GoogleIAB {
		public static readonly HashSet<string> paid = new HashSet<string>(), owned = new HashSet<string>();

		/// <summary>
		/// Ignores the key and reports billing supported at once; the Prime31 plug-in first
		/// connects to Google Play billing.
		/// </summary>
		public static void init(string publicKey) { GoogleIABManager.billingSupported(); }

		public static void queryInventory(string[] skus) {
			GoogleIABManager.inventory(skus.Where(owned.Contains).Select(sku => new GooglePurchase { productId = sku }).ToList(),
				skus.Select(sku => new GoogleSkuInfo { productId = sku }).ToList());
		}

		public static void purchaseProduct(string sku) {
			if (paid.Contains(sku)) owned.Add(sku);
			GoogleIABManager.purchase(sku, paid.Contains(sku));
		}
	}

	public static class FlurryAnalytics {
		public static readonly List<string> logged = new List<string>();
		/// <summary>
		/// Only records the event and ignores isTimed, whereas Flurry's plug-in sends it on.
		/// </summary>
		public static void logEvent(string eventName, Dictionary<string, string> parameters, bool isTimed) {
			logged.Add(eventName + " " + string.Join(", ", parameters));
		}
	}
}

namespace Heyzap {
	public static class HZBannerAd {
		public static bool hidden;
		public static void Hide() { hidden = true; }
	}
}
