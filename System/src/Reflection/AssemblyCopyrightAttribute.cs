namespace System.Reflection
{
	using System;

	public sealed class AssemblyCopyrightAttribute : Attribute
	{
		private string _Copyright;

		public string Copyright
		{
			get {
				return _Copyright;
			}
		}

		public AssemblyCopyrightAttribute(string copyright)
		{
			_Copyright = copyright;			
		}
	}
}
