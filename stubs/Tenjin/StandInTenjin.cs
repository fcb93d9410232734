// Stand-in for the Tenjin attribution SDK: sends nothing, logs each event.
using UnityEngine;

internal class StandInTenjin : BaseTenjin
{
    public override void Transaction(string productId, string currencyCode, int quantity, double unitPrice, string transactionId, string receipt, string signature)
    {
        Debug.Log("Tenjin: Transaction " + productId + " " + currencyCode + " x" + quantity + " at " + unitPrice);
    }
}
