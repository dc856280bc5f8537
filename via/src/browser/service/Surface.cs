/*
 * Abstract browser surface node. It is set up with initialize(user id), and reqOpen takes a URL
 * string and returns a Request. Three callback properties cover open success, open failure and
 * release.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.browser.service
{
	[NativeType]
	abstract public class Surface : NodeObject
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void initialize(Int32 user_id);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern via.browser.utility.Request reqOpen(string url);

		/// <summary>
		/// Position and size take UInt32, so negative coordinates cannot be passed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setPosition(UInt32 x, UInt32 y);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setSize(UInt32 width, UInt32 height);

		public virtual extern Int32 NativeUserId { get; }

		public extern void__via_browser_Error___ OnNtcSurfaceRelease { get; set; }
		public extern void__via_browser_utility_Request___ OnAnsSurfaceOpenSucceed { get; set; }
		public extern void__via_browser_utility_Request____via_browser_Error___ OnAnsSurfaceOpenFail { get; set; }
	}
}
