// Stand-in for the Tenjin attribution SDK: the instance type that Tenjin.getInstance answers.
public abstract class BaseTenjin
{
    public abstract void Transaction(string productId, string currencyCode, int quantity, double unitPrice, string transactionId, string receipt, string signature);
}
