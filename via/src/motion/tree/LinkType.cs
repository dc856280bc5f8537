/*
 * Link kinds: Unknown 0, Motion 1, Param 2. These are the same names and values as NodeType.
 */
namespace via.motion.tree
{
    [via.attribute.NativeType]
    public enum LinkType : int
    {
        Unknown = 0,
		Motion,
        Param,
    }
}
