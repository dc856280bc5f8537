/*
 * Holds the delegate-typed callbacks attached to a navigation request: completion, failure,
 * update, pause, and two attribute notifications. Each property's getter and setter runs in the
 * runtime. clear is a native call on the same handle.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;
using via.navigation;
using via.navigation.map;

namespace via.navigation
{
    [NativeType]
    public class NavigationDelegateHandle
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void clear();

        public extern void___ NavigationCompleteDelegate
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// This callback's delegate type takes a FailReport, the failure details described in
        /// FailReport.
        /// </summary>
        public extern void__via_navigation_FailReport___ NavigationFailDelegate
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// This callback's delegate type takes a NavigationInfo, so the handler can read vectors,
        /// speed and destinations.
        /// </summary>
        public extern void__via_navigation_NavigationInfo___ NavigationUpdateDelegate
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        public extern bool___ NavigationPauseDelegate
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Marked Obsolete. The message points to NavigationAttributesNotifyDelegate, declared just
        /// below, whose delegate type also takes a NavigationInfo.
        /// </summary>
        [Obsolete("廃止予定です。NavigationAttributesNotifyDelegateを使用してください")]
        public extern bool__via_navigation_map_NodeInfo___ NavigationAttributeNotifyDelegate
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        public extern bool__via_navigation_NavigationInfo____via_navigation_map_NodeInfo___ NavigationAttributesNotifyDelegate
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    }
}
