/*
 * Records a source property name given as a string and returns it unchanged through Source.
 */
namespace via.attribute
{
	public class DynamicDescriptionAttribute : System.Attribute
	{
		public DynamicDescriptionAttribute(string sourcePropertyName)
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
