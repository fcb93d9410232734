/// <summary>
/// Ad format ids passed to SDKManager as ints.
/// </summary>
public static class AdFormat
{
    public const int Interstitial = 1;
}
