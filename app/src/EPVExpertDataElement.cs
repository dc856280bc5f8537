/*
 * Abstract base for expert effect elements; adds nothing to EPVDataElement.
 */
using via;
using via.attribute;

namespace app
{
	public abstract class EPVExpertDataElement : EPVDataElement
	{
		protected EPVExpertDataElement(){}
	}
}
