/*
 * Plays a breaking animation on an object and its children and switches it to its wrecked look. A
 * break arrives through setBreak, which may wait out a per-motion delay in update. It can also
 * come from setBreakAfter or from a saved broken state in doStart, which use setBreakOnLoad to
 * show the motion already finished. Both paths end in setBreakCommon, which swaps parts, turns off
 * collision, plays effects, kicks timelines and deactivates listed objects. Afterwards update
 * pauses finished motions and disables the component once every layer ends.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.motion;
using via.render;
using via.physics;
using via.havok;
using app;
using System.Diagnostics;

namespace app
{
	//モーション壊れ用コンポーネント
	[UpdateOrder(0)]
	public class MotionDestruct : DoomsBehavior
	{
		public class MotionDestructSaveDataClass : ICloneable
		{
			public bool IsUpdate;
			public bool IsDraw;
			public bool IsBroken;
			public uint MotionID;
			public Guid SaveGUID;
			public string FolderName = "";

			public MotionDestructSaveDataClass Clone()
			{
				return (MotionDestructSaveDataClass)this.MemberwiseClone();
			}


			object ICloneable.Clone()
			{
				return this.Clone();
			}


		}

		/// <summary>
		/// Indexed by motion ID; an ID at or past the end of the list logs an error and falls back
		/// to zero delay.
		/// </summary>
		[DataMember, Description("プログラマーが壊れを指示してから何フレーム後に再生開始するか")]
		List<float> DelayFrames = new List<float>();

		[VolatileDataMember, Description("(複数モーションがある場合)どのモーションで壊すか")]
		uint DebugMotionID;

		[VolatileDataMember, Description("シーン実行開始直後に即壊すテスト")]
		bool IsDebugBreakImmediately;

		[Description("破壊と同時にキックするタイムラインのオブジェクトリスト")]
		[DataMember]
		List<GameObjectRef> TimelineKickerObjRefList = new List<GameObjectRef>();

		[DataMember, Description("破壊と同時に無効させるゲームオブジェクトリスト")]
		List<GameObjectRef> DisableGameObjectRefList = new List<GameObjectRef>();

		Motion[] Motions;
		Mesh[] Meshes;
        Colliders[] Colliders;
        RigidBody[] RigidBodies;


		ChangeMotionParam ChangeMotParam = new ChangeMotionParam();

		bool IsBroken;

		/// <summary>
		/// Together with Timer, AttackerPool, MotionIDPool and TargetDelayFrame, this holds a
		/// delayed break until update fires it.
		/// </summary>
		bool IsWaitTimer;
		float Timer;

		GameObject AttackerPool;
		uint MotionIDPool;
		float TargetDelayFrame;
		
		object LockObj = new object();

		[InstanceGuid]
		public Guid SaveGUID;
		private MotionDestructSaveDataClass MotionDestructSaveData;

		/// <summary>
		/// Set by a parent MotionDestruct in its doAwake, so this one skips restoring a saved break
		/// in doStart.
		/// </summary>
		bool IsStopFromParent;

		public bool isBroken { get { return this.IsBroken; } }

		protected override void doAwake()
		{
			base.doAwake();

			this.MotionDestructSaveData = new MotionDestructSaveDataClass();
			if(this.GameObject.Folder != null)
			{
				this.MotionDestructSaveData.FolderName = this.GameObject.Folder.Path;
			}
			SingletonBehavior<SaveDataManager>.Instance.setSaveDataMotionDestruct(this);
			this.MotionDestructSaveData.IsUpdate = GameManager.getUpdateSelf(this.GameObject);
			this.MotionDestructSaveData.IsDraw = this.GameObject.DrawSelf;

			// Nested MotionDestruct components are switched off and flagged; the arrays gathered
			// below come from this object or its children.
			var mds = Util.getComponentsInChildren<MotionDestruct>(this.GameObject);
			foreach(var mdItem in mds)
			{
				mdItem.Enabled = false;
				mdItem.IsStopFromParent = true;
			}

			this.Motions = Util.getComponentsInGameObjectOrChildren<Motion>(this.GameObject);
			this.Meshes = Util.getComponentsInGameObjectOrChildren<Mesh>(this.GameObject);
			this.Colliders = Util.getComponentsInGameObjectOrChildren<Colliders>(this.GameObject);
			this.RigidBodies = Util.getComponentsInGameObjectOrChildren<RigidBody>(this.GameObject);

			SingletonBehavior<ObjectManager>.Instance.addBehaviorList(ObjectManager.ListType.MotionDestruct, this);
		}
		
		protected override void doOnDestroy()
		{
			base.doOnDestroy ();
			
			if(SingletonBehavior<SaveDataManager>.Instance != null)
			{
				SingletonBehavior<SaveDataManager>.Instance.getSaveDataMotionDestruct(this);
			}

			if(SingletonBehavior<ObjectManager>.Instance != null)
			{
				SingletonBehavior<ObjectManager>.Instance.delBehaviorList(ObjectManager.ListType.MotionDestruct, this);
			}

		}

		protected override void doStart()
		{
			base.doStart();

			// An unbroken object starts paused with part 0 shown. A broken state in save data is
			// then replayed at the motion's end, unless a parent stopped this component.
			lock(this.LockObj)
			{
				if(!this.IsBroken)
				{
					foreach(var mt in this.Motions)
					{
						if(mt != null)
						{
							mt.PlayState = PlayState.PAUSE;
						}
					}
					this.changeParts(false);

					if(!this.IsStopFromParent && this.MotionDestructSaveData != null && this.MotionDestructSaveData.IsBroken)
					{	
						this.setBreakOnLoad(this.MotionDestructSaveData.MotionID);
					}
				}

				// Outside a pending delay, the component stays enabled only if some motion is
				// playing, as it is after a replayed break; otherwise it sleeps until setBreak
				// enables it.
				if(this.IsWaitTimer == false)
				{
					var isWait = false;
					foreach(var mt in this.Motions)
					{
						if(mt != null && mt.PlayState == PlayState.PLAY)
						{
							isWait = true;
						}
					}
					this.Enabled = isWait;
				}
			}
		}

		//----------------------------------------
		#region デバッグテスト
		[Description("実行中に任意のタイミングで破壊するボタン")]
		[Action, Conditional("APP_DEBUG")]
		void TestBreak()
		{
			// isForce skips the IsBroken check, so the test can replay the break.
			this.setBreakInternal(this.GameObject, this.DebugMotionID, 0.0f, true);
		}
		
		[Conditional("APP_DEBUG")]
		void TestBreakOnLoad()
		{
			this.setBreakOnLoad(this.DebugMotionID);
		}
		#endregion

		//----------------------------------------

		public override void update()
		{
			base.update();

			// The update and draw flags are copied into save data each frame, so a save captures
			// the current visibility.
			this.MotionDestructSaveData.IsUpdate = GameManager.getUpdateSelf(this.GameObject);
			this.MotionDestructSaveData.IsDraw = this.GameObject.DrawSelf;

			if(this.IsBroken)
			{
				this.updateAfterBreak();
			}
			else if(this.IsWaitTimer)
			{
				this.Timer += via.Application.DeltaTime;

				// The overshoot becomes the motion offset: with TargetDelayFrame 10 and Timer
				// reaching 10.5, the break starts 0.5 in. IsWaitTimer stays set, but IsBroken, set
				// during the break, takes the first branch from then on.
				if(this.Timer >= this.TargetDelayFrame)
				{
					this.setBreakInternal(this.AttackerPool, this.MotionIDPool, this.Timer - this.TargetDelayFrame, false);

					this.AttackerPool = null;
				}
			}
		}

		public virtual void setActiveMessage()
		{
			this.MotionDestructSaveData.IsUpdate = this.GameObject.UpdateSelf;
			this.MotionDestructSaveData.IsDraw = this.GameObject.DrawSelf;
		}

		//外部から壊れを指示する場合はこれを使う
		public void setBreak(GameObject attacker, float motionOffset)
		{
			this.setBreak(attacker, 0, motionOffset);
		}

		/// <summary>
		/// Example: DelayFrames[1] is 10. An offset of 12 breaks at once with offset 2, while an
		/// offset of 4 starts Timer at 4 and waits for it to reach 10. A second call while broken
		/// or waiting is ignored.
		/// </summary>
		public void setBreak(GameObject attacker, uint motionId, float motionOffset)
		{
			float delayFrame = 0.0f;
			if(motionId < this.DelayFrames.Count)
			{
				delayFrame = this.DelayFrames[(int)motionId];
			}
			else
			{
				via.debug.errorLine(this.GameObject, this.GameObject.Name + " の壊れモーションID " + motionId + " に対する DelayFrame が未設定です。強制的に0フレーム(遅延なし)とします。");
			}

			lock(this.LockObj)
			{
				if(this.IsBroken || this.IsWaitTimer)
				{
					return;
				}
			
				if(delayFrame <= motionOffset)
				{
					this.setBreakInternal(attacker, motionId, motionOffset - delayFrame, false);
				}
				else
				{
					this.Timer = motionOffset;
					this.AttackerPool = attacker;
					this.MotionIDPool = motionId;
					this.TargetDelayFrame = delayFrame;
					this.Enabled = true;
					this.IsWaitTimer = true;
				}
			}
		}
	
		/// <summary>
		/// Shows the break already finished, skipping the delay, unless this object is broken or
		/// its save data already says so.
		/// </summary>
		public void setBreakAfter(uint motionId)
		{
			lock(this.LockObj)
			{
				if(this.IsBroken)
				{
					return;
				}

				if(this.MotionDestructSaveData != null && this.MotionDestructSaveData.IsBroken)
				{
					return;
				}

				this.setBreakOnLoad(motionId);
			}
		}

		/// <summary>
		/// IsBroken and the motion ID are refreshed from live state; the ID comes from the first
		/// motion that has a layer 0.
		/// </summary>
		public MotionDestructSaveDataClass getSaveData()
		{
			if(this.MotionDestructSaveData == null)
			{
				this.MotionDestructSaveData = new MotionDestructSaveDataClass();
			}

			this.MotionDestructSaveData.IsBroken = this.IsBroken;
			foreach(var mt in this.Motions)
			{
				var layer = mt.getLayerApp(0);
				if(layer != null)
				{
					this.MotionDestructSaveData.MotionID = layer.MotionID;
					break;
				}
			}

			this.MotionDestructSaveData.SaveGUID = this.SaveGUID;

			if(this.GameObject.Folder != null)
			{
				this.MotionDestructSaveData.FolderName = this.GameObject.Folder.Path;
			}

			return this.MotionDestructSaveData;
		}

		/// <summary>
		/// The update and draw flags apply at once, and a clone is kept. doStart reads IsBroken and
		/// MotionID from that copy, so a saved break is only replayed there if this runs before
		/// doStart.
		/// </summary>
		public void setSaveData(MotionDestructSaveDataClass saveData)
		{
			if(saveData == null)
			{
				return;
			}

			GameManager.setUpdateSelf(this.GameObject, saveData.IsUpdate);
			this.GameObject.DrawSelf = saveData.IsDraw;

			this.MotionDestructSaveData = saveData.Clone();
		}

		/// <summary>
		/// The offset is scaled per motion by its PlaySpeed: an offset of 2 at PlaySpeed 1.5 starts
		/// that motion 3 in.
		/// </summary>
		private void setBreakInternal(GameObject attacker, uint motionId, float motionOffset, bool isForce)
		{
			if(!isForce && this.IsBroken)
			{
				return;
			}

			foreach(var mt in this.Motions)
			{
				if(mt != null)
				{
					var layer = mt.getLayerApp(0);
					if(layer != null)
					{
						this.ChangeMotParam.clear();
						this.ChangeMotParam.BankID = 0;
						this.ChangeMotParam.MotionID = motionId;
						this.ChangeMotParam.OffsetFrame = motionOffset * mt.PlaySpeed;
						this.ChangeMotParam.InterpFrame = 0.0f;
						layer.changeMotionApp(mt.GameObject, this.ChangeMotParam);
						mt.PlayState = PlayState.PLAY;
					}
				}
			}
			
			this.setBreakCommon(isForce);

			this.timelineHalfwayPlay(motionOffset);

		}

		private void setBreakOnLoad(uint motionId)
		{
			foreach(var motion in this.Motions)
			{
				if(motion == null)
				{
					continue;
				}

				// A one-shot transition callback: once the new motion enters PLAY, it sets layer
				// 0's NextStartNormalizeTime to 1.0, the end of the normalized range. It then
				// removes itself through the captured func.
				void__u32__via_motion_TransitionState_ func = null;
				func =  delegate(uint index, TransitionState state)
					{
						if(state != TransitionState.PLAY)
						{
							return;
						}

						var layermt = motion.getLayerApp(0);

						layermt.NextStartNormalizeTime = 1.0f;

						motion.synchronizedRemoveTransitionEvent(func);
					};
				
				motion.synchronizedAddTransitionEvent(func);

				var layer = motion.getLayerApp(0);
				if(layer != null)
				{
					this.ChangeMotParam.clear();
					this.ChangeMotParam.BankID = 0;
					this.ChangeMotParam.MotionID = motionId;
					this.ChangeMotParam.InterpFrame = 0.0f;
					this.ChangeMotParam.StartFrame = 0.0f;
					layer.changeMotionApp(motion.GameObject, this.ChangeMotParam);
					motion.PlayState = PlayState.PLAY;
				}
			}

			this.setBreakCommon(false);
			
			// Each timeline jumps to its own EndFrame, matching the finished motion.
			this.timelineHalfwayPlay(0.0f, true);

		}

		private void setBreakCommon(bool isForce)
		{
			var effs = Util.getComponentsInGameObjectOrChildren<EPVExpertDestruction>(this.GameObject);
			foreach(var effItem in effs)
			{
				if(effItem != null)
				{
					effItem.play();
				}
			}

			// Enabled is forced on so update reaches updateAfterBreak, even when the component was
			// asleep.
			this.IsBroken = true;
			this.Enabled = true;
			this.changeParts(true);
			this.changeColliders(true);

			foreach(var gameObjectRef in this.DisableGameObjectRefList)
			{
				var go = gameObjectRef.Target;
				if(go != null)
				{
					Util.setActive(go, false);
				}
			}
		}

		/// <summary>
		/// Mesh part 0 is the intact look and part 1 the broken one, so each mesh needs at least
		/// these two parts.
		/// </summary>
		private void changeParts(bool isBreak)
		{
			foreach(var msh in this.Meshes)
			{
				if(msh != null)
				{
					msh.PartsEnable[0] = !isBreak;
					msh.PartsEnable[1] = isBreak;
				}
			}
		}

		private void changeColliders(bool isBreak)
		{
			foreach(var col in this.Colliders)
			{
				if(col != null)
				{
					col.Enabled = !isBreak;
				}
			}
			foreach(var rig in this.RigidBodies)
			{
				if(rig != null)
				{
					rig.Enabled = !isBreak;
				}
			}
		}

		private void timelineHalfwayPlay(float frame, bool isEndFrame = false)
		{
			if(this.TimelineKickerObjRefList.Count == 0)
			{
				return;
			}

			foreach(var objRef in this.TimelineKickerObjRefList)
			{
				var eventTimeline = objRef.Target;
				if(eventTimeline == null)
				{
					continue;
				}

				var timeline = eventTimeline.getComponent<via.timeline.Timeline>();
				if(timeline == null)
				{
					continue;
				}

				if(isEndFrame)
				{
					frame = timeline.EndFrame;
				}
				timeline.Frame = frame;
				timeline.PlayState = via.timeline.PlayState.PLAY;
			}
		}

		/// <summary>
		/// Motions are checked in order, and the loop stops at the first one with an unfinished
		/// layer. With the first done and the second still playing, only the first is paused (and
		/// hidden if marked), and the component stays enabled. It disables itself only once all
		/// motions end.
		/// </summary>
		private void updateAfterBreak()
		{
			var isEnd = true;
			foreach(var motion in this.Motions)
			{
				if(motion == null)
				{
					continue;
				}

				foreach(var layer in motion.Layer)
				{
					if(!layer.StateEndOfMotion)
					{
						isEnd = false;
						break;
					}
				}

				if(!isEnd)
				{
					break;
				}

				motion.PlayState = PlayState.PAUSE;

				if(motion.GameObject.getComponent<DeactivateMotionDestructOnEnd>() != null)
				{
					if(motion.GameObject != this.GameObject)
					{
						motion.GameObject.UpdateSelf = false;
					}
					motion.GameObject.DrawSelf	 = false;
				}
			}

			if(!isEnd)
			{
				return;
			}
			this.Enabled = false;
		}

	}

	/// <summary>
	/// Marker: a motion object carrying it is hidden after its break ends, and also stops updating
	/// unless it holds the MotionDestruct itself.
	/// </summary>
	public class DeactivateMotionDestructOnEnd : Behavior
	{

	}
	
}
