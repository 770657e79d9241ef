// Stand-in for the OpenIAB billing plug-in (OnePF, OpenIABEventManager): a store that answers unpaid.
using System;
using System.Collections.Generic;

namespace OnePF
{
	public enum OptionsVerifyMode
	{
		VERIFY_ONLY_KNOWN
	}

	public class Options
	{
		public Dictionary<string, string> storeKeys = new Dictionary<string, string>();
		public OptionsVerifyMode verifyMode;
	}

	public static class OpenIAB_Android
	{
		public const string STORE_GOOGLE = "com.google.play";
	}

	public class SkuDetails
	{
		public string Title;
		public string Price;
	}

	public class Purchase
	{
		public string Sku;
	}

	/// <summary>Holds no store data and no purchases.</summary>
	public class Inventory
	{
		public SkuDetails GetSkuDetails(string sku) => null;
		public bool HasPurchase(string sku) => false;
	}

	/// <summary>Billing is supported, the inventory is empty and every purchase fails.</summary>
	public static class OpenIAB
	{
		/// <summary>
		/// This stub raises billingSupportedEvent at once, inside init. The plug-in instead reports
		/// it later, from its store service.
		/// </summary>
		public static void init(Options options) => OpenIABEventManager.billingSupportedEvent?.Invoke();

		public static void queryInventory(string[] skus) => OpenIABEventManager.queryInventorySucceededEvent?.Invoke(new Inventory());

		/// <summary>
		/// The purchase fails at once, inside the call, and no store dialog opens.
		/// </summary>
		public static void purchaseProduct(string sku, string developerPayload) =>
			OpenIABEventManager.purchaseFailedEvent?.Invoke("the stand-in store takes no payment");

		public static void unbindService()
		{
		}
	}
}

public static class OpenIABEventManager
{
	public static Action billingSupportedEvent;
	public static Action<string> billingNotSupportedEvent;
	public static Action<OnePF.Inventory> queryInventorySucceededEvent;
	public static Action<string> queryInventoryFailedEvent;
	public static Action<OnePF.Purchase> purchaseSucceededEvent;
	public static Action<string> purchaseFailedEvent;
	public static Action<OnePF.Purchase> consumePurchaseSucceededEvent;
	public static Action<string> consumePurchaseFailedEvent;
	public static Action<string> transactionRestoredEvent;
	public static Action<string> restoreSucceededEvent;
	public static Action<string> restoreFailedEvent;
}
