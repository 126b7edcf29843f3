// Stand-in for the Google Play billing plug-in (GoogleIAB, GoogleIABManager, GooglePurchase, GoogleSkuInfo).
// It answers on the next frame and always unpaid: only a test's own call to MarkPaidForTest marks a product paid.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GooglePurchase
{
	public string packageName;
	public string productId;
}

public class GoogleSkuInfo { }

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;

	internal static void BillingSupported() { if (billingSupportedEvent != null) billingSupportedEvent(); }
	internal static void InventorySucceeded(List<GooglePurchase> purchases) { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(purchases, new List<GoogleSkuInfo>()); }
	internal static void PurchaseSucceeded(GooglePurchase purchase) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase); }
	internal static void PurchaseFailed(string error) { if (purchaseFailedEvent != null) purchaseFailedEvent(error); }

	internal static void Clear()
	{
		billingSupportedEvent = null;
		queryInventorySucceededEvent = null;
		queryInventoryFailedEvent = null;
		purchaseSucceededEvent = null;
		purchaseFailedEvent = null;
	}
}

public static class GoogleIAB
{
	static readonly HashSet<string> paid = new HashSet<string>();

	// for tests only: the store has taken the player's money for this product
	public static void MarkPaidForTest(string sku) { paid.Add(sku); }

	internal static void Clear()
	{
		paid.Clear();
		GoogleIABManager.Clear();
	}

	public static void init(string publicKey) { Player.Later(GoogleIABManager.BillingSupported); }

	// the paid purchases among the skus; no sku details
	public static void queryInventory(string[] skus)
	{
		List<GooglePurchase> purchases = skus.Where(paid.Contains).Select(s => new GooglePurchase { packageName = "com.example.bikegame", productId = s }).ToList();
		Player.Later(() => GoogleIABManager.InventorySucceeded(purchases));
	}

	public static void purchaseProduct(string sku)
	{
		if (paid.Contains(sku))
			Player.Later(() => GoogleIABManager.PurchaseSucceeded(new GooglePurchase { packageName = "com.example.bikegame", productId = sku }));
		else
			Player.Later(() => GoogleIABManager.PurchaseFailed("not paid"));
	}
}
