/*
 * Contract with one update method and read-only Valid, Empty and Update flags.
 */
namespace via.fsm
{
    [via.attribute.NativeType]
    public interface IFsmDataBridge
    {
        void update();
        bool Valid { get; }
        bool Empty { get; }
        bool Update { get; }
    }
}
