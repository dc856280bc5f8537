using System;

namespace via.attribute
{
	/// <summary>
	/// Names the folder and file of the database table a class is kept in.
	/// </summary>
	[System.AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
	public sealed class DatabaseClassAttribute : System.Attribute
	{
		public DatabaseClassAttribute(string path, string fileName)
		{
			this._path = path;
			this._fileName = fileName;
		}

		private string _path;
		private string _fileName;
	}
}
