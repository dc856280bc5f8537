/*
 * Declares the exception for array element type mismatches, passing each constructor's arguments
 * to SystemException.
 */
namespace System {
	[Serializable()]
	public class ArrayTypeMismatchException : SystemException {
		public ArrayTypeMismatchException () : base() {
		}
		public ArrayTypeMismatchException (string message) : base(message) {
		}
		public ArrayTypeMismatchException (string message, Exception innerException) : base(message, innerException) {
		}
	}
}
