// Stand-in for the ironSource Unity plugin: banner sizes (only BANNER is used).
public class IronSourceBannerSize
{
    public static IronSourceBannerSize BANNER { get; } = new IronSourceBannerSize("BANNER", 320, 50);

    public string description { get; private set; }
    public int width { get; private set; }
    public int height { get; private set; }

    private IronSourceBannerSize(string _description, int _width, int _height)
    {
        description = _description;
        width = _width;
        height = _height;
    }

    public override string ToString()
    {
        return description;
    }
}
