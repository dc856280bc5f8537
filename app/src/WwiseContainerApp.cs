/*
 * Extends WwiseContainer in three ways: it reads a detection level from request free-area data,
 * adds string-name trigger overloads, and forwards received trigger ids to sibling list
 * components. In awake it caches a WwisePrefabInitiationTriggerList and a
 * WwiseSetStateListTriggerList from the same GameObject, and it subscribes received to Received
 * only when at least one was found. Every trigger overload ends in a base trigger call with a
 * fresh RequestInfo from getRequestInfo. String names are hashed with via.str.makeHash first, so a
 * name and its hash select the same trigger.
 */
using via;
using via.attribute;
using via.behavior;
using via.wwise;

namespace app
{
	[MenuCategory("Behavior/Wwise/")]
	public class WwiseContainerApp : WwiseContainer
	{
		// 検知レベル
		public enum Level : int
		{
			/// <summary>
			/// Values run upward from zero, so Lv3 is 3. getDetectionLevel casts the raw free-area
			/// value straight to this enum, so a stored value above 5 gives an unnamed Level.
			/// </summary>
			Lv0 = 0,
			Lv1,
			Lv2,
			Lv3,
			Lv4,
			Lv5,
		};

		// FreeAreaId予約値
		// 検知レベル
		private readonly static byte FreeAreaNoDetectionLv = 0;

		/// <summary>
		/// Cached in awake and may stay null; received tests each one before use.
		/// </summary>
		private WwisePrefabInitiationTriggerList PrefabInitiationTriggerList;
		private WwiseSetStateListTriggerList SetStateListTriggerList;

		public WwiseContainerApp()
			: base()
		{
		}

		public override void awake()
		{
			base.awake();

			this.PrefabInitiationTriggerList = this.GameObject.getComponent<WwisePrefabInitiationTriggerList>();
			this.SetStateListTriggerList = this.GameObject.getComponent<WwiseSetStateListTriggerList>();
			// With neither component present, Received is never hooked and received is never
			// called from the container.
			if ((this.PrefabInitiationTriggerList || this.SetStateListTriggerList) == true)	// Closureに渡す為、下記で判定できない。
			{
				this.Received += received;
			}
		}

		/// <summary>
		/// When both lists exist, the same id goes to both, prefab list first.
		/// </summary>
		public void received(uint triggerId)
		{
			if (this.PrefabInitiationTriggerList)
			{
				this.PrefabInitiationTriggerList.trigger(triggerId);
			}
			if (this.SetStateListTriggerList)
			{
				this.SetStateListTriggerList.trigger(triggerId);
			}
		}

		public override void onDestroy()
		{
		}

		// 検知レベル
		public static WwiseContainerApp.Level getDetectionLevel(RequestInfo info)
		{
			// Reads the free-area value at index FreeAreaNoDetectionLv (0) and casts it to Level;
			// the PostedEventInfo overload below does the same.
			return (WwiseContainerApp.Level)(info.FreeAreaInfo.getFreeArea(WwiseContainerApp.FreeAreaNoDetectionLv));
		}
		public static WwiseContainerApp.Level getDetectionLevel(PostedEventInfo info)
		{
			return (WwiseContainerApp.Level)(info.FreeAreaInfo.getFreeArea(WwiseContainerApp.FreeAreaNoDetectionLv));
		}


		public void triggerByFsm(string triggerIdName, System.Action<RequestInfo> endOfEventCallback)
		{
			base.triggerByFsm(via.str.makeHash(triggerIdName), this.getRequestInfo(endOfEventCallback));
		}

		/// <summary>
		/// Each string overload hashes the name and calls its uint twin, which adds the request
		/// info; trigger("X", cb) and trigger(makeHash("X"), cb) post the same request.
		/// </summary>
		public void trigger(string triggerIdName, System.Action<RequestInfo> endOfEventCallback)
		{
			this.trigger(via.str.makeHash(triggerIdName), endOfEventCallback);
		}

		public void trigger(uint triggerId, System.Action<RequestInfo> endOfEventCallback)
		{
			base.trigger(triggerId, this.getRequestInfo(endOfEventCallback));
		}

		public void trigger(string triggerIdName, GameObject positionGameObjectPtr, System.Action<RequestInfo> endOfEventCallback)
		{
			this.trigger(via.str.makeHash(triggerIdName), positionGameObjectPtr, endOfEventCallback);
		}

		public void trigger(uint triggerId, GameObject positionGameObjectPtr, System.Action<RequestInfo> endOfEventCallback)
		{
			base.trigger(triggerId, positionGameObjectPtr, this.getRequestInfo(endOfEventCallback));
		}

		public void trigger(string triggerIdName, vec3 position, System.Action<RequestInfo> endOfEventCallback)
		{
			this.trigger(via.str.makeHash(triggerIdName), position, endOfEventCallback);
		}

		public void trigger(uint triggerId, vec3 position, System.Action<RequestInfo> endOfEventCallback)
		{
			base.trigger(triggerId, position, this.getRequestInfo(endOfEventCallback));
		}

		public void trigger(GameObject targetGameObject, string triggerIdName, System.Action<RequestInfo> endOfEventCallback)
		{
			this.trigger(targetGameObject, via.str.makeHash(triggerIdName), endOfEventCallback);
		}

		public void trigger(GameObject targetGameObject, uint triggerId, System.Action<RequestInfo> endOfEventCallback)
		{
			base.trigger(targetGameObject, triggerId, this.getRequestInfo(endOfEventCallback));
		}

		public void trigger(GameObject targetGameObject, string triggerIdName, GameObject positionGameObjectPtr, System.Action<RequestInfo> endOfEventCallback)
		{
			this.trigger(targetGameObject, via.str.makeHash(triggerIdName), positionGameObjectPtr, endOfEventCallback);
		}

		public void trigger(GameObject targetGameObject, uint triggerId, GameObject positionGameObjectPtr, System.Action<RequestInfo> endOfEventCallback)
		{
			base.trigger(targetGameObject, triggerId, positionGameObjectPtr, this.getRequestInfo(endOfEventCallback));
		}

		public void trigger(GameObject targetGameObject, string triggerIdName, vec3 position, System.Action<RequestInfo> endOfEventCallback)
		{
			this.trigger(targetGameObject, via.str.makeHash(triggerIdName), position, endOfEventCallback);
		}

		public void trigger(GameObject targetGameObject, uint triggerId, vec3 position, System.Action<RequestInfo> endOfEventCallback)
		{
			base.trigger(targetGameObject, triggerId, position, this.getRequestInfo(endOfEventCallback));
		}

		/// <summary>
		/// A new RequestInfo is built per call, so requests never share callbacks; with a null
		/// callback EndOfEventCallback is left unset.
		/// </summary>
		private RequestInfo getRequestInfo(System.Action<RequestInfo> endOfEventCallback)
		{
			RequestInfo requestInfo = new RequestInfo();

			if (endOfEventCallback != null)
			{
				// The wrapper captures endOfEventCallback and passes the finished request info
				// through unchanged.
				requestInfo.EndOfEventCallback += delegate (RequestInfo ri)
					{
						endOfEventCallback(ri);
					};
			}

			return requestInfo;
		}
	};
};
