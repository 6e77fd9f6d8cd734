/// <summary>
/// Tree-drawing connectors stored as a byte, each tagged with a BorderAttribute that carries its
/// box-drawing character.
/// </summary>
public enum TreeConnector : byte
{
    [BorderAttribute("", "", '├', default(ByteKind))]
    LeftTee = 0,

    [BorderAttribute("", "", '┤', default(ByteKind))]
    RightTee = 1,
}
