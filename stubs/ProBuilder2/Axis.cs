// Stand-in for ProBuilder 2: the axis a generated shape faces.
namespace ProBuilder2.Common
{
    public enum Axis
    {
        Right,
        Up,
        Down,
        Backward
    }
}
