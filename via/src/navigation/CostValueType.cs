/*
 * Cost value modes: Unit 0 and Direct 1.
 */
namespace via.navigation
{
    [via.attribute.NativeType]
    public enum CostValueType : int
    {
        Unit = 0,
        Direct,
    }
}
