/*
 * Declares the browser module's service and request enums, plus two static facades whose every
 * method and property is an internal call into the host runtime. Core's signatures chain together:
 * getUser returns the User that newContext takes, and the Context it returns is what newSurface
 * takes, so building a surface starts from a user and then a context. ErrorManager records errors
 * against a user id through regist and exposes debug settings as plain integers.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.browser
{
	[NativeType]
	public enum ServiceType : int
	{
		None,
		Steam,
		Psn,
		Live,
		Max
	}
	
	[NativeType]
	public enum RequestId : int
	{
		ContextStart = 257,
		BrowserOpen = 513
	}
	
	[NativeType]
	public static class Core
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern void createInstance();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern void deleteInstance();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern User getUser(int user_id);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern bool hasInstance();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern service.Context newContext(User user_ptr);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern service.Surface newSurface(service.Context context_ptr);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern void update();
		public static extern System.Type TypeInfo
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
	
	[NativeType]
	public static class ErrorManager
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern void clear();
		
		/// <summary>
		/// Returns void, so whatever it reports has to come back through the passed Error object
		/// rather than a return value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern void get(via.browser.Error err);
		
		/// <summary>
		/// Follows the same pattern as get, but through an ErrorWithNativeUserId object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern void getWithNativeUserId(via.browser.ErrorWithNativeUserId err);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern bool hasInstance();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern void regist(int user_id, via.browser.Error err);
		/// <summary>
		/// Exist has only a getter, so it cannot be assigned from managed code.
		/// </summary>
		public static extern bool Exist
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		/// <summary>
		/// The five DbgForceFail properties from here to DbgForceFailNative are readable and
		/// writable; DbgForceFailRequestId below is read-only.
		/// </summary>
		public static extern int DbgForceFailLevel
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		public static extern int DbgForceFailService
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		public static extern int DbgForceFailMethod
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		public static extern int DbgForceFailCause
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		public static extern int DbgForceFailNative
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		public static extern int DbgForceFailRequestId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public static extern System.Type TypeInfo
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
