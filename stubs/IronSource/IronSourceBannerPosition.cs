// Stand-in for the ironSource Unity plugin: where a banner sits on screen.
public enum IronSourceBannerPosition
{
    TOP = 1,
    BOTTOM = 2
}
