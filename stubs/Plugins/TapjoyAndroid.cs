// Stand-in for the Tapjoy token store plug-in: the store opens but sells nothing; purchased items are only what a test adds.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class TapjoyAndroid
{
    // Names of the purchased items: none, unless a test adds some.
    public static readonly List<string> purchasedItems = new List<string>();

    // Where the purchased items' names are handed on (the game's purchase listener sets it).
    public static Action<List<string>> purchasedItemsReceived;

    public static void init(string appId, string secretKey, bool debug)
    {
        Device.Print("billing", "tapjoy init");
    }

    public static void showOffers()
    {
        Device.Print("billing", "token store opened");
    }

    // Hands on a copy of the purchased items' names.
    public static void getPurchasedItems()
    {
        if (purchasedItemsReceived != null)
            purchasedItemsReceived(new List<string>(purchasedItems));
    }
}
