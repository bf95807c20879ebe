// Stand-in for Prime31 Google In-App Billing (GoogleIAB, GoogleIABManager, GooglePurchase, GoogleSkuInfo): answers unpaid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public class GooglePurchase
	{
		public string productId;
	}

	public class GoogleSkuInfo
	{
		public string productId;

		public override string ToString() { return productId; }
	}

	public static class GoogleIAB
	{
		public static void init(string publicKey) { Engine.Record("GoogleIAB: init"); }

		// Nothing has been bought: the inventory comes back with no purchases and no products.
		public static void queryInventory(string[] skus)
		{
			Engine.Record("GoogleIAB: queryInventory " + skus.Length + " skus");
			GoogleIABManager.InventoryQueried(new List<GooglePurchase>(), new List<GoogleSkuInfo>());
		}

		public static void consumeProduct(string productId) { Engine.Record("GoogleIAB: consumeProduct " + productId); }
	}

	public static class GoogleIABManager
	{
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;

		static GoogleIABManager() { Engine.Resetting += () => { purchaseSucceededEvent = null; purchaseFailedEvent = null; queryInventorySucceededEvent = null; }; }

		internal static void InventoryQueried(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
		{
			if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(purchases, skus);
		}

		// For tests only: the one way a purchase is ever reported. Nothing in the game or host calls it.
		public static void ReportPurchaseForTest(string productId)
		{
			Engine.Record("GoogleIAB: purchase succeeded " + productId);
			if (purchaseSucceededEvent != null) purchaseSucceededEvent(new GooglePurchase { productId = productId });
		}
	}
}
