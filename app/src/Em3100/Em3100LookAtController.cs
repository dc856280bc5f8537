/*
 * Drives Em3100's gaze through a goal arbitrator. Before each update, updateBefore copies the
 * current attention from Em3100AttentionController into the working memory, and the goals read
 * that memory to aim Context.LookAt. The basic goals follow the attention target or a position.
 * The interrupt goals follow the think's own target at the head joint, or move only the eyes
 * toward a target stored by setLookAtTargetEyeOnly. That eye-only request stays in memory until
 * clearTargetEyeOnly is called, and while it is set isForbidden does not block gaze control.
 */
using app.AI;

namespace app.Em3100
{
	/// <summary>
	/// Em3100用のLookAtService
	/// </summary>
	public class Em3100LookAtController : LookAtController
	{
		/// <summary>
		/// Em3100用のWorkingMemory（Look情報）
		/// </summary>
		public class Em3100WorkingMemory : LookAtController.WorkingMemory
		{
			/// <summary>
			/// 現在の視線
			/// </summary>
			public Attention Attension;

			/// <summary>
			/// 目を向けるパラメータ
			/// </summary>
			public MyTargetLookAtEyeOnly.Param LookAtEyeOnlyParam = new MyTargetLookAtEyeOnly.Param();
		}


		/// <summary>
		/// LookAt用のAIGoalのベース
		/// </summary>
		public class LookAtBase : AIGoal<Em3100LookAtController, Em3100WorkingMemory>
		{
			/// <summary>
			/// 現在の視線
			/// </summary>
			protected Attention CurrentAttention;
		}

		/// <summary>
		/// AttentionServiceによる視線管理
		/// </summary>
		public class AttentionLookAt : LookAtBase
		{

			/// <summary>
			/// 見た後のタイマー
			/// </summary>
			const float DisableTime = 5.0f;

			/// <summary>
			/// After this goal ends it sleeps for this many seconds before it can be picked again,
			/// while the attention it followed gets DisableTime.
			/// </summary>
			const float SleepTime = 3.0f;

			private Em3100Think MyThink;

			/// <summary>
			/// Attention target captured at activation; processOwn compares it each frame so the
			/// goal fails as soon as the attention moves to another object.
			/// </summary>
			private via.GameObject Target; //見ている対象が変わったかのチェック用

			protected override void doSetup()
			{
				base.doSetup();
				MyThink = Context.GameObject.getComponent<Em3100Think>();
			}

			public override bool precondition()
			{
				// Player attention is left to other goals, so only non-player attention targets
				// are followed.
				if (Memory.Attension == null)
					return false;
				if (Memory.Attension.targetType == Attention.Type.Player)
					return false;
				return true;
			}

			protected override void activateOwn()
			{
				base.activateOwn();
				Target = Memory.Attension.target;
				CurrentAttention = Memory.Attension;
			}

			//Enemy usedで外部からsetTargetされたら意味ないのでEnemy目標は見ない
			protected override bool processOwn()
			{
				// Fails as soon as the think has its own target, the attention is gone or points
				// elsewhere, or the patrol bug instruction is the current action.
				if (MyThink.Target != null || Memory.Attension == null || Target != Memory.Attension.target || MyThink.commandAction.isCurrentAction((int)Action.ActionNo.PatrolBugInstruct))
				{
					sendFailEvent();
					return true;
				}


				// Tracks the target's transform position each frame rather than a joint.
				via.vec3 lookAtPos = Memory.Attension.target.Transform.Position;
				Context.LookAt.setTarget(lookAtPos);

				return false;
			}

			protected override void terminateOwn()
			{
				base.terminateOwn();
				// Gives the followed attention a 5.0 disable timer so it is not picked again right
				// away; it is skipped if activation never stored one.
				if (CurrentAttention != null)
					CurrentAttention.disableTimer = DisableTime;
				toSleep(SleepTime);
			}

		}

		/// <summary>
		/// 自分の目標を見る
		/// </summary>
		public class MyTargetLookAt : LookAtBase
		{
			private static readonly uint JointHash = HumanJoint.Hash.Head;


			private Em3100Think MyThink;
			private IEm3100Status MyStatus;

			private via.GameObject LookAtTarget;

			protected override void doSetup()
			{
				base.doSetup();
				MyThink = Context.GameObject.getComponent<Em3100Think>();
				MyStatus = Util.getCharacterStatus<IEm3100Status>(Context.GameObject);
			}

			public override bool precondition()
			{
				// Runs only when the think has a target and the status asks to look at it.
				if (MyThink.Target != null && MyStatus.IsLookTarget)
					return true;
				return false;
			}

			protected override void activateOwn()
			{
				base.activateOwn();
				// The target is captured once here, so a later change of MyThink.Target is not
				// followed until the goal restarts.
				LookAtTarget = MyThink.Target;
				// BugHole uses 0.4 for both axes, and every other think type uses 0.8.
				if (MyThink.currentThinkType == ThinkState.BugHole)
				{
					// バグ穴の時は少しだけ見る
					Context.LookAt.AlphaX = 0.4f;
					Context.LookAt.AlphaY = 0.4f;
				}
				else
				{
					Context.LookAt.AlphaX = 0.8f;
					Context.LookAt.AlphaY = 0.8f;
				}
			}

			protected override bool processOwn()
			{
				// The look position is refreshed only while the captured target still exists and
				// the character is neither damaged nor dead; otherwise the last position is kept.
				if (LookAtTarget && MyStatus.IsDamage == false && MyStatus.IsDead == false)
				{
					via.vec3 lookAtPos = Context.getLookAtPosition(LookAtTarget, JointHash);
					Context.LookAt.setTargetPosition(lookAtPos);
				}
				// The goal ends with failure only when the status stops asking to look at the
				// target, not when the target is lost.
				if (MyStatus.IsLookTarget == false)
				{
					sendFailEvent();
					return true;
				}
				return false;
			}

