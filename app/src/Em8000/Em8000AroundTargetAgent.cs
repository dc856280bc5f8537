/*
 * Keeps this object on a target and checks from there whether paths exist to its child points,
 * then uses the results to place two prop objects. activate stores the target and resets every
 * point. Each late update then copies the target's position and rotation and, one point at a time
 * in a cycle, asks AINavigationHelper whether a path exists; doUpdate ticks the task updater that
 * drives those queries. getPlayerLegParent and getCrestParent pick a point that has a path and is
 * not being queried, then move a named prop to a position and rotation taken from that point
 * according to Type. doAwake must run before doStart, and doStart before activate, since each
 * needs what the one before it builds.
 */
using System;
using System.Collections.Generic;
using via.navigation;
using via;
using via.attribute;

using app.AI;

namespace app.Em8000
{
	/// <summary>
	/// [app.Em8000AroundTargetAgent]
	/// </summary>
	[UpdateOrder (0)]
	public class Em8000AroundTargetAgent : DoomsUpdater
	{
		public enum Direction
		{
			Front = 0,
			Back,
			Left,
			Right,
			FrontLeft,
			FrontRight,
			BackLeft,
			BackRight,
		}

		public enum DistanceGroup
		{
			Near = 0,
			Middle,
			Far,
		}

		/// <summary>
		/// Maps a distance group to the radius at which setupPoint places points of that group from
		/// this object.
		/// </summary>
		private class DistanceParameter
		{
			public DistanceGroup Group;
			public float Distance = 1.0f;

			public DistanceParameter ()
				: this (DistanceGroup.Near, 1.0f)
			{
			}

			public DistanceParameter (DistanceGroup group, float distance)
			{
				Group = group;
				Distance = distance;
			}
		}

		/// <summary>
		/// Offset and rotation used as defaults for a placed prop. The no-argument form uses a zero
		/// offset and the rotation between two identical axes, which is no turn.
		/// </summary>
		private class PositionParameter
		{
			public via.vec3 Position{ get { return MyPosition; } }
			public via.Quaternion Rotation { get { return MyRotation; } }

			[DisplayName ("Position")]
			[DataMember]
			private via.vec3 MyPosition;

			[DataMember]
			[DisplayName ("RotationAxis")]
			private via.Quaternion MyRotation;

			public PositionParameter ()
				: this (via.vec3.Zero, via.quaternion.makeRotationArc (via.vec3.AxisY, via.vec3.AxisY))
			{
			}

			public PositionParameter (via.vec3 position, via.Quaternion rotation)
			{
				MyPosition = position;
				MyRotation = rotation;
			}
		}

		/// <summary>
		/// Number of late updates a query may stay pending before it is abandoned and the cycle
		/// moves on.
		/// </summary>
		private const uint ThreashouldInsuranceFrameCount = 60;

		public enum SelectType
		{
			CurrentPointPos = 0,
			QueryPointPos,
			QueryNodePos,
			BlendQueryPos,
			RayCastPos
		}

		public bool IsActive
		{
			get;
			private set;
		}

		private GameObject ObjTarget = null;
		private GameObject ObjLegParent = null;
		private GameObject ObjCrestParent = null;

		private List<Em8000AroundTargetAgentPoint> PointList = null;
		private AINavigationHelper Navigation = null;
		private Em8000AroundTargetAgentPoint CurrentQueryPoint = null;
		private AITaskUpdater TaskUpdater = new AITaskUpdater ();
		/// <summary>
		/// Index returned when the filter set is registered. It stays -1 when there is no filter
		/// set, and then the query's filter group is left unset.
		/// </summary>
		private int MyFilterIndex = -1;

		/// <summary>
		/// True from the moment a query is issued until finishQuery runs; only one query is pending
		/// at a time.
		/// </summary>
		private bool IsQuery = false;

		/// <summary>
		/// Position in PointList of the next point to query; finishQuery advances it and
		/// getNextQueryPoint wraps it.
		/// </summary>
		private int QueryIndex = 0;

		private FilterSet MyFilterSet = null;

		private PathQueryInfo MyPathQueryInfo = null;

		private uint MyQueryUpdateCount = 0;

		/// <summary>
		/// Minimum number of late updates between query attempts; with the default of 1, every late
		/// update may start one.
		/// </summary>
		[SliderAttribute (1, 5)]
		[DataMember]
		private uint QueryUpdateFrequency = 1;

