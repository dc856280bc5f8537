/*
 * Base for AI goals with a fixed lifecycle. setup hands context and memory to the goal and its
 * evaluators, update advances sleep and evaluators, and evaluateScore produces the weighted,
 * capped score. activate, process and terminate then run the goal's own steps and its sub goals,
 * in that order. A sleeping goal scores 0 and process reports it unfinished. Success and fail
 * flags latch until the next activate, and each transition fires its event.
 */
namespace app.AI
{
	using via;

	// ゴール基底
	public abstract class Goal : IDrawDebugText
	{
		#region メンバ

		/// <summary>
		/// When set, the sleep timer is only checked on frames where this returns true, so a timed
		/// sleep can be held open.
		/// </summary>
		public System.Func<bool> SleepCountCondtion;

		protected GoalArbitrator Arbitrator;
		protected GoalPool Pool;
		protected EvaluationMethod.Type EvaluationType;

		protected EvaluationMethod EvaluationMethod = new EvaluationAverage();
		protected GoalUpdater SubGoalUpdater = new GoalUpdater();
		protected GoalPool SubGoalPool = new GoalPool();
		protected bool IsClearSubGoal = true;

		private bool IsSleep;
		private float EvaluatedScore;
		private TinyTimer SleepTimer = new TinyTimer();
		private float ScoreWeight = 1f;
		private float LimitScore = 100f;

		#endregion

		#region イベント

		/// <summary>
		/// Handlers start as empty lambdas so they can be invoked without a null check; clear
		/// replaces them, dropping every subscriber.
		/// </summary>
		public event System.Action SuccessHandler = () => { };
		public event System.Action FailHandler = () => { };
		public event System.Action ActivateHandler = () => { };
		public event System.Action TerminateHandler = () => { };

		#endregion

		#region プロパティ

		public EvaluationMethod evaluation
		{
			get
			{
				return EvaluationMethod;
			}
		}

		public EvaluationMethod.Type evaluationType
		{
			get
			{
				return EvaluationType;
			}
			// Assigning a different type builds a new method, discarding evaluators added to the
			// old one; assigning the same type keeps them.
			set
			{
				if (EvaluationType == value)
				{
					return;
				}

				EvaluationMethod = app.AI.EvaluationMethod.create(value);
				EvaluationType = value;
			}
		}

		public bool isUse { get; set; }
		public bool isActive { get; private set; }

		public bool isSleep
		{
			get
			{
				return IsSleep;
			}
		}

		public bool isSuccess { get; private set; }
		public bool isFail { get; private set; }
		public bool isReactivating { get; private set; }
		public string name { get; set; }

		public float evaluatedScore
		{
			get
			{
				return EvaluatedScore;
			}
			private set
			{
				EvaluatedScore = value;
			}
		}

		public float scoreWeight
		{
			get
			{
				return ScoreWeight;
			}
			set
			{
				ScoreWeight = value;
			}
		}

		public float limitScore
		{
			get
			{
				return LimitScore;
			}
			set
			{
				LimitScore = value;
			}
		}

		#endregion

		#region 公開関数

		public void toAwake()
		{
			IsSleep = false;
			SleepTimer.clear();
		}

		/// <summary>
		/// A positive time starts a counting-up timer that updateSleep uses to wake the goal; zero
		/// or a negative time sleeps until toAwake.
		/// </summary>
		public void toSleep(float time_sec = -1f)
		{
			IsSleep = true;
			if (time_sec > 0f)
			{
				SleepTimer.set(time_sec, false, TinyTimer.Mode.Up);
			}
			else
			{
				SleepTimer.clear();
			}
		}

		public float evaluateScore()
		{
			EvaluatedScore = evaluateScoreCore();
			return EvaluatedScore;
		}

		public virtual void clear()
		{
			evaluation.clearEvaluator();
			SubGoalUpdater.clear();

			SuccessHandler = () => { };
			FailHandler = () => { };
			ActivateHandler = () => { };
			TerminateHandler = () => { };
		}

