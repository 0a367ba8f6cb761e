/// <summary>
/// Enumeration with one member, GUNCELLEME, whose implicit value is zero.
/// </summary>
enum Feature
{
    GUNCELLEME,
}
