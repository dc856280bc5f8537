/*
 * Attribute holding a description string that is fixed at construction and exposed through a
 * read-only property.
 */
namespace System.Reflection
{
	using System;

	public sealed class AssemblyDescriptionAttribute : Attribute
	{
		private string _Description;

		public string Description 
		{
			get {
				return _Description;
			}
		}

		public AssemblyDescriptionAttribute(string description)
		{
			_Description = description;
		}
	}
}
