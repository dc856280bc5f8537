/*
 * Serializable value type holding two via.Float3 fields, pos and axis, each followed by a float, r
 * and cr.
 */
#pragma warning disable 0109 
using System; 
using System.Runtime.InteropServices; 

namespace via
{
    /// <summary>
    /// Sequential layout keeps pos, r, axis and cr in declared order, and Pack = 16 caps field
    /// alignment at 16 bytes, so reordering or inserting fields changes the memory layout.
    /// </summary>
    [via.attribute.NativeType]

    [Serializable]    
    [StructLayout(LayoutKind.Sequential, Pack = 16)]
    public struct Torus
    {
        public via.Float3 pos;
        public float r;
        public via.Float3 axis;
        public float cr;
    }
}