		/// <summary>
		/// With these values, a Far point with direction (1,0,0) sits at local (1.5,0,0).
		/// </summary>
		[DataMember]
		private List<DistanceParameter> DistanceParameterList = new List<DistanceParameter> ()
		{
			new DistanceParameter (DistanceGroup.Near, 0.5f),
			new DistanceParameter (DistanceGroup.Middle, 1.0f),
			new DistanceParameter (DistanceGroup.Far, 1.5f),
		};

		[DataMember]
		private NavigationPathQueryInfoData MyPathQueryInfoData = new NavigationPathQueryInfoData ();

		[DataMember]
		private PositionParameter LegDefaultParameter = new PositionParameter ();

		[DataMember]
		private PositionParameter CrestDefaultParameter = new PositionParameter ();

		/// <summary>
		/// Chooses which of the point's stored results gives the prop position; with RayCastPos it
		/// also switches to ray-cast normals and rotated offsets.
		/// </summary>
		[DataMember]
		private SelectType Type = SelectType.BlendQueryPos;

		[DataMember]
		[DisplayName ("IsDebugDrawEditUpdate")]
		private bool Debug_IsDebugDrawEditUpdate = false;

		[DataMember]
		[DisplayName ("IsDebugDraw")]
		private bool Debug_IsDebugDraw = false;

		protected override void doAwake ()
		{
			base.doAwake ();

			Navigation = new AINavigationHelper (this);
			TaskUpdater.addTask (Navigation);
		}

		protected override void doStart ()
		{
			base.doStart ();

			setupPoint ();
			setupNavigationFilter ();
		}

		/// <summary>
		/// Ticks navigation tasks every frame, even when inactive, so callbacks from a pending
		/// query can still arrive; the flag is cleared when no point is current.
		/// </summary>
		protected override void doUpdate ()
		{
			base.doUpdate ();

			TaskUpdater.updateBefore ();

			TaskUpdater.updateAfter ();

			if (CurrentQueryPoint == null)
			{
				IsQuery = false;
			}
		}

		protected override void doLateUpdate ()
		{
			base.doLateUpdate ();

			if (!IsActive)
			{
				return;
			}

			updatePosition ();
			updateQueryPath ();
		}

		protected override void doOnDestroy ()
		{
			base.doOnDestroy ();

			TaskUpdater.cleanup ();
		}

		protected override void doEditUpdate ()
		{
			base.doEditUpdate ();
		}

		/// <summary>
		/// Refuses, with an error line, a second activation, a null target or a missing point list.
		/// Otherwise it resets every point before storing the target.
		/// </summary>
		public void activate (GameObject objTarget)
		{
			if (IsActive)
			{
				via.debug.errorLine ("[" + GetType().ToString () + "]Already Active !!");
				return;
			}

			if (objTarget == null)
			{
				via.debug.errorLine ("[" + GetType().ToString () + "]objTarget is null !!");
				return;
			}

			if (PointList == null || PointList.Count == 0)
			{
				via.debug.errorLine ("[" + GetType().ToString () + "]PointList is null or empty !!");
				return;
			}

			PointList.ForEach (delegate(Em8000AroundTargetAgentPoint point)
			{
				point.resetParameter ();
			});

			ObjTarget = objTarget;
			IsActive = true;
		}

		public void deactivate ()
		{
			if (!IsActive)
			{
				via.debug.errorLine ("[" + GetType().ToString () + "]Already Deactive !!");
				return;
			}

			IsActive = false;
			ObjTarget = null;
		}

		/// <summary>
		/// Looks up the prop on every call. It is moved to the computed placement, or to this
		/// object's own transform when no point qualifies or the chosen point lacks a position or
		/// normal. Returns null if the prop is not found.
		/// </summary>
		public via.GameObject getPlayerLegParent (Func<List<Em8000AroundTargetAgentPoint>, Em8000AroundTargetAgentPoint> selectFunc = null)
		{
			ObjLegParent = SingletonBehavior<ObjectManager>.Instance.findObject (new ObjectID (Group.Prop, "Em8000PlayerLegParent"), null);

			if (ObjLegParent != null)
			{
				PositionParameter parameter = getPositionParameter (LegDefaultParameter, selectFunc);
				if (parameter != null)
				{
					ObjLegParent.Transform.Position = parameter.Position;
					ObjLegParent.Transform.Rotation = parameter.Rotation;
				}
				else
				{
					ObjLegParent.Transform.Position = GameObject.Transform.Position;
					ObjLegParent.Transform.Rotation = GameObject.Transform.Rotation;
				}
			}

			return ObjLegParent;
		}

