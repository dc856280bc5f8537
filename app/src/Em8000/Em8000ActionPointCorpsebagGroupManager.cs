/*
 * Manages child corpsebag group components around the object found by EnemyID.Em8000. Setup resets
 * every child group, gives each groupable corpsebag prop to the closest group, and keeps only the
 * groups whose isValid is true afterwards. While active, it asks one group at a time, in turn, to
 * run a path query from the enemy object. When that query reports back, it recomputes, for each
 * filter, which group holds the closest corpsebag, and getNearestCorpsebagObject reads that
 * result. LockObj guards the group array, the index and the result table, which the per-frame code
 * and the query callback share.
 */
using System;
using System.Collections.Generic;
using via.navigation;
using via;
using via.attribute;

using app.Em3000;

namespace app.Em8000
{
	/// <summary>
	/// [app.Em8000ActionPointCorpsebagGroupManager]
	/// </summary>
	public class Em8000ActionPointCorpsebagGroupManager : DoomsUpdater
	{
		/// <summary>
		/// Holds, per filter, the group with the smallest reported distance; a filter keeps its old
		/// entry when no group reports one, and it is emptied by delete().
		/// </summary>
		private Dictionary<Em8000ActionPointCorpsebagGroup.NearestCorpsebagFilter, Info> DictFilterNearestInfo
			= new Dictionary<Em8000ActionPointCorpsebagGroup.NearestCorpsebagFilter, Info>();

		[IgnoreDataMember]
		[ReadOnly (true)]
		private float[] Debug_DistArray_None
		{
			get
			{
				return null;
			}
		}

		[IgnoreDataMember]
		[ReadOnly (true)]
		private float[] Debug_DistArray_GeneratableMolded
		{
			get
			{
				return null;
			}
		}

		[IgnoreDataMember]
		[ReadOnly (true)]
		private float[] Debug_DistArray_GetableScissors
		{
			get
			{
				return null;
			}
		}

		private object LockObj = new object ();

		/// <summary>
		/// Holds the groups left after setup, or null when setup kept none or after delete().
		/// doUpdate indexes it without a null check, because IsSuccessSetup is true only when it is
		/// non-empty.
		/// </summary>
		private Em8000ActionPointCorpsebagGroup[] ActionPointCorpsebagGroupArray = null;

		/// <summary>
		/// Sets how many doUpdate calls pass between query requests; with the default of 5, a query
		/// is requested at most every fifth frame.
		/// </summary>
		[DataMember]
		[Slider (1,10)]
		private uint UpdateFrameSequence = 5;
		private via.GameObject ObjEm8000 = null;
		private int MyUpdateSequenceCount = 0;

		/// <summary>
		/// Index of the group that gets the next query. Only the query callback advances it, so if
		/// a request fails to start, the same group is tried again next time.
		/// </summary>
		private int MyUpdateIdx = 0;
		private bool IsUpdateQuery = false;

		private bool IsSuccessSetup = false;
		private bool IsActive = false;

		[DataMember]
		private bool IsDebugDraw = false;

		[DataMember]
		private bool IsDebugDisp = false;

		protected override void doUpdate ()
		{
			base.doUpdate ();

			if (!IsSuccessSetup)
			{
				return;
			}

			// The counter keeps rising while a query is pending or the manager is inactive, so a
			// request is made on the first frame those conditions clear.
			MyUpdateSequenceCount ++;
			if (MyUpdateSequenceCount < UpdateFrameSequence)
			{
				return;
			}

			if (IsUpdateQuery)
			{
				return;
			}
			
			if (!IsActive)
			{
				return;
			}

			MyUpdateSequenceCount = 0;

			// The callback ignores the report; it moves to the next group and rebuilds the nearest
			// table. Example with 3 groups: index 2 becomes 3, which is not below the length, so
			// it wraps to 0.
			QueryReport handlerQueryPath = delegate(PathQueryReport report)
			{
				lock (LockObj)
				{
					// delete() may have cleared the array while the query was pending; in that
					// case only the pending flag is reset.
					if (ActionPointCorpsebagGroupArray == null || ActionPointCorpsebagGroupArray.Length == 0)
					{
						IsUpdateQuery = false;
						return;
					}

					MyUpdateIdx ++;

					if (ActionPointCorpsebagGroupArray.Length <= MyUpdateIdx)
					{
						MyUpdateIdx = 0;
					}

					// updateNearest takes LockObj again; C# locks are re-entrant on the same
					// thread, so the nested lock does not block.
					updateNearest ();

					IsUpdateQuery = false;
				}
			};

			// The pending flag takes requestQuery's result. If no query starts, no callback is
			// awaited, and the next attempt comes after another UpdateFrameSequence frames.
			IsUpdateQuery = ActionPointCorpsebagGroupArray[MyUpdateIdx].requestQuery (ObjEm8000, handlerQueryPath);
		}

