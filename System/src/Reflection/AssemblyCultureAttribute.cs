/*
 * Attribute carrying a culture string from its constructor through a read-only property.
 */
namespace System.Reflection
{
	using System;

	public sealed class AssemblyCultureAttribute : Attribute
	{
		private string _Culture;

		public string Culture
		{
			get {
				return _Culture;
			}
		}

		public AssemblyCultureAttribute(string culture)
		{
			_Culture = culture;			
		}
	}
}
