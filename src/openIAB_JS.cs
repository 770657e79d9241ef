/// <summary>
/// Runs an in-app shop through the OnePF OpenIAB library, keeping each configured ShopItem's title,
/// price and ownership in step with the store and with saved UserPreferences. Start registers the
/// store callbacks and filters the item list, and startService initialises the store. The billing
/// callback then starts queryInventory, and the inventory callback stores the result and starts
/// updateItems. Failure callbacks start updateItems without new inventory, so ownership then comes
/// from saved preferences alone. The updated flag gates repeated refreshes: bought clears it,
/// updateItems sets it, and shopReady waits on it.
/// </summary>
[System.Serializable]
public class openIAB_JS : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// When true, store calls are replaced by short waits and purchases are granted directly in
	/// buy.
	/// </summary>
	private bool fakeShop;
	public string public_key;
	public string iOS_IAPSharedSecret;
	public ShopItem[] shopItems;
	/// <summary>
	/// Count of shopItems after Start's filtering, and the loop bound in queryInventory and
	/// updateItems, so it must be recomputed whenever shopItems is replaced.
	/// </summary>
	private int itemsLength;
	/// <summary>
	/// Last inventory handed over by a successful query; while it is null, updateItems takes
	/// ownership from saved preferences.
	/// </summary>
	private OnePF.Inventory thisInventory;
	private bool billingSupported;
	[UnityEngine.HideInInspector]
	public bool updated;
	private SceneManager sceneManager;
	private UserPreferences userPreferences;
	private AnimationControl camAnim;
	private UnityEngine.GUIText logText;
	[System.NonSerialized]
	public static openIAB_JS I;
	public virtual void Awake()
	{
		// Set in Awake so other scripts can reach this instance from their own Start.
		I = this;
	}
	public virtual void Start()
	{
		fakeShop = false;
		sceneManager = SceneManager.I;
		camAnim = AnimationControl.I;
		userPreferences = UserPreferences.I;
		// Each handler is assigned with =, so any handler stored earlier in that event field is
		// replaced rather than added to.
		handleEvents();
		// If the unlimited button is enabled but the user lacks that item, it is removed from the
		// list; for example [a, unlimited_time_mode, b] becomes [a, b] and itemsLength becomes 2.
		if ((sceneManager.unlimitedButton && !userPreferences.hasItem("unlimited_time_mode")))
		{
			UnityScript.Lang.Array keptItems = new UnityScript.Lang.Array();
			int index = 0;
			ShopItem[] items = shopItems;
			for (int count = ((System.Array) (items)).Length; index < count; index++)
			{
				if (items[index].id_ != "unlimited_time_mode")
				{
					keptItems.Push(((object) (items[index])));
				}
			}
			
			shopItems = ((ShopItem[]) (keptItems.ToBuiltin(typeof(ShopItem))));
		}
		
		// Must follow the filtering, or the loops would run past the end of the shortened array.
		itemsLength = ((System.Array) (shopItems)).Length;
		logText = ((UnityEngine.GUIText) (((UnityEngine.Component) (this)).GetComponent<UnityEngine.GUIText>()));
		((UnityEngine.Behaviour) (logText)).enabled = false;
	}
	public virtual void trace(object mess)
	{
	}
	public virtual System.Collections.IEnumerator startService()
	{
		// Animations stay paused while the store works and resume when updateItems finishes or
		// shopReady sees the flag.
		camAnim.stopAll();
		if (!fakeShop)
		{
			OnePF.Options options = new OnePF.Options();
			options.storeKeys.Add(OnePF.OpenIAB_Android.STORE_GOOGLE, public_key);
			options.verifyMode = OnePF.OptionsVerifyMode.VERIFY_ONLY_KNOWN;
			// The result of init arrives through billingSupportedEvent or
			// billingNotSupportedEvent, which carry the flow on.
			OnePF.OpenIAB.init(options);
		}
		else
		{
			yield return new UnityEngine.WaitForSeconds(((float) (1)));
			StartCoroutine_Auto(queryInventory());
		}
		
	}
	public virtual System.Collections.IEnumerator queryInventory()
	{
		camAnim.stopAll();
		if (!updated)
		{
			if (!fakeShop)
			{
				string[] itemIDs = new string[itemsLength];
				for (int itemN = 0; itemN < itemsLength; itemN++)
				{
					itemIDs[itemN] = shopItems[itemN].id_;
				}
				
				// Results come back through the inventory success or failure callbacks, each of
				// which starts updateItems.
				OnePF.OpenIAB.queryInventory(itemIDs);
			}
			else
			{
				yield return new UnityEngine.WaitForSeconds(((float) (1)));
			}
			
		}
		
		StartCoroutine_Auto(updateItems());
	}
	/// <summary>
	/// Stores the inventory first so the coroutine it starts reads the fresh data.
	/// </summary>
	public virtual void updateItems(OnePF.Inventory inventory)
	{
		thisInventory = inventory;
		StartCoroutine_Auto(updateItems());
	}
	public virtual System.Collections.IEnumerator updateItems()
	{
		if (!updated)
		{
			camAnim.stopAll();
			int itemN = 0;
			while (itemN < itemsLength)
			{
				ShopItem item = shopItems[itemN];
				string itemID = item.id_;
				if (!fakeShop)
				{
					// A missing inventory yields no details and sends the item to the
					// saved-preferences branch.
					OnePF.SkuDetails itemDetails = thisInventory != null ? thisInventory.GetSkuDetails(itemID) : null;
					if ((!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(itemDetails, null)))
					{
						item.title_ = itemDetails.Title;
						item.price_ = itemDetails.Price;
						// Store ownership overrides the saved record: setItem when owned, delItem
						// when not.
						if (thisInventory.HasPurchase(itemID))
						{
							item.bought_ = true;
							userPreferences.setItem(itemID);
						}
						else
						{
							item.bought_ = false;
							userPreferences.delItem(itemID);
						}
						
					}
					else
					{
						// Without store details, title and price are left unchanged and ownership
						// comes from saved preferences.
						if (userPreferences.hasItem(itemID))
						{
							item.bought_ = true;
						}
						else
						{
							item.bought_ = false;
						}
						
					}
					
				}
				else
				{
					if (userPreferences.hasItem(itemID))
					{
						item.bought_ = true;
					}
					else
					{
						item.bought_ = false;
					}
					
					yield return new UnityEngine.WaitForSeconds(0.1f);
				}
				
				itemN++;
			}
			
			// After every item is handled, level info is rebuilt from preferences and saved before
			// the flag is set.
			userPreferences.updateLevelsInfo();
			userPreferences.savePrefs();
			updated = true;
			camAnim.playAll();
		}
		
	}
	public virtual System.Collections.IEnumerator shopReady()
	{
		// Checks once per frame until a refresh has completed.
		while (!updated)
		{
			yield return null;
		}
		
		camAnim.playAll();
	}
	public virtual void buy(string itemID)
	{
		camAnim.stopAll();
		if ((!fakeShop))
		{
			// Sends an empty developer payload; the outcome arrives through purchaseSucceededEvent
			// or purchaseFailedEvent.
			OnePF.OpenIAB.purchaseProduct(itemID, string.Empty);
		}
		else
		{
			bought(itemID);
		}
		
	}
	public virtual void bought(string itemID)
	{
		// Cleared so that the following updateItems pass is not skipped.
		updated = false;
		// For an unknown id this sets the flag on a throwaway item, but the id is still recorded
		// in preferences.
		itemByID(itemID).bought_ = true;
		userPreferences.setItem(itemID);
		StartCoroutine_Auto(updateItems());
	}
	public virtual void stopService()
	{
		OnePF.OpenIAB.unbindService();
		trace("SHOP EXIT");
	}
	public virtual ShopItem itemByID(string itemID)
	{
		int index = 0;
		ShopItem[] items = shopItems;
		for (int count = ((System.Array) (items)).Length; index < count; index++)
		{
			if (items[index].id_ == itemID)
			{
				return items[index];
			}
		}
		
		// The new item is not added to shopItems, so changes to it are lost.
		return new ShopItem();
	}
	public virtual void handleEvents()
	{
		OpenIABEventManager.billingSupportedEvent = new System.Action(billingSupportedEvent);
		OpenIABEventManager.billingNotSupportedEvent = new System.Action<string>(billingNotSupportedEvent);
		OpenIABEventManager.queryInventorySucceededEvent = new System.Action<OnePF.Inventory>(queryInventorySucceededEvent);
		OpenIABEventManager.queryInventoryFailedEvent = new System.Action<string>(queryInventoryFailedEvent);
		OpenIABEventManager.purchaseSucceededEvent = new System.Action<OnePF.Purchase>(purchaseSucceededEvent);
		OpenIABEventManager.purchaseFailedEvent = new System.Action<string>(purchaseFailedEvent);
		OpenIABEventManager.consumePurchaseSucceededEvent = new System.Action<OnePF.Purchase>(consumePurchaseSucceededEvent);
		OpenIABEventManager.consumePurchaseFailedEvent = new System.Action<string>(consumePurchaseFailedEvent);
		OpenIABEventManager.transactionRestoredEvent = new System.Action<string>(transactionRestoredEvent);
		OpenIABEventManager.restoreSucceededEvent = new System.Action<string>(restoreSucceededEvent);
		OpenIABEventManager.restoreFailedEvent = new System.Action<string>(restoreFailedEvent);
	}
	public virtual void billingSupportedEvent()
	{
		trace("billing is on");
		StartCoroutine_Auto(queryInventory());
	}
	public virtual void billingNotSupportedEvent(string err)
	{
		trace(Boo.Lang.Runtime.RuntimeServices.op_Addition("BILLING NOT SUPPORTED! because ", err));
		// With billing unavailable, the refresh relies on saved preferences alone.
		StartCoroutine_Auto(updateItems());
	}
	public virtual void queryInventorySucceededEvent(OnePF.Inventory inventory)
	{
		trace("inventory queried");
		updateItems(inventory);
	}
	public virtual void queryInventoryFailedEvent(string err)
	{
		trace(Boo.Lang.Runtime.RuntimeServices.op_Addition("INVENTORY FAILED! because ", err));
		StartCoroutine_Auto(updateItems());
	}
	public virtual void purchaseSucceededEvent(OnePF.Purchase purchase)
	{
		trace("PURCHASE SUCCEEDED!");
		// The purchased Sku goes through the same path as a simulated purchase.
		bought(purchase.Sku);
	}
	public virtual void purchaseFailedEvent(string err)
	{
		trace(Boo.Lang.Runtime.RuntimeServices.op_Addition("PURCHASE FAILED! because ", err));
	}
	public virtual void consumePurchaseSucceededEvent(OnePF.Purchase purchase)
	{
		trace("CONSUMING SUCCEEDED!");
	}
	public virtual void consumePurchaseFailedEvent(string err)
	{
		trace(Boo.Lang.Runtime.RuntimeServices.op_Addition("CONSUMING FAILED! because ", err));
	}
	public virtual void transactionRestoredEvent(string sku)
	{
		trace(Boo.Lang.Runtime.RuntimeServices.op_Addition("RESTORED!  ", sku));
	}
	public virtual void restoreSucceededEvent(string mess)
	{
		trace(Boo.Lang.Runtime.RuntimeServices.op_Addition("RESTORE SUCCEEDED! ", mess));
	}
	public virtual void restoreFailedEvent(string err)
	{
		trace(Boo.Lang.Runtime.RuntimeServices.op_Addition("RESTORE FAILED! because ", err));
	}
	public virtual void Main()
	{
	}
}
