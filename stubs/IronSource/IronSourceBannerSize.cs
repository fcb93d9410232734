// Stand-in for the ironSource Unity plugin: banner sizes (only BANNER is used).
public class IronSourceBannerSize
{
    public static IronSourceBannerSize BANNER { get; } = new IronSourceBannerSize("BANNER");

    public string description { get; private set; }

    private IronSourceBannerSize(string _description)
    {
        description = _description;
    }

    public override string ToString()
    {
        return description;
    }
}
