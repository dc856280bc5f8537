/*
 * An AttributeInfo that adds a UseOn or UseOff filter type, stored on the native side.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.navigation
{
    [NativeType]
    public class NodeFilterInfo : AttributeInfo
    {
        [NativeType]
        public enum FilterType
        {
            UseOn,
            UseOff,
        }

        public extern FilterType Type
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Adds no setup of its own beyond the base constructor.
        /// </summary>
        public NodeFilterInfo()
        {
        }
    }
}
