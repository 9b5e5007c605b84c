// Stand-in for the app store's billing service: there is no store here, so every purchase answers
// unpaid. Only a test's own call to SetPaid makes it answer paid.
using UnityEngine;

public static class Billing
{
    static bool paid;

    public static void SetPaid(bool value)
    {
        paid = value;
    }

    /// <summary>Asks the store for the product; true when it was paid.</summary>
    public static bool Buy(string product)
    {
        Debug.Log("Billing: " + product + (paid ? " paid" : " unpaid"));
        return paid;
    }
}
