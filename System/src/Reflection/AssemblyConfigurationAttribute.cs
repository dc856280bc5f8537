/*
 * Attribute holding a configuration string that is set once in the constructor and exposed
 * read-only afterwards.
 */
namespace System.Reflection
{
	using System;

	public sealed class AssemblyConfigurationAttribute : Attribute
	{
		private string _Configuration;

		public string Configuration
		{
			get {
				return _Configuration;
			}
		}

		public AssemblyConfigurationAttribute(string configuration)
		{
			_Configuration = configuration;			
		}
	}
}
