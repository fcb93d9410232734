// Stand-in for the Tenjin attribution SDK: the instance type that Tenjin.getInstance answers.
public abstract class BaseTenjin
{
    public string apiKey { get; protected set; }

    public abstract void Transaction(string productId, string currencyCode, int quantity, double unitPrice, string transactionId, string receipt, string signature);
}
