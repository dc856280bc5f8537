/*
 * Node kinds: Unknown 0, Motion 1, Param 2.
 */
namespace via.motion.tree
{
    [via.attribute.NativeType]
    public enum NodeType : int
    {
        Unknown = 0,
		Motion,
        Param,
    }
}
