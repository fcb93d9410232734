/// <summary>
/// The coin pack a CoinsStoreKit offers. Nothing reads it: packs cannot be bought in this build,
/// as CoinsStoreKit.PurchaseCoinpack is empty and billing answers unpaid.
/// </summary>
[System.Serializable]
public class CoinPack
{
}