			protected override void terminateOwn()
			{
				base.terminateOwn();
			}
		}

		/// <summary>
		/// 目だけでターゲットを見に行く
		/// </summary>
		public class MyTargetLookAtEyeOnly : LookAtBase
		{
			public override bool precondition()
			{
				// Needs a stored request with a non-null target and must not already be running,
				// so an active instance is not chosen again.
				if (Memory.LookAtEyeOnlyParam.IsSet
					&& Memory.LookAtEyeOnlyParam.Target != null
					&& isActive == false)
					return true;
				return false;
			}

			protected override void activateOwn()
			{
				base.activateOwn();
				// Switches LookAt to eye-only movement for the lifetime of this goal; terminateOwn
				// restores it.
				Context.LookAt.IsEyeOnly = true;

			}

			protected override bool processOwn()
			{
				// clearTargetEyeOnly resets IsSet, which makes the goal end with success on its
				// next process.
				if (Memory.LookAtEyeOnlyParam.IsSet == false)
				{
					sendSuccessEvent();
					return true;
				}

				var param = Memory.LookAtEyeOnlyParam;


				// The target and joint are re-sent every frame, so a new setLookAtTargetEyeOnly
				// call during the goal is picked up at once.
				Context.LookAt.setTarget(param.Target, param.JointHash);


				return false;
			}

			protected override void terminateOwn()
			{
				base.terminateOwn();
				Context.LookAt.IsEyeOnly = false;
			}

			/// <summary>
			/// 目の動きだけ見るターゲット
			/// </summary>
			public class Param
			{
				/// <summary>
				/// セットされているか
				/// </summary>
				public bool IsSet = false;

				/// <summary>
				/// ターゲット
				/// </summary>
				public via.GameObject Target = null;

				/// <summary>
				/// ターゲットの見る・見ないジョイント
				/// </summary>
				public uint JointHash = 0;

				/// <summary>
				/// クリア
				/// </summary>
				public void clear()
				{
					IsSet = false;
					Target = null;
					JointHash = 0;
				}
			}
		}

		/// <summary>
		/// Memoryに目だけで見るターゲットを設定するためのメソッド
		/// </summary>
		public void setLookAtTargetEyeOnly(via.GameObject target, uint jointHash)
		{
			// createMemory builds an Em3100WorkingMemory, so this cast normally succeeds; if it
			// does not, the request is ignored.
			var memory = LookAtMemory as Em3100WorkingMemory;
			if (memory != null)
			{
				memory.LookAtEyeOnlyParam.IsSet = true;
				memory.LookAtEyeOnlyParam.Target = target;
				memory.LookAtEyeOnlyParam.JointHash = jointHash;
			}
		}

		/// <summary>
		/// Memoryの目だけで見るターゲット設定をクリアするメソッド
		/// </summary>
		public void clearTargetEyeOnly()
		{
			var memory = LookAtMemory as Em3100WorkingMemory;
			if (memory != null)
			{
				memory.LookAtEyeOnlyParam.clear();
			}
		}

		/// <summary>
		/// 現在のMemory
		/// </summary>
		private Em3100WorkingMemory MyMemory => (Em3100WorkingMemory)LookAtMemory;

		/// <summary>
		/// AttentionServiceの参照
		/// </summary>
		private Em3100AttentionController MyAttentionController;


		/// <summary>
		/// アウエイク Componentの参照などの取得もこちらで行う
		/// </summary>
		protected override void doAwake()
		{
			base.doAwake();

			MyAttentionController = GameObject.getComponent<Em3100AttentionController>();
		}

		/// <summary>
		/// ワーキングメモリの作成
		/// </summary>
		/// <returns></returns>
		protected override LookAtController.WorkingMemory createMemory()
		{
			// Supplies the subclass memory that MyMemory casts to and that the goals read as
			// Memory.
			return new Em3100WorkingMemory();
		}

		/// <summary>
		/// 視線制御ゴールの作成
		/// </summary>
		protected override void createGoal()
		{
			// Basic goals are re-arbitrated every frame with FirstScore, and AttentionLookAt is
			// registered ahead of LookAtPosition.
			LookAtUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
			LookAtUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

			LookAtUpdater.addBasicGoal(new AttentionLookAt());
			LookAtUpdater.addBasicGoal(new LookAtPosition());


			// Interrupt goals use HighScore selection.
			LookAtUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.HighScore;
			var lookAtTarget = new MyTargetLookAt();
			LookAtUpdater.addInterruptGoal(lookAtTarget);

			// The eye-only goal gets a scoreWeight of 10.0 for the HighScore arbitration, while
			// MyTargetLookAt keeps its default weight.
			var lookAtTargetEye = new MyTargetLookAtEyeOnly()
			{
				scoreWeight = 10.0f,
			};

			LookAtUpdater.addInterruptGoal(lookAtTargetEye);
		}

		/// <summary>
		/// 視線制御が出来ない状況か
		/// 目の動きだけの場合は禁止しない
		/// </summary>
		/// <returns></returns>
		protected override bool isForbidden()
		{
			// A pending eye-only request lifts any ban from the base class so the eyes can still
			// move.
			if (MyMemory.LookAtEyeOnlyParam.IsSet)
				return false;

			return base.isForbidden();
		}

		/// <summary>
		/// AttentionServiceの情報で再初期化を行っています。ここで書き込んで下さい
		/// </summary>
		protected override void updateBefore()
		{
			// Without an attention controller, the memory keeps whatever attention it last held.
			if (MyAttentionController == null)
				return;
			MyMemory.Attension = MyAttentionController.memory.currentAttention;
		}
	}
}
