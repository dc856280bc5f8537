/*
 * Browser context node. reqStart returns a Request for the start attempt, and callback properties
 * named for start success, start failure and release take Request and Error types as their names
 * show.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.browser.service
{
	[NativeType]
	public class Context : NodeObject
	{
		public virtual extern Int32 NativeUserId { get; }
		public extern bool StartSucceed { get; }

		public extern void__via_browser_Error___ OnNtcContextRelease { get; set; }
		public extern void__via_browser_utility_Request___ OnAnsContextStartSucceed { get; set; }
		public extern void__via_browser_utility_Request____via_browser_Error___ OnAnsContextStartFail { get; set; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern via.browser.utility.Request reqStart();
	}
}
