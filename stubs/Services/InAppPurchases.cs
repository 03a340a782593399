// Stand-in for the store's billing service, which is not rebuilt: every purchase answers unpaid.
// Only a test's own call may set paid.
using System;

public class InAppPurchases
{
    public static readonly InAppPurchases Instance = new InAppPurchases();

    public bool paid;

    public void Buy(int productId, Action onDone)
    {
        if (!paid)
        {
            Console.WriteLine("Purchase of product " + productId + " was not paid");
            return;
        }
        onDone();
    }
}
