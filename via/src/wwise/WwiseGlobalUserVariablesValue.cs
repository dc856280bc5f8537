/*
 * Holds a comparison setting for a global variable identified by a Guid: a ComparisonOperator, a
 * read-only TypeKind, and a value with a minimum and a maximum for each of the Boolean, signed,
 * unsigned and float types. All of the members are implemented by the runtime host.
 */
using System;
using System.Runtime.CompilerServices;

namespace via.wwise
{
    [via.attribute.NativeType]
    public class WwiseGlobalUserVariablesValue
    {
        /// <summary>
        /// Operators are numbered 0 through 6; Between is the only one not named as a single
        /// comparison.
        /// </summary>
        [via.attribute.NativeType]
        public enum ComparisonOperator
        {
            Equal = 0,
            NotEqual = 1,
            LessThan = 2,
            LessThanOrEqual = 3,
            GreaterThan = 4,
            GreaterThanOrEqual = 5,
            Between = 6,
        }

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern ComparisonOperator getComparisonOperator();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern void setComparisonOperator(ComparisonOperator comparison_operator);

        public extern System.Guid GlobalVariable { get; set; }
        /// <summary>
        /// Type has no setter, so callers can read the kind but cannot change it through this
        /// class.
        /// </summary>
        public extern via.wwise.WwiseGlobalUserVariablesValue.TypeKind Type { get; }

        /// <summary>
        /// Lists the value kinds, with Unknown as 0.
        /// </summary>
        [via.attribute.NativeType]
        public enum TypeKind
        {
            Unknown = 0,
            Boolean = 1,
            Int32 = 2,
            Uint32 = 3,
            Single = 4,
        }

        public extern bool Bool { get; set; }
        public extern Int32 S32 { get; set; }
        public extern Int32 MinS32 { get; set; }
        public extern Int32 MaxS32 { get; set; }
        public extern UInt32 U32 { get; set; }
        public extern UInt32 MinU32 { get; set; }
        public extern UInt32 MaxU32 { get; set; }
        public extern float F32 { get; set; }
        public extern float MinF32 { get; set; }
        public extern float MaxF32 { get; set; }
    }
}
