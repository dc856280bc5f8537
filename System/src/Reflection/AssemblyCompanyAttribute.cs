/*
 * Attribute recording a company string given at construction and exposed through a read-only
 * property.
 */
namespace System.Reflection
{
	using System;

	public sealed class AssemblyCompanyAttribute : Attribute
	{
		private string _Company;

		public string Company {
			get {
				return _Company;
			}
		}

		public AssemblyCompanyAttribute(string company)
		{
			_Company = company;			
		}
	}
}
