/*
 * Holds Em5400's thinking state: a Ground or Fly mode, a move speed, a move desire meter, a move
 * target, an attack flag and a think state, all open to other code through properties. Target
 * updates read the newest vision node. A sensed node switches the target when it differs from the
 * current one. An unsensed node clears the target unless the think state is NoLostPlayer or
 * UseGrapple. doStart takes the default speed from the directive when one is attached, and
 * setupGoals registers two basic goals and three interrupt goals.
 */
using via;
using via.attribute;
using via.behaviortree;

using System.Runtime.CompilerServices;

using app.AI;
using static app.AI.CommonGoal.MoveToTarget;
using static app.Collision.HitController;

namespace app {
	/// <summary>
	/// Em5400の意識クラス
	/// </summary>
	[MenuCategoryAttribute("Behavior/Enemy/Em5400/")]
	public class Em5400Think : EnemyThinkBase
	{
		/// <summary>
		/// Starts in Fly mode, and DataMember lets data set the starting mode.
		/// </summary>
		[DataMember]
		private Mode CurrentMode = Mode.Fly;
		/// <summary>
		/// Holds 5.0 until doStart replaces it with the directive's DefaultSpeed, which it does
		/// only when a directive is attached.
		/// </summary>
		private float MoveSpeed = 5.0f;
		public float MenaceRate = 0.1f;

		private MoveInfo MoveInfo = null;
		private Desire MoveDesire = new Desire();
		private Em5400.ThinkState CurrentThinkState;
		public bool IsTestGrapple = false;

		/// <summary>
		/// モード
		/// </summary>
		public enum Mode
		{
			Ground,	// 地面
			Fly,	// 飛行
		}

		/// <summary>
		/// 欲求クラス
		/// </summary>
		public class Desire
		{
			/// <summary>
			/// The desire value is held within Min..Max: add caps it at Max and sub floors it at
			/// Min.
			/// </summary>
			public const float Max = 100.0f;
			public const float Min = 0.0f;

			private float _Value = 0.0f;
			private float _ReduceSpeed = 0.0f;

			/// <summary>
			/// 減少速度取得・設定
			/// </summary>
			public float ReduceSpeed
			{
				get { return _ReduceSpeed; }
				set { _ReduceSpeed = value; }
			}

			/// <summary>
			/// 割合取得
			/// </summary>
			public float Rate
			{
				// Gives 0..1, so a value of 25 gives 0.25.
				get { return _Value / Max; }
			}

			/// <summary>
			/// リセット
			/// </summary>
			public void reset()
			{
				_Value = 0.0f;
			}

			/// <summary>
			/// 更新
			/// </summary>
			public void update()
			{
				// Drains ReduceSpeed per second, scaled by the frame's elapsed seconds.
				// ReduceSpeed 10 with 0.5 s elapsed takes off 5, and sub keeps the result at 0 or
				// above.
				@sub(ReduceSpeed * Application.ElapsedSecond);
			}

			/// <summary>
			/// 加算
			/// </summary>
			/// <param name="value">値</param>
			public void @add(float value)
			{
				_Value += value;
				// Caps the sum, so 90 plus 20 leaves 100.
				_Value = math.min(Max, _Value);

			}

			/// <summary>
			/// 減算
			/// </summary>
			/// <param name="value">値</param>
			public void @sub(float value)
			{
				_Value -= value;
				_Value = math.max(Min, _Value);
			}
		}

		/// <summary>
		/// 現在の行動指針
		/// </summary>
		public Em5400Directive CurrentDirective
		{
			get
			{
				// Is null when the directive is not an Em5400Directive, which is why doStart
				// checks it.
				return battleDirectiveBase as Em5400Directive;
			}
		}

		/// <summary>
		/// 移動速度
		/// </summary>
		public float moveSpeed { get { return MoveSpeed; } set { MoveSpeed = value; } }

		/// <summary>
		/// モード取得
		/// </summary>
		public Mode currentMode { get { return CurrentMode; } set { CurrentMode = value; } }

		/// <summary>
		/// 移動の欲求取得
		/// </summary>
		public Desire moveDesire { get { return MoveDesire; } }

		/// <summary>
		/// 移動のターゲット情報取得・設定
		/// </summary>
		public MoveInfo moveTargetInfo { get { return MoveInfo; } set { MoveInfo = value; } }

		/// <summary>
		/// 攻撃思考フラグ
		/// </summary>
		public bool isAttackThink { get; set; }

		/// <summary>
		/// 現在の思考状態
		/// </summary>
		public Em5400.ThinkState currentThinkState { get { return CurrentThinkState; } set { CurrentThinkState = value; } }

		/**
		 * ターゲット更新
		 */
		protected override void updateTarget()
		{
			if (visionSensor != null)
			{
				VisionNode nowNode = visionSensor.findNewestNode();
				if (nowNode != null)
				{
					if (nowNode.IsSensed)
					{
						// Only a change of target reports onChangeTarget, so a steady sighting
						// does not report it again on each update.
						if (nowNode.Target != Target)
						{
							// ターゲットの変更
							onChangeTarget(nowNode.Target, ReasonType.SensedVision);

							setTarget(nowNode.Target, ReasonType.Outer);
						}
					}
					else
					{
						// 取りつかれている or つかんでいるときはロストしない
						if (currentThinkState != Em5400.ThinkState.NoLostPlayer
							&& currentThinkState != Em5400.ThinkState.UseGrapple)
						{
							// onChangeTarget fires only when a target existed, but setTarget(null)
							// runs whenever sight is lost in these states.
							if (Target != null)
							{
								onChangeTarget(null, ReasonType.SensedVision);
							}

							setTarget(null, ReasonType.Outer);
						}
					}
				}
			}
		}

		/**
		 * 初期化
		 */
		protected override void doAwake()
		{
			// 親クラスの呼び出し
			base.doAwake();

		}

		/**
		 * 開始
		 */
		protected override void doStart()
		{
			// 親クラスの呼び出し
			base.doStart();

			// 行動指針が指定されている
			if (CurrentDirective != null)
			{
				// 行動指針から
				Em5400Directive.CommonParam param = CurrentDirective.MyCommonParam;
				moveSpeed = param.DefaultSpeed;
			}
		}

		/// <summary>
		/// ゴールの設定
		/// </summary>
		protected override void setupGoals()
		{
			// 親クラスの呼び出し
			base.setupGoals();

			GoalUpdater.setup(this, null);

			// 基本ゴールの選択モードを設定
			GoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

			// 基本ゴールを追加
			GoalUpdater.addBasicGoal(new Em5400.Goal.Discovery());
			GoalUpdater.addBasicGoal(new Em5400.Goal.UnDiscovery());

			// 割り込みゴールの選択モードを設定
			GoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.FirstScore;

			// 割り込みゴールを追加
			GoalUpdater.addInterruptGoal(new Em5400.Goal.Dead());
			GoalUpdater.addInterruptGoal(new Em5400.Goal.Appear());
			GoalUpdater.addInterruptGoal(new Em5400.Goal.Generate());
		}

	}
}
