/*
 * Spawns and removes prefab instances in response to Wwise trigger ids, one rule per
 * WwisePrefabInitiationTriggerElement. awake hashes each element's names into its hash lists, so
 * trigger matches nothing before awake. trigger instantiates a prefab at this object's position
 * plus the element offset when an id matches and no instance exists. The instance then waits for a
 * countdown or a delete trigger. update counts timers down and destroys expired instances, and
 * onDestroy destroys any still live.
 */
using System.Collections.Generic;

using via.attribute;
using via.wwise;

namespace app
{
	[MenuCategory("Behavior/Wwise/")]
	public class WwisePrefabInitiationTriggerList : Wwise
	{
		public List<WwisePrefabInitiationTriggerElement> List = new List<WwisePrefabInitiationTriggerElement>();

		/// <summary>
		/// Number of running timers; update skips its loop when this is zero.
		/// </summary>
		private uint TimerCount = 0;

		public WwisePrefabInitiationTriggerList()
			: base()
		{
		}

		public override void awake()
		{
			foreach (WwisePrefabInitiationTriggerElement element in this.List)
			{
				for (int i = 0; i < element.TriggerIdList.Count; i++)
				{
					string triggerId = element.TriggerIdList[i];

					// Empty names store uint.MaxValue, which keeps the hash list aligned with the
					// name list.
					uint triggerIdHash = uint.MaxValue;

					if (via.str.length(triggerId) > 0)
					{
						triggerIdHash = via.str.makeHash(triggerId);
					}

					element.TriggerIdHashList.Add(triggerIdHash);
				}

				element.DeleteTriggerIdHashList.Capacity = element.DeleteTriggerIdList.Count;

				for (int i = 0; i < element.DeleteTriggerIdList.Count; i++)
				{
					string deleteTriggerId = element.DeleteTriggerIdList[i];

					uint deleteTriggerIdHash = uint.MaxValue;

					if (via.str.length(deleteTriggerId) > 0)
					{
						deleteTriggerIdHash = via.str.makeHash(deleteTriggerId);
					}

					element.DeleteTriggerIdHashList.Add(deleteTriggerIdHash);
				}
			}
		}

		public override void update()
		{
			if (this.TimerCount > 0)
			{
				float elapsedSecond = via.Application.ElapsedSecond;

				foreach (WwisePrefabInitiationTriggerElement element in this.List)
				{
					if (element.Timer == true)
					{
						element.TimeLeft -= elapsedSecond;

						// The instance is destroyed only once TimeLeft drops below zero. With
						// DeleteTimer 2.0 and 0.5 s frames, TimeLeft hits 0.0 after four frames
						// and the instance goes on the fifth.
						if (0.0f > element.TimeLeft)
						{
							via.GameObject.destroy(element.PrefabInstance);

							element.Instantiated = false;
							element.Timer = false;
							element.TimeLeft = 0.0f;

							this.TimerCount--;
						}
					}
				}
			}
		}

		public override void onDestroy()
		{
			foreach (WwisePrefabInitiationTriggerElement element in this.List)
			{
				if (element.Instantiated == true)
				{
					via.GameObject.destroy(element.PrefabInstance);
				}
			}
		}

		public void trigger(string triggerId)
		{
			this.trigger(via.str.makeHash(triggerId));
		}

		public void trigger(uint triggerId)
		{
			foreach (WwisePrefabInitiationTriggerElement element in this.List)
			{
				for (int i = 0; i < element.TriggerIdHashList.Count; i++)
				{
					// Elements that already have an instance are skipped, so repeated triggers do
					// not stack copies.
					if (element.TriggerIdHashList[i] == triggerId && element.Instantiated == false)
					{
						element.PrefabInstance = element.Prefab.instantiate
							(this.GameObject.Transform.Position + element.Offset);
						element.PrefabInstance.Transform.Parent = this.GameObject.Transform;

						element.Instantiated = true;

						if (element.DeleteType == WwisePrefabInitiationTriggerElement.DeleteTypeEnum.Timer)
						{
							element.Timer = true;
							element.TimeLeft = element.DeleteTimer;

							this.TimerCount++;
						}
					}
				}

				if (element.DeleteType == WwisePrefabInitiationTriggerElement.DeleteTypeEnum.Trigger)
				{
					for (int i = 0; i < element.DeleteTriggerIdHashList.Count; i++)
					{
						if (element.DeleteTriggerIdHashList[i] == triggerId && element.Instantiated == true)
						{
							via.GameObject.destroy(element.PrefabInstance);

							element.Instantiated = false;
						}
					}
				}
			}
		}
	};
};