		/// <summary>
		/// Context and memory are transferred before the evaluators are set up, and the derived
		/// doSetup runs last.
		/// </summary>
		public void setup(object context, object memory, GoalArbitrator arbitrator, GoalPool pool)
		{
			Arbitrator = arbitrator;
			Pool = pool;

			AIUtil.callTransferContext<object>(this, context);
			AIUtil.callTransferMemory<object>(this, memory);

			evaluation.setupEvaluators();
			SubGoalUpdater.setup(context, memory, pool);

			doSetup();
		}

		public virtual void update()
		{
			updateSleep();
			evaluation.updateEvaluators();
		}

		public virtual bool precondition()
		{
			return true;
		}

		public void activate()
		{
			isActive = true;
			isSuccess = false;
			isFail = false;

			activateOwn();
			activateSubGoal();

			ActivateHandler();
		}

		/// <summary>
		/// Returns true when the goal is finished. Success is checked before failure, so if both
		/// conditions hold the goal succeeds. processOwn or processSubGoal may raise an event,
		/// which ends processing at once. Otherwise both must report done; e.g. own true and sub
		/// goals false gives false.
		/// </summary>
		public bool process()
		{
			if (isSleep)
			{
				return false;
			}

			if (isSuccess || isFail)
			{
				return true;
			}

			if (successCondition())
			{
				sendSuccessEvent();
				return true;
			}

			if (failCondition())
			{
				sendFailEvent();
				return true;
			}

			bool ownFinished = processOwn();
			if (isSuccess || isFail)
			{
				return true;
			}

			bool subGoalFinished = processSubGoal();
			if (isSuccess || isFail)
			{
				return true;
			}

			return ownFinished && subGoalFinished;
		}

		public void terminate()
		{
			isActive = false;

			terminateOwn();
			terminateSubGoal();

			TerminateHandler();
		}

		#endregion

		#region 派生クラス用

		protected virtual void doSetup()
		{
		}

		protected virtual void activateOwn()
		{
		}

		protected virtual bool processOwn()
		{
			return true;
		}

		protected virtual void terminateOwn()
		{
		}

		protected virtual bool successCondition()
		{
			return false;
		}

		protected virtual bool failCondition()
		{
			return false;
		}

		/// <summary>
		/// isReactivating stays true during the terminate and activate calls, so handlers can tell
		/// a restart from a first start.
		/// </summary>
		protected void reActivate()
		{
			isReactivating = true;
			terminate();
			activate();
			isReactivating = false;
		}

		/// <summary>
		/// Ignored while inactive, so a terminated goal cannot record success.
		/// </summary>
		protected void sendSuccessEvent()
		{
			if (isActive)
			{
				isSuccess = true;
				SuccessHandler();
			}
		}

		protected void sendFailEvent()
		{
			if (isActive)
			{
				isFail = true;
				FailHandler();
			}
		}

		#endregion

		#region 内部関数

		private float evaluateScoreCore()
		{
			if (evaluation == null)
			{
				return 0f;
			}

			if (isSleep)
			{
				return 0f;
			}

			// The weighted score is capped at limitScore; e.g. a weighted 150 with the default
			// limit of 100 yields 100.
			float score = evaluation.evaluateScore(scoreWeight);
			score = math.min(score, limitScore);
			return score;
		}

		private void activateSubGoal()
		{
			SubGoalUpdater.activate();
		}

		private bool processSubGoal()
		{
			return SubGoalUpdater.update();
		}

		/// <summary>
		/// With IsClearSubGoal left true, sub goals are cleared on terminate.
		/// </summary>
		private void terminateSubGoal()
		{
			SubGoalUpdater.terminate();
			if (IsClearSubGoal)
			{
				SubGoalUpdater.clear();
			}
		}

		private void updateSleep()
		{
			if (!IsSleep)
			{
				return;
			}

			if (!SleepTimer.isSet)
			{
				return;
			}

			if (SleepCountCondtion != null && !SleepCountCondtion())
			{
				return;
			}

			if (SleepTimer.checkUpdate(false))
			{
				IsSleep = false;
			}
		}

		#endregion
	}
}
