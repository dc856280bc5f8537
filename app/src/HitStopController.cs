/*
 * Base component for hit-stop behaviour: update runs initialize, updateState and updateHistory,
 * and lateUpdate runs updateIK and then updateSequenceTrack, while the virtual steps stay empty
 * for subclasses to fill in. The state can be driven by startCheck and stopCheck, or by
 * HitStopTrack objects on the GameObject's SequenceController, which start checking from None and
 * end it from CheckHit.
 */
using via;
using via.attribute;
using via.motion;
using via.physics;
using via.wwise;
using app.Collision;
using app.Havok;
using app.Em2000.Action;
using System.Runtime.CompilerServices;
using app.SequenceTrackObject;

namespace app
{
	[UpdateOrder(40)]
	public class HitStopController : DoomsBehavior
	{
		public enum HitStopState
		{
			None,
			CheckHit,
			SlowDown,
			Stop,
			End,
		}
		public bool IsDebugDraw = true;

		protected via.motion.Motion Motion;
		protected EquipManager _EquipManager;
		protected GameObject Weapon;
		protected HitController _WepHit;
		protected bool IsInitialize = false;
		/// <summary>
		/// Shared with subclasses; the sequence track changes only None and CheckHit, so SlowDown
		/// and Stop run to completion unless stopCheck is called.
		/// </summary>
		protected HitStopState State = HitStopState.None;
		/// <summary>
		/// IK weight for subclasses; Em2000HitStopController skips IK while it is zero.
		/// </summary>
		protected float Transition = 0f;
		protected float Speed = 1f;
		protected float Timer = 0f;
		protected vec3 _WepPos = vec3.Zero;
		protected vec3 _WepPosOld = vec3.Zero;
		protected Quaternion _WepRot = Quaternion.Identity;
		protected Quaternion _WepRotOld = Quaternion.Identity;

		protected vec3 _StuckHitPosition = vec3.Zero;
		protected vec3 _StuckHitNormal = vec3.Zero;
		protected vec3 _StuckHitWeaponOfs = vec3.Zero;
		protected vec3 _StuckHitDirection = vec3.Zero;
		protected Joint _StuckHitJoint;
		protected GameObject _StuckHitGameObject;
		protected mat4 HandMatrix = mat4.Identity;
		protected mat4 HandOffsetMat = mat4.Identity;

		protected IK2Bone IkHandR;
		protected IK2Bone IkHandL;


		protected override void doStart()
		{
			this.Motion = this.GameObject.getComponent<Motion>();
			this._EquipManager = this.GameObject.getComponent<EquipManager>();
			// Replaces the field's initial instance; when this lookup yields null,
			// updateSequenceTrack returns at once.
			this.SequenceController = this.GameObject.getComponent<SequenceController>();
			this.IkHandR = Util.getComponentInChildren<IK2Bone>(this.GameObject, "IKHandR");
			this.IkHandL = Util.getComponentInChildren<IK2Bone>(this.GameObject, "IKHandL");
		}

		public override void update()
		{
			initialize();
			updateState();
			updateHistory();
		}

		public override void lateUpdate()
		{
			updateIK();
			updateSequenceTrack();
		}

		public void startCheck()
		{
			State = HitStopState.CheckHit;
		}

		public void stopCheck()
		{
			State = HitStopState.End;
		}

		public bool isEnd()
		{
			if (State == HitStopState.End)
				return true;
			else
				return false;
		}

		public void changeWeapon()
		{
			// Call after the right-hand equipment changes, so that Weapon and _WepHit refer to the
			// new weapon.
			initWeapon();
		}

		// ---------------------------------------------------
		// 継承先で実装
		// ---------------------------------------------------
		protected virtual void initialize() { }
		protected virtual void updateState() { }
		protected virtual void updateHistory() { }
		protected virtual void updateIK() { }
		protected virtual bool checkHit() { return false; }

		// ---------------------------------------------------

		protected bool initWeapon()
		{
			// Returns false with the fields untouched when there is no right-hand equipment, or
			// with Weapon set to null when its GameObject is missing; a weapon without a
			// HitController still returns true, with _WepHit set to null.
			if (this._EquipManager.equipWeaponRight == null)
				return false;
			this.Weapon = _EquipManager.equipWeaponRight.GameObject;
			if (this.Weapon == null)
				return false;
			this._WepHit = this.Weapon.getComponent<HitController>();
			return true;
		}

		private SequenceController SequenceController = new SequenceController();
		private HitStopTrack HitStopTrack = new HitStopTrack();
		private void updateSequenceTrack()
		{
			bool checkHit_ = false;
			if (this.SequenceController == null)
				return;
			// checkHit_ ends up true if any set HitStopTrack on any layer asks for a hit-stop.
			this.SequenceController.foreachTrackObjAtAllLayers<HitStopTrack>(HitStopTrack, (HitStopTrack obj) => {
				if (!obj.IsSet)
					return;
				checkHit_ |= obj.CheckHitStop;
			});
			// Example: a track that switches CheckHitStop on moves None to CheckHit, and when the
			// flag switches off during CheckHit, the state goes to End.
			switch (State)
			{
				case HitStopState.None:
					if (checkHit_)
						startCheck();
					break;
				case HitStopState.CheckHit:
					if (!checkHit_)
						stopCheck();
					break;
				default:
					break;
			}
		}

	}
}
