/*
 * Attribute holding a file version string; the constructor rejects null, so Version is never null.
 */
namespace System.Reflection
{
	using System;

	public sealed class AssemblyFileVersionAttribute : Attribute
	{
		private string _Version;

		public string Version
		{
			get {
				return _Version;
			}
		}

		public AssemblyFileVersionAttribute(string version)
		{
			if (version == null)
				throw new ArgumentNullException("version");
			
			_Version = version;
		}
	}
}
