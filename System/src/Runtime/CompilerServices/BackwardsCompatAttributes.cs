/*
 * Groups compiler-service attributes: internal ones for compilation relaxations and
 * compiler-generated members, a public indexer-name marker, and a runtime compatibility attribute
 * with a settable flag.
 */
namespace System.Runtime.CompilerServices
{
	using System;

	internal class CompilationRelaxationsAttribute : Attribute
	{
		private int _Relaxations;

		public int CompilationRelaxations
		{
			get {
				return _Relaxations;
			}
		}

		public CompilationRelaxationsAttribute(int relaxations)
		{
			_Relaxations = relaxations;
		}

		public CompilationRelaxationsAttribute(CompilationRelaxations relaxations)
		{
			// The enum overload stores the enum's underlying integer, so both constructors feed
			// the same property.
			_Relaxations = (int) relaxations;
		}
	}

	internal class CompilerGeneratedAttribute : Attribute
	{
		public CompilerGeneratedAttribute()
		{
		}
	}

	[AttributeUsage(AttributeTargets.Property, Inherited = true), Serializable()]
	public sealed class IndexerNameAttribute : Attribute 
	{	
		public IndexerNameAttribute (String indexerName) {
		}
	}
	
	public class RuntimeCompatibilityAttribute : Attribute
	{
		/// <summary>
		/// The constructor leaves this field untouched, so it stays false until it is set through
		/// the property.
		/// </summary>
		private bool mWrapNonExceptionThrows;

		public bool WrapNonExceptionThrows 
		{
			get { return mWrapNonExceptionThrows; }
			set { mWrapNonExceptionThrows = value; }
		}

		public RuntimeCompatibilityAttribute() 
		{ 
		}
	}
}
