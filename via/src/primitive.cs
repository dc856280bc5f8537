/*
 * Holds compile-time constants only, so their values are copied into calling assemblies when those
 * are built.
 */
using System;
using via.attribute;

namespace via
{
    public static class primitive
    {
        public const System.UInt32 VectorSelectorMinX = 0x00000000;
        public const System.UInt32 VectorSelectorMinY = 0x00000000;
        public const System.UInt32 VectorSelectorMinZ = 0x00000000;
        public const System.UInt32 VectorSelectorMinW = 0x00000000;
        public const System.UInt32 VectorSelectorMaxX = 0xFFFFFFFF;
        public const System.UInt32 VectorSelectorMaxY = 0xFFFFFFFF;
        public const System.UInt32 VectorSelectorMaxZ = 0xFFFFFFFF;
        public const System.UInt32 VectorSelectorMaxW = 0xFFFFFFFF;
        /// <summary>
        /// NoUse has the same value as every Min selector, so a selector value alone cannot tell
        /// the two apart.
        /// </summary>
        public const System.UInt32 VectorSelectorNoUse = 0x00000000;
        public const System.Single MinimumCapsuleLength = 0.01f;
    }
}
