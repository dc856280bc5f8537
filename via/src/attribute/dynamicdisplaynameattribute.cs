/*
 * Keeps a source property name passed at construction and returns it as is through Source.
 */
namespace via.attribute
{
	public class DynamicDisplayNameAttribute : System.Attribute
	{
		public DynamicDisplayNameAttribute(string sourcePropertyName)
		{
			this._source = sourcePropertyName;
		}

		public string Source
		{
			get { return this._source; }
		}

		private string _source;
	}

}
