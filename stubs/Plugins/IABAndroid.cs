// Stand-in for the in-app billing plug-in: purchases answer unpaid (failed) unless a test says otherwise; it grants nothing.
using System;
using UnityEngine;

public static class IABAndroid
{
    public static event Action<string> purchaseSucceededEvent;
    public static event Action<string> purchaseFailedEvent;

    // Set only by a test: purchases then report success instead of failure.
    public static bool testPurchasesSucceed = false;

    public static void stopBillingService()
    {
        Device.Print("billing", "stop service");
    }

    public static void purchaseProduct(string productId)
    {
        Device.Print("billing", "purchase " + productId);
        Action<string> answer = testPurchasesSucceed ? purchaseSucceededEvent : purchaseFailedEvent;
        if (answer != null)
            answer(productId);
    }
}
