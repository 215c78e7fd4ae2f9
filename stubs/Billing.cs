// Stand-in for Google Play billing (Prime31's GoogleIAB) and IOSInAppPurchaseManager: there is no store
// here, so it answers unpaid. No purchase is ever granted and no setting makes it pay.
using UnityEngine;

namespace Prime31
{
    public static class GoogleIAB
    {
        public static void init(string publicKey) { }

        public static void queryInventory(string[] skus) { Engine.Out.WriteLine("billing: no store, nothing owned"); }

        public static void purchaseProduct(string sku) { Engine.Out.WriteLine("billing: purchase of " + sku + " refused"); }

        public static void consumeProduct(string sku) { Engine.Out.WriteLine("billing: nothing to consume for " + sku); }
    }
}

public class IOSInAppPurchaseManager
{
    public static IOSInAppPurchaseManager Instance { get; } = new IOSInAppPurchaseManager();

    public bool IsStoreLoaded { get { return false; } }

    public bool IsWaitingLoadResult { get { return false; } }
}
