/// <summary>
/// Which texture offset MappingScript gives a face, by the way the face looks.
/// </summary>
public enum FaceMapping
{
    None,
    Top,
    Side,
    Front
}
