/*
 * Adds a single native integer Layer to the base cloth-modifier lists, read and written through
 * fully qualified InternalCall accessors.
 */
using via.attribute;

namespace via.havok
{
    [NativeType]
    public class WorldCollidableClothModifier : ClothInstanceModifier
    {
        public extern int Layer { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }
}
