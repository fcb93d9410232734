/// <summary>
/// Nine aspect-ratio values, numbered 0 to 8 in declaration order.
/// </summary>
public enum DeviceAspectRatio
{
    ratio_16x10,
    ratio_16x9,
    ratio_18x9,
    ratio_17x10,
    ratio_3x2,
    ratio_4x3,
    ratio_5x3,
    ratio_5x4,
    ratio_71x40
}
