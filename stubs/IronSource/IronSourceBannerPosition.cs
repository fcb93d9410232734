// Stand-in for the ironSource Unity plugin: where a banner sits on screen.
public enum IronSourceBannerPosition
{
    BOTTOM = 2
}
