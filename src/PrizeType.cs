/// <summary>
/// Prize kinds, numbered from Ball at 0 to UFO at 4.
/// </summary>
public enum PrizeType
{
    Ball,
    DiamondX2,
    DiamondX5,
    DiamondX50,
    UFO,
}
