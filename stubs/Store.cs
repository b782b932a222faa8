// Stand-in for the app store's in-app purchases: nothing is sold, so every purchase answers unpaid
// unless a test sets it paid.
public static class Store
{
    static bool paid;

    /// <summary>
    /// True when the product was paid for.
    /// </summary>
    public static bool Purchase(string productId)
    {
        return paid;
    }

    /// <summary>For the tests only.</summary>
    public static void SetPaid(bool value)
    {
        paid = value;
    }
}
