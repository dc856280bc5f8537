/*
 * Attribute holding a trademark string that is fixed by the constructor and exposed read-only.
 */
namespace System.Reflection
{
	using System;

	public sealed class AssemblyTrademarkAttribute : Attribute
	{
		private string _Trademark;

		public string Trademark 
		{
			get {
				return _Trademark;
			}
		}

		public AssemblyTrademarkAttribute(string trademark)
		{
			_Trademark = trademark;			
		}
	}
}