		public via.GameObject getCrestParent (Func<List<Em8000AroundTargetAgentPoint>, Em8000AroundTargetAgentPoint> selectFunc = null)
		{
			ObjCrestParent = SingletonBehavior<ObjectManager>.Instance.findObject (new ObjectID (Group.Prop, "Em8000CrestParent"), null);

			if (ObjCrestParent != null)
			{
				PositionParameter parameter = getPositionParameter (CrestDefaultParameter, selectFunc);
				if (parameter != null)
				{
					ObjCrestParent.Transform.Position = parameter.Position;
					ObjCrestParent.Transform.Rotation = parameter.Rotation;
				}
				else
				{
					ObjCrestParent.Transform.Position = GameObject.Transform.Position;
					ObjCrestParent.Transform.Rotation = GameObject.Transform.Rotation;
				}
			}

			return ObjCrestParent;
		}

		/// <summary>
		/// Collects the child points, keeps those whose IsActive is true at start, calls setup on
		/// each and then moves it outward from this object.
		/// </summary>
		private void setupPoint ()
		{
			PointList = null;

			Em8000AroundTargetAgentPoint[] pointArray = Util.getComponentsInChildren<Em8000AroundTargetAgentPoint> (GameObject);
			if (pointArray != null && pointArray.Length > 0)
			{
				List<Em8000AroundTargetAgentPoint> pointList = new List<Em8000AroundTargetAgentPoint> ();
				pointList.AddRange (pointArray);

				if (pointList != null && pointList.Count > 0)
				{
					pointList.RemoveAll (delegate(Em8000AroundTargetAgentPoint point)
					{
						return !point.IsActive;
					});

					PointList = pointList;
				}
			}

			if (PointList == null || PointList.Count == 0)
			{
				return;
			}

			PointList.ForEach (delegate(Em8000AroundTargetAgentPoint point)
			{
				point.setup ();

				//方向指定無しなら移設しない
				if (point.normalizedDirection == via.vec3.Zero)
				{
					point.GameObject.Transform.LocalPosition = via.vec3.Zero;
					return;
				}

				//指定した距離から移設
				DistanceParameter parameter = DistanceParameterList.Find (delegate(DistanceParameter distanceParameter)
				{
					return (distanceParameter.Group == point.DistanceGroup);
				});
				// A group missing from DistanceParameterList gives a distance of 0, which leaves
				// the point at this object's origin.
				float dist = (parameter == null) ? (0.0f) : (parameter.Distance);

				point.GameObject.Transform.LocalPosition = (point.normalizedDirection * dist);
			});
		}

		/// <summary>
		/// Builds the query settings once. If MyPathQueryInfoData is null, MyPathQueryInfo stays
		/// null and queries use the helper's overload without query info.
		/// </summary>
		private void setupNavigationFilter ()
		{
			if (MyPathQueryInfoData != null)
			{
				MyFilterSet = (MyPathQueryInfoData.FilterSetHandle != null) ?
					MyPathQueryInfoData.FilterSetHandle.FilterSet : null;
				if (MyFilterSet != null)
				{
					MyFilterIndex = Navigation.addFilterSet (MyFilterSet);
				}

				PathQueryInfo queryInfo = new PathQueryInfo ();

				if (0 <= MyFilterIndex)
				{
					queryInfo.FilterGroup = (uint)MyFilterIndex;
				}
				queryInfo.FilterTarget = MyPathQueryInfoData.FilterTarget;
				queryInfo.InterruptDist = MyPathQueryInfoData.InterruptDistance;

				MyPathQueryInfo = queryInfo;
			}
		}

		private void updatePosition ()
		{
			if (ObjTarget == null)
			{
				return;
			}

			GameObject.Transform.Position = ObjTarget.Transform.Position;
			GameObject.Transform.Rotation = ObjTarget.Transform.Rotation;
		}

