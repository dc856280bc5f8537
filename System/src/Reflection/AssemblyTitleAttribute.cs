/*
 * Attribute holding a title string that its constructor sets and that is read back unchanged.
 */
namespace System.Reflection
{
	using System;

	public sealed class AssemblyTitleAttribute : Attribute
	{
		private string _Title;

		public string Title 
		{
			get { 
				return _Title; 
			}
		}

		public AssemblyTitleAttribute(string title)
		{
			_Title = title;
		}
	}
}
