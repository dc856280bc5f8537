/*
 * Declares the exception base class and a set of standard subclasses that only forward their
 * message and inner exception. Exception stores the message and inner exception that callers pass
 * in. Its stack trace comes from a runtime call, and its private fields for frame, thread and code
 * offset are not set by any managed code here. Message falls back to a fixed prefix plus the type
 * name when no message was given. ToString combines the message with the name from Object's
 * runtime ToString.
 */
using System.Runtime.CompilerServices;

namespace System {
	[Serializable()]
	public class Exception {
		public Exception () {
		}
		public Exception (string message) {
			this.mMessage = message;
		}
		public Exception (string message, Exception innerException) {
			this.mMessage = message;
			this.mInnerException = innerException;
		}
		/// <summary>
		/// Its body is empty, so none of the private fields are initialized here.
		/// </summary>
		private Exception (IntPtr ptr) {
		}

		public virtual string Message {
			get {
				// The fallback applies only to Message; ToString below checks the field directly
				// and omits the message when it is null.
				if (mMessage == null)
					return "例外 : " + this.GetType ();
				else
					return mMessage;
			}
		}
			
		public Exception InnerException {
			get {
				return mInnerException;
			}
		}

		public override string ToString ()
		{
			string type_name = base.ToString ();
			// The message comes first and the type text after the colon, for example "bad input:"
			// followed by the runtime's name for the type.
			if (mMessage != null)
				return mMessage + ":" + type_name;
			else
				return type_name;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern string GetStackTrace ();

		public virtual string StackTrace {
			get {
				return GetStackTrace ();
			}
		}

		/// <summary>
		/// Hides Object.GetType with a non-virtual method that simply forwards to the base.
		/// </summary>
		public new Type GetType () {
			return base.GetType ();
		}

		/// <summary>
		/// mCodeOffset, mThreadId and mFramePtr are not read or written by any managed code in this
		/// class.
		/// </summary>
		private int mCodeOffset;
		private uint mThreadId;
		private string mMessage;
		private Exception mInnerException;
		private IntPtr mFramePtr;
	}

	[Serializable()]
	public class SystemException : Exception {
		public SystemException () : base() {
		}
		public SystemException (string message) : base(message) {
		}
		public SystemException (string message, Exception innerException) : base(message, innerException) {
		}
	}

	[Serializable()]
	public class AppDomainUnloadedException : SystemException {
		public AppDomainUnloadedException () : base() {
		}
		public AppDomainUnloadedException (string message) : base(message) {
		}
		public AppDomainUnloadedException (string message, Exception innerException) : base(message, innerException) {
		}
	}

	[Serializable()]
	public class ApplicationException : Exception {
		public ApplicationException () : base() {
		}
		public ApplicationException (string message) : base(message) {
		}
		public ApplicationException (string message, Exception innerException) : base(message, innerException) {
		}
	}

	[Serializable()]
	public class ArgumentException : SystemException {
		public ArgumentException () : base() {
		}
		public ArgumentException (string message) : base(message) {
		}
		public ArgumentException (string message, Exception innerException) : base(message, innerException) {
		}
	}
	/// <summary>
	/// This and ArgumentOutOfRangeException are internal and carry no Serializable attribute,
	/// unlike their neighbours; Array's range and null checks throw them.
	/// </summary>
	internal class ArgumentNullException : SystemException {
		public ArgumentNullException () : base() {
		}
		public ArgumentNullException (string message) : base(message) {
		}
		public ArgumentNullException (string message, Exception innerException) : base(message, innerException) {
		}
	}
	internal class ArgumentOutOfRangeException : SystemException {
		public ArgumentOutOfRangeException () : base() {
		}
		public ArgumentOutOfRangeException (string message) : base(message) {
		}
		public ArgumentOutOfRangeException (string message, Exception innerException) : base(message, innerException) {
		}
	}

	[Serializable()]
	public class ArithmeticException : SystemException {
		public ArithmeticException () : base() {
		}
		public ArithmeticException (string message) : base(message) {
		}
		public ArithmeticException (string message, Exception innerException) : base(message, innerException) {
		}
	}
}
