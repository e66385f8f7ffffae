// Stand-in for the app store's billing service (in-app purchases): a purchase request and its answer, printed as a device would show it.
using System;

public static class AppStore
{
    // The store answers every purchase as unpaid; only a test's own code sets this to have it paid.
    public static bool PaysInTests;

    // Asks the store to buy the product; the answer is true only when it was paid.
    public static bool Purchase(string productId)
    {
        if (!PaysInTests)
        {
            Console.WriteLine("[Store] purchase of " + productId + " failed: not paid");
            return false;
        }
        Console.WriteLine("[Store] " + productId + " paid");
        return true;
    }
}
