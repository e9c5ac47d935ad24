/*
 * Wraps OpenIAB billing for the Google store. Start maps the Android SKUs and initializes the
 * library with the license key, and the results come back through handlers attached in OnEnable.
 * PurchaseProduct stores a callback. A successful purchase reports success to it and then consumes
 * the item, so the same SKU can be bought again, and a failed purchase reports failure. Query and
 * consume results are only logged.
 */
using System;
using System.Collections.Generic;
using OnePF;
using UnityEngine;

/// <summary>
/// Result handed to the purchase callback. success is true only when the purchase succeeded.
/// </summary>
public class PurchaseCallBack
{
    public bool success;

}
public class InAppManager : Singleton<InAppManager>
{
	bool _isInitialized = false;
    /// <summary>
    /// Holds the most recent non-null callback and is never cleared, so it also hears the results
    /// of later purchases made without a callback.
    /// </summary>
    Action<PurchaseCallBack> inAppCallback = null;

    /// <summary>
    /// Passed as the Google store key in the init options.
    /// </summary>
    public string lincenseKey;

    /// <summary>
    /// Each entry is mapped to the same SKU name in the Google store during Start.
    /// </summary>
    public List<string> skuListAndroid;
    public List<string> skuListIOS;
    public List<string> skuListWP;

    /// <summary>
    /// Every handler attached here is removed in OnDisable. Without that pairing, each re-enable
    /// would attach the handlers again and they would fire more than once.
    /// </summary>
    void OnEnable()
    {
        // Listen to all events
        OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
        OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
        OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
        OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
        OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
    }

    void OnDisable()
    {
        // Remove all event handlers
        OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
        OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
        OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }

    void Start()
    {
        // The mapping runs before init, so the SKUs are set up when the store is initialized.
        foreach (string sku in this.skuListAndroid)
        {
            OpenIAB.mapSku(sku, OpenIAB_Android.STORE_GOOGLE, sku);
        }
        // Restricts billing to the Google store only, verifies every purchase with the license
        // key, and picks the store by installer first, then best fit.
        var options = new Options()
        {
            verifyMode = OptionsVerifyMode.VERIFY_EVERYTHING,
            prefferedStoreNames = new[] { OpenIAB_Android.STORE_GOOGLE },
            availableStoreNames = new[] { OpenIAB_Android.STORE_GOOGLE },
            storeKeys = new Dictionary<string, string> { { OpenIAB_Android.STORE_GOOGLE, lincenseKey } },
            storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT
        };

        // Whether billing works is reported later through billingSupportedEvent or
        // billingNotSupportedEvent.
        OpenIAB.init(options);
    }

    public void QueryInventory(string[] skus)
    {
        // Results reach only the inventory handlers, which just log them.
        OpenIAB.queryInventory(skus);
    }

    public void PurchaseProduct(string sku, Action<PurchaseCallBack> callback)
    {
        if (callback != null)
        {
            this.inAppCallback = callback;
        }
        // The purchase is sent with an empty developer payload. The outcome arrives later through
        // purchaseSucceededEvent or purchaseFailedEvent.
        OpenIAB.purchaseProduct(sku, string.Empty);
    }

    public void ConsumeProduct(Purchase purchase)
    {
        OpenIAB.consumeProduct(purchase);
    }

    public void ConsumeProduct(string sku)
    {
        // Builds a Purchase from the SKU alone, for when no Purchase object from a store event is
        // at hand.
        OpenIAB.consumeProduct(Purchase.CreateFromSku(sku));
    }


	private void billingSupportedEvent() {
		_isInitialized = true;
        Debug.Log("billingSupportedEvent");
    }
	private void billingNotSupportedEvent(string error) {
        Debug.Log("billingNotSupportedEvent: " + error);
    }
	private void queryInventorySucceededEvent(Inventory inventory) {
        Debug.Log("queryInventorySucceededEvent: " + inventory);
    }
	private void queryInventoryFailedEvent(string error) {
        Debug.Log("queryInventoryFailedEvent: " + error);
    }
	/// <summary>
	/// The callback runs before the consume call. Whether consuming succeeds is only logged, so the
	/// caller hears success even if consuming later fails.
	/// </summary>
	private void purchaseSucceededEvent(Purchase purchase) {
        Debug.Log("purchaseSucceededEvent: " + purchase);
        if (inAppCallback != null)
        {
            PurchaseCallBack callBack = new PurchaseCallBack();
            callBack.success = true;
            inAppCallback(callBack);
        }
        this.ConsumeProduct(purchase);
        
    }
	private void purchaseFailedEvent(int errorCode, string errorMessage) {
        // Only the message is logged. errorCode is not passed to the callback.
        Debug.Log("purchaseFailedEvent: " + errorMessage);
        if (inAppCallback != null)
        {
            PurchaseCallBack callBack = new PurchaseCallBack();
            callBack.success = false;
            inAppCallback(callBack);
        }
    }
	private void consumePurchaseSucceededEvent(Purchase purchase) {
        Debug.Log("consumePurchaseSucceededEvent: " + purchase);
    }
	private void consumePurchaseFailedEvent(string error) {
        Debug.Log("consumePurchaseFailedEvent: " + error);
    }
}