		/// <summary>
		/// Counts late updates since the last query started. Past 60, the pending query is
		/// abandoned and the next one is issued at once; below QueryUpdateFrequency, nothing
		/// happens. Example with a frequency of 3: counts 1 and 2 return, and count 3 may issue a
		/// query.
		/// </summary>
		private void updateQueryPath ()
		{
			MyQueryUpdateCount ++;

			if (MyQueryUpdateCount > ThreashouldInsuranceFrameCount)
			{
				via.debug.errorLine ("[" + GetType().ToString () + "]MyQueryUpdateCount > ThreashouldInsuranceFrameCount !! : finishQuery()");
				finishQuery ();
			}
			else if (MyQueryUpdateCount < QueryUpdateFrequency)
			{
				return;
			}

			if (IsQuery)
			{
				return;
			}

			CurrentQueryPoint = getNextQueryPoint ();
			if (CurrentQueryPoint == null)
			{
				return;
			}

			// Both internal handlers call finishQuery; the point's own handlers are combined after
			// them, so they run afterwards with the same argument.
			AINavigationHelper.DelegateExistPathSuccess handlerSuccess = delegate (via.navigation.map.PathInfo pathInfo)
			{
				finishQuery ();
			};

			AINavigationHelper.DelegateExistPathFail handlerFail = delegate (FailReport failReport)
			{
				finishQuery ();
			};

			AINavigationHelper.DelegateExistPathSuccess handlerUserSuccess = CurrentQueryPoint.getSuccessHandler ();
			AINavigationHelper.DelegateExistPathFail handlerUserFail = CurrentQueryPoint.getFailHandler ();

			if (handlerUserSuccess != null)
			{
				handlerSuccess += handlerUserSuccess;
			}

			if (handlerUserFail != null)
			{
				handlerFail += handlerUserFail;
			}

			if (MyPathQueryInfo != null)
			{
				Navigation.existPath (GameObject.Transform.Position, CurrentQueryPoint.GameObject.Transform.Position, handlerSuccess, handlerFail, MyPathQueryInfo);
			}
			else
			{
				Navigation.existPath (GameObject.Transform.Position, CurrentQueryPoint.GameObject.Transform.Position, handlerSuccess, handlerFail);
			}
			
			// Tells the point that a query began and whether ray-cast positions are in use.
			CurrentQueryPoint.notifyQueryStart (Type == SelectType.RayCastPos);

			// The counter restarts here, so the 60-frame limit measures time since this query
			// started.
			IsQuery = true;
			MyQueryUpdateCount = 0;
		}

		/// <summary>
		/// Does not advance the index; finishQuery does that. Example with 4 points: a QueryIndex
		/// of 4 wraps to 0.
		/// </summary>
		private Em8000AroundTargetAgentPoint getNextQueryPoint ()
		{
			if (PointList == null)
			{
				return null;
			}

			if (QueryIndex >= PointList.Count)
			{
				QueryIndex = 0;
			}

			return PointList[QueryIndex];
		}

		/// <summary>
		/// Candidates are points that have a path and no query in progress. If selectFunc is given
		/// it picks among them; otherwise one is drawn at random. Returns null when there are no
		/// candidates.
		/// </summary>
		private Em8000AroundTargetAgentPoint selectPoint (Func<List<Em8000AroundTargetAgentPoint>, Em8000AroundTargetAgentPoint> selectFunc = null)
		{
			if (PointList == null)
			{
				return null;
			}

			List<Em8000AroundTargetAgentPoint> pointList = PointList.FindAll (delegate(Em8000AroundTargetAgentPoint agent)
			{
				return (!agent.isQueryPath && agent.hasPath);
			});

			Em8000AroundTargetAgentPoint point = null;

			if (pointList != null && pointList.Count > 0)
			{
				point = (selectFunc != null) ? (selectFunc (pointList)) : (pointList[Util.getRandI (0, pointList.Count - 1)]);
			}

			return point;
		}