		protected override void doLateUpdate ()
		{
			base.doLateUpdate ();

			if (!IsSuccessSetup)
			{
				return;
			}

			if (!IsActive)
			{
				return;
			}
		}

		/// <summary>
		/// Returns null when the filter has no entry yet. The stored distance is not used here: the
		/// stored group is asked again for its current nearest info, so the result reflects that
		/// group's latest state.
		/// </summary>
		public via.GameObject getNearestCorpsebagObject (Em8000ActionPointCorpsebagGroup.NearestCorpsebagFilter filter)
		{
			lock (LockObj)
			{
				if (!DictFilterNearestInfo.ContainsKey (filter))
				{
					return null;
				}

				Info info = DictFilterNearestInfo[filter];
				if (info.ActionPoint == null)
				{
					return null;
				}

				Em8000ActionPointCorpsebagGroup.Info info2 = info.ActionPoint.getNearestInfo (filter);
				if (info2 == null)
				{
					return null;
				}

				Em8000Corpsebag corpsebag = info2.Corpsebag;
				if (corpsebag == null)
				{
					return null;
				}

				return corpsebag.GameObject;
			}
		}

		public void requestSetup ()
		{
			if (IsSuccessSetup)
			{
				return;
			}
			IsSuccessSetup = setup ();
		}
		
		/// <summary>
		/// Runs setup under LockObj so the query callback cannot run updateNearest during the
		/// rebuild, and restarts the rotation at the first group.
		/// </summary>
		public void reSetup ()
		{
			lock (LockObj)
			{
				IsSuccessSetup = false;
				MyUpdateIdx = 0;
				IsSuccessSetup = setup ();
			}
		}

		public void setActive (bool isActive)
		{
			IsActive = isActive;
		}

		/// <summary>
		/// Calls delete() on each non-null group, then drops all references and flags, so doUpdate
		/// does nothing until setup succeeds again.
		/// </summary>
		public void delete ()
		{
			lock (LockObj)
			{
				if (ActionPointCorpsebagGroupArray != null)
				{
					foreach (Em8000ActionPointCorpsebagGroup group in ActionPointCorpsebagGroupArray)
					{
						if (group == null)
						{
							continue;
						}

						group.delete ();
					}
				}

				ActionPointCorpsebagGroupArray = null;
				ObjEm8000 = null;
				DictFilterNearestInfo = new Dictionary<Em8000ActionPointCorpsebagGroup.NearestCorpsebagFilter, Info>();
				IsUpdateQuery = false;
				IsSuccessSetup = false;
				IsActive = false;
			}
		}

		/// <summary>
		/// Compares squared distances, which keep the same order as real distances without taking a
		/// square root. On a tie, the earlier group wins. groupArray must be non-empty; setup
		/// checks this before calling.
		/// </summary>
		private Em8000ActionPointCorpsebagGroup getNearestActionPointCorpsebagGroup (Em8000Corpsebag corpsebag, Em8000ActionPointCorpsebagGroup[] groupArray)
		{
			float distance = Single.MaxValue;
			Em8000ActionPointCorpsebagGroup nearestGroup = groupArray[0];

			foreach (Em8000ActionPointCorpsebagGroup group in groupArray)
			{
				float dist = MathEx.distanceSq (corpsebag.GameObject.Transform.Position, group.GameObject.Transform.Position);
				if (dist < distance)
				{
					distance = dist;
					nearestGroup = group;
				}
			}

			return nearestGroup;
		}

