/*
 * Follows a joint of the parent WpScissors and records which corpsebags it touches. onContact and
 * onSeparate add and remove bags in a list under LockObj, and getSensedCorpsebag gives WpScissors
 * the bag nearest this object. setup runs once in doStart, finding the owner on the parent and the
 * root and sensor joints on the owner; if it fails, lateUpdate never moves the sensor. Otherwise
 * each late update places this object DistanceByRoot away from the root joint.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Threading;
using via;
using via.attribute;
using via.physics;

namespace app
{
	[UpdateOrder(0)]
	public class WpScissorsSensor : DoomsBehavior, IColliders
	{
		[DataMember()]
		private String SensorJointRootName = "_01";

		[DataMember()]
		private String[] SensorJointNameArray = new String[] {
			"_200",
			"_202"
		};

		/// <summary>
		/// Distance from the root joint at which updatePosition places the sensor.
		/// </summary>
		[DataMember()]
		private Single DistanceByRoot = 1F;

		private WpScissors Owner;

		private Joint SensorJointRoot;

		private List<Joint> SensorJointList;

		private object LockObj = new object();

		/// <summary>
		/// Can hold the same bag twice if a contact is reported twice, and Remove in onSeparate
		/// drops only the first match.
		/// </summary>
		private List<Em3000.Em8000Corpsebag> CorpsebagList = new List<Em3000.Em8000Corpsebag>();

		private Boolean IsSuccessSetup;

		internal vec3 SensorJointRootPos {
			get {
				// Needs setup to have found the root joint.
				return this.SensorJointRoot.Position;
			}
		}

		protected override void doStart()
		{
			base.doStart();
			this.IsSuccessSetup = this.setup();
		}

		public override void lateUpdate()
		{
			base.lateUpdate();
			if (!this.IsSuccessSetup) {
				return;
			}
			this.updatePosition();
		}

		public void onContact(CollisionInfo collisionInfo)
		{
			// Only contacts whose other object has a corpsebag component are tracked.
			Em3000.Em8000Corpsebag em8000Corpsebag = collisionInfo.CollidableB.GameObject.getComponent<Em3000.Em8000Corpsebag>();
			if (em8000Corpsebag == null) {
				return;
			}
			Boolean lockTaken = false;
			try {
				Monitor.Enter(this.LockObj, ref lockTaken);
				this.CorpsebagList.Add(em8000Corpsebag);
			}
			finally {
				if (lockTaken) {
					Monitor.Exit(this.LockObj);
				}
			}
		}

		public void onOverlapping(CollisionInfo collisionInfo)
		{
		}

		public void onSeparate(CollisionInfo collisionInfo)
		{
			Em3000.Em8000Corpsebag em8000Corpsebag = collisionInfo.CollidableB.GameObject.getComponent<Em3000.Em8000Corpsebag>();
			if (em8000Corpsebag == null) {
				return;
			}
			Boolean lockTaken = false;
			try {
				Monitor.Enter(this.LockObj, ref lockTaken);
				this.CorpsebagList.Remove(em8000Corpsebag);
			}
			finally {
				if (lockTaken) {
					Monitor.Exit(this.LockObj);
				}
			}
		}

		internal List<Em3000.Em8000Corpsebag> getSensedCorpsebagList()
		{
			Boolean lockTaken = false;
			List<Em3000.Em8000Corpsebag> corpsebagList;
			try {
				Monitor.Enter(this.LockObj, ref lockTaken);
				// Returns the list itself rather than a copy, so the lock covers only reading the
				// reference.
				corpsebagList = this.CorpsebagList;
			}
			finally {
				if (lockTaken) {
					Monitor.Exit(this.LockObj);
				}
			}
			return corpsebagList;
		}

		internal Em3000.Em8000Corpsebag getSensedCorpsebag()
		{
			Boolean lockTaken = false;
			Em3000.Em8000Corpsebag result;
			try {
				Monitor.Enter(this.LockObj, ref lockTaken);
				// A single bag is returned as is. With several, the smallest squared distance to
				// this object wins and ties keep the earlier entry, so bags at squared distances 4
				// and 1 give the second.
				if (this.CorpsebagList == null || this.CorpsebagList.Count == 0) {
					result = null;
				} else if (this.CorpsebagList.Count == 1) {
					result = this.CorpsebagList[0];
				} else {
					Em3000.Em8000Corpsebag nearest = null;
					Single distanceMin = Single.MaxValue;
					this.CorpsebagList.ForEach(delegate(Em3000.Em8000Corpsebag corpsebag)
					{
						Single corpsebagDistSq = MathEx.distanceSq(base.GameObject.Transform.Position, corpsebag.GameObject.Transform.Position);
						if (distanceMin <= corpsebagDistSq) {
							return;
						}
						distanceMin = corpsebagDistSq;
						nearest = corpsebag;
					});
					result = nearest;
				}
			}
			finally {
				if (lockTaken) {
					Monitor.Exit(this.LockObj);
				}
			}
			return result;
		}

		/// <summary>
		/// 親やメンバの参照を取得する
		/// </summary>
		/// <returns></returns>
		private Boolean setup()
		{
			if (base.GameObject.Transform.Parent == null) {
				return false;
			}
			this.Owner = base.GameObject.Transform.Parent.GameObject.getComponent<WpScissors>();
			if (this.Owner == null) {
				return false;
			}
			Joint jointByName = this.Owner.GameObject.Transform.getJointByName(this.SensorJointRootName);
			if (jointByName == null) {
				return false;
			}
			this.SensorJointRoot = jointByName;
			List<Joint> sensorJoints = new List<Joint>();
			foreach (string jointName in this.SensorJointNameArray) {
				Joint jointByName2 = this.Owner.GameObject.Transform.getJointByName(jointName);
				// Missing sensor joints are skipped; setup fails only if none of them resolve.
				if (!(jointByName2 == null)) {
					sensorJoints.Add(jointByName2);
				}
			}
			if (sensorJoints.Count == 0) {
				return false;
			}
			this.SensorJointList = sensorJoints;
			return true;
		}

		private void updatePosition()
		{
			if (this.SensorJointRoot == null) {
				return;
			}
			if (this.SensorJointList == null || this.SensorJointList.Count == 0) {
				return;
			}
			vec3 pos = vec3.Zero;
			this.SensorJointList.ForEach(delegate(Joint joint)
			{
				// The joint positions are summed, not averaged, and the sum is used only for the
				// fallback direction.
				pos += joint.Position;
			});
			// The Z axis of the owner's parent is used when that parent exists; otherwise the
			// direction points from the root joint toward the summed position.
			vec3 direction = (this.Owner.GameObject.Transform.Parent != null && this.Owner.GameObject.Transform.Parent.GameObject != null) ? this.Owner.GameObject.Transform.Parent.GameObject.Transform.AxisZ : MathEx.normalize(pos - this.SensorJointRoot.Position);
			// A root at (0,0,0), direction (0,0,1) and DistanceByRoot 1 put the sensor at (0,0,1).
			pos = this.SensorJointRoot.Position + direction * this.DistanceByRoot;
			base.GameObject.Transform.Position = pos;
		}

		private void debugDraw()
		{
		}
	}
}
