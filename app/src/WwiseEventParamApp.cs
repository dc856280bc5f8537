/*
 * Adds a DetectionParam field to WwiseEventParam; nothing else.
 */
using via.attribute;
using via.render;
using via.wwise;

namespace app
{
	public class WwiseEventParamApp : WwiseEventParam
	{
		public DetectionParam DetectionParam;

		public WwiseEventParamApp()
			: base()
		{
		}
	};
}
