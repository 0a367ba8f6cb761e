/// <summary>
/// Public enumeration with one member, None, whose implicit value is zero.
/// </summary>
public enum NoneEnum
{
    None,
}
