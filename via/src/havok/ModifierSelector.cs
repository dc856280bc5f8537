/*
 * Wraps a native selector that holds one PhysicsModifier through ModifierSetting, plus an enabled
 * flag and a selection Type. The Type is read and written with getType and setType rather than a
 * property. The class does not derive from PhysicsModifier.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.havok
{
    [NativeType]
    public class ModifierSelector
    {
        [NativeType]
        public enum Type
        {
            Enabled,
            Layer,
            Activation,
            BodyType,
            None,
        }

        [NativeType]
        public enum ModifierFlag
        {
            ModInitialized,
            FlagMax,
        }

        public extern bool Enabled { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)] public extern Type getType();
        public extern PhysicsModifier ModifierSetting { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void setType(Type t);
    }
}
