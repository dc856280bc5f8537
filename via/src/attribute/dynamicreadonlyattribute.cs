/*
 * Names a source property by string and keeps a comparison flag that defaults to true when the
 * caller omits it.
 */
namespace via.attribute
{
	public class DynamicReadOnlyAttribute : System.Attribute
	{
		public DynamicReadOnlyAttribute(string sourcePropertyName, bool compareValue = true)
		{
			this._source = sourcePropertyName;
			this._compare = compareValue;
		}

		public string Source
		{
			get { return this._source; }
		}


		private string _source;
		private bool _compare;
	}
}
