// Plain stand-in for OpenIAB billing (OnePF), not the plug-in: only the members the game's scripts
// call. It answers unpaid: it reports billing supported for the Google store, and every purchase
// fails unless a test sets selling. What it sold it keeps until consumed. Events, plain delegates
// here, are raised at once.
using System;
using System.Collections.Generic;
using System.Linq;

namespace OnePF
{
    public static class OpenIABEventManager
    {
        public static Action billingSupportedEvent;
        public static Action<string> billingNotSupportedEvent;
        public static Action<Inventory> queryInventorySucceededEvent;
        public static Action<string> queryInventoryFailedEvent;
        public static Action<Purchase> purchaseSucceededEvent;
        public static Action<int, string> purchaseFailedEvent;
        public static Action<Purchase> consumePurchaseSucceededEvent;
        public static Action<string> consumePurchaseFailedEvent;
    }

    public static class OpenIAB
    {
        // Set by tests alone: the stand-in then sells what is asked for.
        internal static bool selling;
        static readonly Dictionary<string, string> skus = new Dictionary<string, string>();
        static readonly List<string> owned = new List<string>();

        /// <summary>
        /// storeName is ignored here, so one sku maps to a single store sku. OpenIAB keeps a
        /// mapping for each store.
        /// </summary>
        public static void mapSku(string sku, string storeName, string storeSku)
        {
            skus[sku] = storeSku;
        }

        public static void init(Options options)
        {
            // Only availableStoreNames is read. The verify mode, store keys and search strategy
            // that OpenIAB passes to the store are ignored.
            if (options.availableStoreNames.Contains(OpenIAB_Android.STORE_GOOGLE)) OpenIABEventManager.billingSupportedEvent?.Invoke();
            else OpenIABEventManager.billingNotSupportedEvent?.Invoke("only the Google store is served");
        }

        public static void queryInventory(string[] skus)
        {
            var inventory = new Inventory();
            inventory.purchases.AddRange(owned.Intersect(skus).Select(Purchase.CreateFromSku));
            OpenIABEventManager.queryInventorySucceededEvent?.Invoke(inventory);
        }

        public static void purchaseProduct(string sku, string developerPayload)
        {
            if (!skus.ContainsKey(sku)) OpenIABEventManager.purchaseFailedEvent?.Invoke(-1, "unknown sku " + sku);
            else if (!selling) OpenIABEventManager.purchaseFailedEvent?.Invoke(1, "purchase of " + sku + " not paid");
            else
            {
                owned.Add(sku);
                OpenIABEventManager.purchaseSucceededEvent?.Invoke(Purchase.CreateFromSku(sku));
            }
        }

        public static void consumeProduct(Purchase purchase)
        {
            if (owned.Remove(purchase.Sku)) OpenIABEventManager.consumePurchaseSucceededEvent?.Invoke(purchase);
            else OpenIABEventManager.consumePurchaseFailedEvent?.Invoke(purchase.Sku + " is not owned");
        }
    }

    public static class OpenIAB_Android
    {
        public const string STORE_GOOGLE = "com.google.play";
    }

    public enum OptionsVerifyMode
    {
        VERIFY_EVERYTHING
    }

    public enum SearchStrategy
    {
        INSTALLER_THEN_BEST_FIT
    }

    public class Options
    {
        public OptionsVerifyMode verifyMode;
        public string[] prefferedStoreNames;
        public string[] availableStoreNames;
        public Dictionary<string, string> storeKeys;
        public SearchStrategy storeSearchStrategy;
    }

    public class Inventory
    {
        public readonly List<Purchase> purchases = new List<Purchase>();

        public override string ToString() => "[" + string.Join(", ", purchases) + "]";
    }

    public class Purchase
    {
        public string Sku { get; private set; }

        public static Purchase CreateFromSku(string sku) => new Purchase { Sku = sku };

        public override string ToString() => "Purchase " + Sku;
    }
}
