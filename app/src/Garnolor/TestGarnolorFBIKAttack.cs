/*
 * Scales the play speed of a character and its right-hand weapon during attack motions. init
 * resolves the target's Motion, the right weapon from its EquipManager, the Motion and
 * MotionManager of both, and the target's SequenceController. It sets IsSuccessSetup only when all
 * of them exist, and each entry point retries init until then. lateUpdate gives the sequence
 * controller a callback that sets one speed on both motion managers, and setMotion starts the same
 * motion on both.
 */
using System;
using via;
using via.attribute;
using via.motion;
using app;

namespace app.Garnolor
{
	public class TestGarnolorFBIKAttack : DoomsBehavior
	{
		[IgnoreDataMember]
		public bool IsDebug;
		public GameObjectRef ObjRefTarget;

		public uint IDBank;
		public uint IDMotion;

		[SliderAttribute(0.1f, 2.0f)]
		public float AttackSignMotionSpeed = 1.0f;
		[SliderAttribute(0.1f, 2.0f)]
		public float AttackDashMotionSpeed = 1.0f;
		[SliderAttribute(0.1f, 2.0f)]
		public float AttackMotionSpeed = 1.0f;

		private GameObject ObjTarget;
		private GameObject ObjWeapon;
		private Motion TargetMotion;
		private Motion WeaponMotion;
		private bool IsSuccessSetup;
		private MotionManager TargetMotionManager;
		private MotionManager WeaponMotionManager;
		/// <summary>
		/// One track object is passed to every lateUpdate query instead of a new one each frame.
		/// </summary>
		private SequenceTrackObject.Em8000Track Track = new SequenceTrackObject.Em8000Track();
		private SequenceController TargetSequence;
		private static readonly uint TagBlendBase = via.str.makeHash("BlendBase");
		
		private float Time;
		private bool ResetFlag;

		protected override void doStart()
		{
			base.doStart();
			init();
		}
		public override void update()
		{
			base.update();
			if(!IsSuccessSetup)
			{
				init();
				if(!IsSuccessSetup)
					return;
			}
			if(ResetFlag)
			{
				Time = 0.0f;
				ResetFlag = false;
			}
		}
		public override void lateUpdate()
		{
			base.lateUpdate();
			if(!IsSuccessSetup)
			{
				init();
				if(!IsSuccessSetup)
					return;
			}
			// With IsDebug set, Time accumulates elapsed seconds and ResetFlag is raised when
			// layer 0 of the target ends; the next update then sets Time back to zero.
			if(IsDebug)
			{
				if(TargetMotionManager.isMotionEnd(0))
					ResetFlag = true;
				Time += Application.ElapsedSecond;
			}

			// When the track is not set, or none of the three speed flags is on, both managers
			// fall back to their default play speed.
			Action<SequenceTrackObject.Em8000Track> trackAction = (arg) => {
				if(!arg.IsSet)
				{
					TargetMotionManager.resetMotionPlaySpeed();
					WeaponMotionManager.resetMotionPlaySpeed();
					return;
				}
				if(!arg.isChangeAttackSignSpeed&&
					!arg.isChangeAttackDashSpeed&&!arg.isChangeAttackSpeed)
				{
					TargetMotionManager.resetMotionPlaySpeed();
					WeaponMotionManager.resetMotionPlaySpeed();
					return;
				}
				// Each ratio blends its factor from 1 toward the configured speed, and the three
				// factors multiply. Example: AttackSignSpeedRatio 0.5 and AttackSignMotionSpeed
				// 0.5 with the other ratios at 0 give speed = (1 - 0.5 * 0.5) * 1 * 1 = 0.75.
				float speed = 
					
					(1.0f-arg.AttackSignSpeedRatio*(1.0f-AttackSignMotionSpeed))*
					(1.0f-arg.AttackDashSpeedRatio*(1.0f-AttackDashMotionSpeed))*
					(1.0f-arg.AttackSpeedRatio*(1.0f-AttackMotionSpeed));
				TargetMotionManager.setMotionPlaySpeed(speed);
				WeaponMotionManager.setMotionPlaySpeed(speed);
			};
			
			TargetSequence.doSomethingFromHighestWeightTrackObj(Em3000Fsm.SeqMot.Layer.Normal,
			                                                    Track,
			                                                    trackAction,
			                                                    TagBlendBase,
			                                                    true);
		}
		[ActionAttribute]
		public void setMotion()
		{
			if(!IsSuccessSetup)
			{
				init();
				if(!IsSuccessSetup)
					return;
			}
			
			// Target and weapon get the same bank and motion on layer 0, both set to repeat, so
			// the weapon animation stays aligned with the body.
			TargetMotion.changeMotionApp(0,IDBank,IDMotion,0.0f,20.0f,1.0f);
			WeaponMotion.changeMotionApp(0,IDBank,IDMotion,0.0f,20.0f,1.0f);
			TargetMotion.getLayerApp(0).WrapMode = WrapMode.Repeat;
			WeaponMotion.getLayerApp(0).WrapMode = WrapMode.Repeat;
			TargetMotion.PlayState = PlayState.Play;
			WeaponMotion.PlayState = PlayState.Play;
			Time = 0.0f;
		}
		private void init()
		{
			ObjTarget = ObjRefTarget.Target;
			if(null == ObjTarget)
				return;
			TargetMotion = ObjTarget.getComponent<via.motion.Motion>();
			if(null == TargetMotion)
				return;
			EquipManager em = ObjTarget.getComponent<EquipManager>();
			if(null == em)
				return;
			
			Weapon weapon = em.equipWeaponRight;
			if(null == weapon)
				return;
			ObjWeapon = weapon.GameObject;
			if(null == ObjWeapon)
				return;
			WeaponMotion = ObjWeapon.getComponent<via.motion.Motion>();
			if(null == WeaponMotion)
				return;

			TargetMotionManager = ObjTarget.getComponent<MotionManager>();
			if(null == TargetMotionManager)
				return;
			WeaponMotionManager = ObjWeapon.getComponent<MotionManager>();
			if(null == WeaponMotionManager)
				return;

			TargetSequence = ObjTarget.getComponent<SequenceController>();
			if(null == TargetSequence)
				return;
			
			IsSuccessSetup = true;
		}
	}
}