		/// <summary>
		/// Returns null when no point is chosen or the point lacks the position or normal that Type
		/// needs; the caller then falls back to this object's transform. Otherwise the result is
		/// the point position plus an offset.
		/// </summary>
		private PositionParameter getPositionParameter (PositionParameter defaultParameter, Func<List<Em8000AroundTargetAgentPoint>, Em8000AroundTargetAgentPoint> selectFunc = null)
		{
			Em8000AroundTargetAgentPoint point = selectPoint (selectFunc);
			
			if (point != null)
			{
				via.vec3? position = getPositionFromPoint (point);
				if (position == null)
				{
					return null;
				}

				via.Quaternion? rotation = getRotationFromPoint (point, defaultParameter.Rotation);
				if (rotation == null)
				{
					return null;
				}

				via.vec3 offset = getOffsetFromPoint (point, defaultParameter.Position);

				PositionParameter parameter = new PositionParameter (position.Value + offset, rotation.Value);
				return parameter;
			}

			return null;
		}

		private via.vec3? getPositionFromPoint (Em8000AroundTargetAgentPoint point)
		{
			//ポイント位置
			if (Type == SelectType.CurrentPointPos)
			{
				return point.GameObject.Transform.Position;
			}
			
			//クエリポイント位置を使用
			if (Type == SelectType.QueryPointPos)
			{
				via.vec3? position = (point.pointPos == null) ? (null) : (point.pointPos);
				if (position == null)
				{
					return null;
				}

				return position;
			}

			//クエリパス位置(1ポリ)を使用
			if (Type == SelectType.QueryNodePos)
			{
				via.vec3? position = (point.nodePos == null) ? (null) : (point.nodePos);
				if (position == null)
				{
					return null;
				}

				return position;
			}
			
			//クエリパス位置(3ポリ)を使用
			if (Type == SelectType.BlendQueryPos)
			{
				via.vec3? position = (point.blendPos == null) ? (null) : (point.blendPos);
				if (position == null)
				{
					return null;
				}

				return position;
			}
			
			//レイで見つけた位置を使用
			if (Type == SelectType.RayCastPos)
			{
				// Here hasRayCastPos decides whether the ray result is used, whereas the other
				// cases test the stored nullable value.
				via.vec3? position = (!point.hasRayCastPos) ? (null) : (point.rayCastPos);
				return position;
			}

			return null;
		}

		/// <summary>
		/// normalRotation turns the up axis onto the surface normal, and axisRotation turns the
		/// forward axis onto this object's facing, flattened to the horizontal plane. Both are
		/// combined with the default rotation. Without a normal, the result is null.
		/// </summary>
		private via.Quaternion? getRotationFromPoint (Em8000AroundTargetAgentPoint point, via.Quaternion defaultRotation)
		{
			via.vec3? normal = (Type == SelectType.RayCastPos) ? (point.rayCastNormal) : (point.nodeNormal);
			if (normal != null)
			{
				via.Quaternion normalRotation = via.quaternion.makeRotationArc (via.vec3.AxisY, normal.Value);

				via.vec3 temp = GameObject.Transform.AxisZ;
				temp.y = 0.0f;
				temp = MathEx.normalize (temp);

				via.Quaternion axisRotation = via.quaternion.makeRotationArc (via.vec3.AxisZ, temp);

				via.Quaternion rotation = defaultRotation * normalRotation * axisRotation;
				return rotation;
			}

			return null;
		}

		/// <summary>
		/// Only RayCastPos turns the default offset by the surface normal, so the offset follows
		/// the surface; every other type returns the default unchanged. Example: a (0,0.1,0) offset
		/// on a surface with normal (1,0,0) becomes (0.1,0,0).
		/// </summary>
		private via.vec3 getOffsetFromPoint (Em8000AroundTargetAgentPoint point, via.vec3 defaultOffset)
		{
			if (Type != SelectType.RayCastPos)
			{
				return defaultOffset;
			}

			via.vec3? normal = (Type == SelectType.RayCastPos) ? (point.rayCastNormal) : (point.nodeNormal);
			if (normal == null)
			{
				return defaultOffset;
			}

			via.Quaternion normalRotation = via.quaternion.makeRotationArc (via.vec3.AxisY, normal.Value);
			via.vec3 offset = via.vector.transform (defaultOffset, normalRotation);
			return offset;
		}

		/// <summary>
		/// Ends the current query on success, failure or timeout alike, and moves the cycle to the
		/// next point.
		/// </summary>
		private void finishQuery ()
		{
			QueryIndex ++;
			IsQuery = false;
		}

		[ActionAttribute]
		[DisplayName ("SetupAgent")]
		private void action_SetupAgent ()
		{
		}

		internal void debugDraw ()
		{
		}
	}
}
