/*
 * Attribute storing a version string exactly as passed to its constructor and exposing it
 * read-only.
 */
namespace System.Reflection 
{
	using System;

	public sealed class AssemblyVersionAttribute : Attribute
	{
		private string _Version;		
	
		public string Version { 
			get {
				return _Version;
			}
		}

		public AssemblyVersionAttribute(string version)
		{
			_Version = version;			
		}
	}
}
