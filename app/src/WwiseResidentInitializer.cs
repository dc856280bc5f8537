/*
 * At start, applies each configured state list and then posts every named event through the
 * WwiseSavableEventManager singleton. Each event goes out as a saved request with obstruction and
 * occlusion disabled, and then the system trigger SND_DF_SYS_STOP_ALL is fired. onDestroy stops
 * those same events by id. If the manager singleton is missing, only the state lists are applied
 * and base start is not called.
 */
using System.Collections.Generic;

using via.attribute;
using via.wwise;

namespace app
{
	[MenuCategory("Behavior/Wwise/")]
	public class WwiseResidentInitializer : Wwise
	{
		public WwiseBankParam Bank = new WwiseBankParam();
		public List<string> EventList = new List<string>();
		public List<WwiseSetStateListParam> SetStateList = new List<WwiseSetStateListParam>();

		public WwiseResidentInitializer()
			: base()
		{
		}

		public override void start()
		{
			foreach (WwiseSetStateListParam param in this.SetStateList)
			{
				param.set();
			}

			WwiseSavableEventManager eventManager = SingletonBehavior<WwiseSavableEventManager>.Instance;

			if (!eventManager)
			{
				return;
			}

			foreach (string eventName in this.EventList)
			{
				// Empty names are skipped here and in onDestroy, so both loops cover the same
				// events.
				if (eventName.Length == 0)
				{
					continue;
				}

				RequestInfo requestInfo = new RequestInfo();

				requestInfo.EventId = WwiseDriver.getIdFromString(eventName);
				requestInfo.DisableObsOcl = true;
				requestInfo.Save = true;
				requestInfo.ListenerMask = 0x00000002;
				requestInfo.PriorityInfo.Id1 = 15;
				requestInfo.PriorityInfo.Limit = 1;
				requestInfo.PriorityInfo.Mode = PriorityMode.Aware;

				eventManager.postEvent(this.GameObject, requestInfo, null);
			}

			eventManager.triggerSystem("SND_DF_SYS_STOP_ALL");

			base.start();
		}

		public override void onDestroy()
		{
			foreach (string eventName in this.EventList)
			{
				if (eventName.Length == 0)
				{
					continue;
				}

				uint soundId = WwiseDriver.getIdFromString(eventName);
				WwiseManager.stopEvent(this.GameObject, soundId);
			}

			base.onDestroy();
		}
	};
};
