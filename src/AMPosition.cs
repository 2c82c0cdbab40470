/// <summary>
/// Two vertical placements: Top is 0 and Bottom is 1.
/// </summary>
public enum AMPosition
{
    Top,
    Bottom
}
