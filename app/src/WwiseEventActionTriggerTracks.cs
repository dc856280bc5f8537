/*
 * A WwiseTriggerTracks with a Joint name; clear also empties the trigger name and sets the id to
 * uint.MaxValue.
 */
using via.motion;
using via.wwise;

namespace app
{
	public class WwiseEventActionTriggerTracks : WwiseTriggerTracks
	{
		public string Joint = "";

		public WwiseEventActionTriggerTracks()
			: base()
		{
		}

		new public void clear()
		{
			this.TriggerIdName = "";
			this.TriggerId = uint.MaxValue;
			this.Joint = "";
		}
	};
};
