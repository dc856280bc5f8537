/*
 * Describes one named material variable held natively: MaterialName and VariableName pick the
 * target, Type says which kind of value it holds, and ValueF4 or ValueF carries that value.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render {
    [NativeType]
    public class MaterialParam {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void updateT();

        public extern string MaterialName { get; set; }
        public extern string VariableName { get; set; }
        public extern MaterialParam.MaterialParamType Type { get; set; }
        public extern Float4 ValueF4 { get; set; }
        public extern float ValueF { get; set; }

        [NativeType]
        public enum MaterialParamType : int
        {
            Unkown = 0,
            Float4 = 1,
            Float = 2,
            Texture = 3,
        }
    }
}
