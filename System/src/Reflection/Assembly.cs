namespace System.Reflection
{
	using System.Runtime.CompilerServices;	

	/// <summary>
	///   Defines an assembly.  Partial implementation.
	/// </summary>
	public class Assembly
	{
		public Assembly() {
		}

		/// <summary>
		/// Set by the runtime; managed code here never assigns it.
		/// </summary>
		private IntPtr mModulePtr;

		/// <summary>
		/// Resolved by the runtime, which finds the assembly of the calling code.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern Assembly GetExecutingAssembly();
		
		/// <summary>
		/// Returns the types defined by this assembly.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern Type[]/*!*/ GetTypes();

		/// <summary>
		/// Text is produced by the runtime from the module it points to.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public override extern String/*!*/ ToString();
	}
}
