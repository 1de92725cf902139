// Stand-in for the store's billing example class (billing can't be had here). The store always answers unpaid:
// it never writes "Purchased".
using UnityEngine;

public static class GameBillingManagerExample
{
    public static bool initialized;

    public static void init() { initialized = true; }

    public static void purchase(string SKU)
    {
        Debug.Log("Billing: purchase of " + SKU + " refused (no store here)");
    }
}
