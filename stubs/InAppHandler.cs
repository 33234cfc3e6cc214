// Stand-in for the billing service (not rebuilt): a purchase is not made, unless a test's own call
// set PayNextPurchase; then the store's success callback runs once.
using UnityEngine;

public static class InAppHandler
{
    public static bool PayNextPurchase;

    public static void Purchase_Gold(string productId)
    {
        if (!PayNextPurchase)
        {
            Debug.Log("Purchase of " + productId + " was not made");
            return;
        }
        PayNextPurchase = false;
        Debug.Log("Purchase of " + productId + " was made");
        Object.FindObjectOfType<LevelWindowManager>().onSpecialOfferConfirmation();
    }
}
