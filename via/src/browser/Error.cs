/*
 * Runtime-held error record made of a level, a service, a method and a cause, plus sub and native
 * values. The set method writes those six values in one call, copy takes another Error, and the
 * read-only properties return them along with Valid and No. Request.getFatal and
 * ErrorWithNativeUserId.set both take one of these as an argument.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.browser
{
	[NativeType]
	public class Error
	{
		public const Int32 None = 0;

		/// <summary>
		/// Level codes run from 0 to 4, and 0 is shared with None.
		/// </summary>
		public const Int32 Level_None    = 0;
		public const Int32 Level_Request = 1;
		public const Int32 Level_Service = 2;
		public const Int32 Level_Context = 3;
		public const Int32 Level_App     = 4;

		public const Int32 Service_None = 0;
		public const Int32 Service_Context = 1;
		public const Int32 Service_Browser = 2;

		/// <summary>
		/// Common causes all sit below 128, in spaced groups that begin at 1, 17, 49, 65, 81 and
		/// 97.
		/// </summary>
		public const Int32 Cause_CommonDebug             =  1;
		public const Int32 Cause_CommonActiveRelease     =  2;
		public const Int32 Cause_CommonNoEnoughMemory    = 17;
		public const Int32 Cause_CommonInvalidArgument   = 18;
		public const Int32 Cause_CommonNotProvided       = 19;
		public const Int32 Cause_CommonAlreadyInitialized= 20;
		public const Int32 Cause_CommonNotInitialized    = 21;
		public const Int32 Cause_CommonEarlyDestruct     = 22;
		public const Int32 Cause_CommonNoDependentObject = 23;
		public const Int32 Cause_CommonDataBroken        = 24;
		public const Int32 Cause_CommonDataLeftover      = 25;
		public const Int32 Cause_CommonDataMismatch      = 26;
		public const Int32 Cause_CommonSizeOverflow      = 27;
		public const Int32 Cause_CommonNumOverflow       = 28;
		public const Int32 Cause_CommonOutOfRange        = 29;
		public const Int32 Cause_CommonAbort             = 49;
		public const Int32 Cause_CommonTimeout           = 65;
		public const Int32 Cause_CommonDnsTimeout        = 66;
		public const Int32 Cause_CommonLowLevel          = 81;
		public const Int32 Cause_CommonNativeApi         = 82;
		public const Int32 Cause_CommonAppSuspend        = 97;
		public const Int32 Cause_CommonAppShutdown       = 98;

		/// <summary>
		/// Service-specific causes start at 129 and reuse the same numbers, so a Cause must be read
		/// together with Service. For example, 129 means Cause_ContextLinkStateInactive under
		/// Service_Context but Cause_BrowserBusy under Service_Browser.
		/// </summary>
		public const Int32 Cause_ContextLinkStateInactive        = 129;
		public const Int32 Cause_ContextLostAuth                 = 130;
		public const Int32 Cause_ContextNotAuth                  = 131;
		public const Int32 Cause_ContextBanned                   = 132;
		public const Int32 Cause_ContextExpire                   = 133;
		public const Int32 Cause_ContextServerFull               = 134;
		public const Int32 Cause_ContextServerAccessLimited      = 135;
		public const Int32 Cause_ContextUserAccessLimited        = 136;
		public const Int32 Cause_ContextUserChanged              = 137;
		/// <summary>
		/// Method numbers also restart per service: Method_ContextUpdate and Method_BrowserUpdate
		/// are both 0.
		/// </summary>
		public const Int32 Method_ContextUpdate                  = 0;
		public const Int32 Method_ContextStart                   = 1;

		public const Int32 Cause_BrowserBusy = 129;
		public const Int32 Cause_BrowserClose = 130;
		public const Int32 Method_BrowserUpdate = 0;
		public const Int32 Method_BrowserOpen = 1;

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void clear();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void copy(Error errorPtr);

		/// <summary>
		/// Its argument order matches the getters; No and Valid have no matching parameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void set(Int32 level, Int32 service, Int32 method, Int32 cause, Int32 sub, Int32 native);

		public extern bool Valid { get; }
		public extern Int32 Level { get; }
		public extern Int32 Service { get; }
		public extern Int32 Method { get; }
		public extern Int32 Cause { get; }
		public extern Int32 No { get; }
		public extern Int32 Sub { get; }
		public extern Int32 Native { get; }
	}
}
