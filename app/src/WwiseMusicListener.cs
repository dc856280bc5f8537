/*
 * A WwiseListener subtype with no members beyond its constructor.
 */
using via.attribute;
using via.wwise;

namespace app
{
	public class WwiseMusicListener : WwiseListener
	{
		public WwiseMusicListener()
			: base()
		{
		}
	};
};