		/// <summary>
		/// For each filter value from 0 to 2 that the enum defines, keeps the group with the
		/// smallest reported distance. The starting Info holds Single.MaxValue, so any finite
		/// report replaces it, and a later group must be strictly closer to win. Example: reports
		/// of 4.0, 2.5 and 2.5 pick the second group.
		/// </summary>
		private void updateNearest ()
		{
			lock (LockObj)
			{
				for (int numFilter = 0; numFilter < 3; numFilter ++)
				{
					if (!Enum.IsDefined (typeof (Em8000ActionPointCorpsebagGroup.NearestCorpsebagFilter), numFilter))
					{
						continue;
					}

					Em8000ActionPointCorpsebagGroup.NearestCorpsebagFilter filter
						= (Em8000ActionPointCorpsebagGroup.NearestCorpsebagFilter)Enum.ToObject (typeof (Em8000ActionPointCorpsebagGroup.NearestCorpsebagFilter), numFilter);

					Info info = new Info ();

					for (int groupIndex = 0; groupIndex < ActionPointCorpsebagGroupArray.Length; groupIndex ++)
					{
						Em8000ActionPointCorpsebagGroup.Info actionPointGroupInfo = ActionPointCorpsebagGroupArray[groupIndex].getNearestInfo (filter);

						if (actionPointGroupInfo != null)
						{
							if (info.Distance > actionPointGroupInfo.Distance)
							{
								info = new Info (ActionPointCorpsebagGroupArray[groupIndex], actionPointGroupInfo.Distance);
							}
						}
					}

					if (info.ActionPoint != null)
					{
						DictFilterNearestInfo[filter] = info;
					}
				}
			}
		}

		/// <summary>
		/// The order matters: groups are reset before corpsebags are added, notifyEndAddCorpsebag
		/// runs after all adds, and validity is checked last. Returns false if the ObjectManager,
		/// the child groups or the Em8000 object is missing, or if no group stays valid.
		/// </summary>
		private bool setup ()
		{
			if (SingletonBehavior<ObjectManager>.Instance == null)
			{
				return false;
			}

			Em8000ActionPointCorpsebagGroup[] actionPointArray = Util.getComponentsInChildren<Em8000ActionPointCorpsebagGroup> (GameObject);
			if (actionPointArray.Length == 0)
			{
				return false;
			}

			foreach (Em8000ActionPointCorpsebagGroup actionPointGroup in actionPointArray)
			{
				actionPointGroup.requestReset ();
			}

			ObjEm8000 = SingletonBehavior<ObjectManager>.Instance.findObject (new ObjectID (EnemyID.Em8000), null);
			if (ObjEm8000 == null)
			{
				return false;
			}

			List<GameObject> objListCorpsbag = SingletonBehavior<ObjectManager>.Instance.findObjectList (new ObjectID (Group.Prop, "Em8000Corpsebag"), null);

			foreach (GameObject corpsebagObj in objListCorpsbag)
			{
				Em8000Corpsebag corpsebag = corpsebagObj.getComponent<Em8000Corpsebag> ();
				if (!corpsebag.IsGroupable)
				{
					continue;
				}
				Em8000ActionPointCorpsebagGroup actionPoint = getNearestActionPointCorpsebagGroup (corpsebag, actionPointArray);
				actionPoint.addCorpsebag (corpsebag);
			}

			foreach (Em8000ActionPointCorpsebagGroup actionPointCorpebagGroup in actionPointArray)
			{
				actionPointCorpebagGroup.notifyEndAddCorpsebag ();
			}

			//リストから削除
			List<Em8000ActionPointCorpsebagGroup> actionPointCorpebagGroupList = new List<Em8000ActionPointCorpsebagGroup> ();
			actionPointCorpebagGroupList.AddRange (actionPointArray);

			if (actionPointCorpebagGroupList.Count == 0)
			{
				return false;
			}

			actionPointCorpebagGroupList.RemoveAll (delegate(Em8000ActionPointCorpsebagGroup group)
			{
				return (!group.isValid);
			});

			actionPointArray = actionPointCorpebagGroupList.ToArray ();
			ActionPointCorpsebagGroupArray = (actionPointArray != null && actionPointArray.Length > 0) ? (actionPointArray) : (null);
			return (ActionPointCorpsebagGroupArray != null);
		}

		/// <summary>
		/// Pairs a group with its reported distance; the default pairs no group with
		/// Single.MaxValue, so any real distance beats it.
		/// </summary>
		private class Info
		{
			private Em8000ActionPointCorpsebagGroup MyActionPoint = null;

			[IgnoreDataMember]
			public Em8000ActionPointCorpsebagGroup ActionPoint
			{
				get
				{
					return MyActionPoint;
				}
			}

			[IgnoreDataMember]
			public float Distance
			{
				get
				{
					return MyDistance;
				}
			}

			private float MyDistance = Single.MaxValue;

			public Info ()
				: this (null, Single.MaxValue)
			{
			}

			public Info (Em8000ActionPointCorpsebagGroup actionPoint, float distance)
			{
				MyActionPoint = actionPoint;
				MyDistance = distance;
			}
		}
	}
}
