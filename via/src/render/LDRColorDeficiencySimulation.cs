/*
 * LDR stage for simulating colour vision deficiencies. The active type is read and written through
 * a native method pair, with a reset that takes a Size.
 */
namespace via.render
{
    using System.Runtime.CompilerServices;

    using via;
    using via.attribute;

    [NativeType]
    public class LDRColorDeficiencySimulation : LDRPath
    {
        [MethodImpl(MethodImplOptions.InternalCall)] public extern DeficiencyType getDeficiencyType();
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void reset(Size size);
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void setDeficiencyType(DeficiencyType v);
        
        /// <summary>
        /// Implicit numbering makes Normal 0, so it is the default value, and Max 5.
        /// </summary>
        [NativeType]
        public enum DeficiencyType { Normal, Protanopia, Deuteranopia, Tritanopia, Achromatopsia, Max }
    }
}
