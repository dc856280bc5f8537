/*
 * Makes the character follow a target: the ordered Follow object when a Follow order is active and
 * its ObjectSet resolves, otherwise the context's default followTarget. Activation stores that
 * target as senseTarget, which the nested goals and evaluators read, and registers a Follow
 * movement goal before a FollowWait goal. Follow chooses between jogging and walking through a
 * hysteresis condition, and FollowWait only turns the character toward the target.
 */
using via;

using app.AI;
using app.Em2100.Evaluator;

namespace app.Em2100.Goal
{
  /// <summary>
  /// 追従思考
  /// </summary>
  public class FollowThink : Base
  {
    /// <summary>
    /// The start distances sit above FollowEndDistance: a follow that stops at 2.0 m leaves a 0.3 m
    /// margin before the 2.3 m start checks fire again.
    /// </summary>
    public const float FollowStartNearDistance = 2.3f;                  // 2.3m、近場追従開始距離
    public const float FollowStartFarDistance = 2.3f;                   // 2.3m、遠距離追従開始距離
    public const float FollowEndDistance = 2.0f;                        // 2.0m、近場追従終了距離
    public const float FollowInteractStartDistance = 1.5f;              // 1.5m、追従プレイヤーインタラクト開始距離
    public const float FollowInteractEndDistance = 0.7f;                // 0.7m、追従プレイヤーインタラクト終了距離

    /// <summary>
    /// 追従
    /// </summary>
    private class Follow : MoveToBase
    {
      public const float FollowJogToWalkDistance = 2.0f;    // 2.0m、
      public const float FollowJogDistance = 8f;         // 8m
      public const float FollowRunDistance = 15f;       // 15m

      #region オーバーライドメソッド

      /// <summary>
      /// 事前条件
      /// </summary>
      public override bool precondition()
      {
        if (Context.senseTarget.obj == null)
        {
          return false;
        }

        return true;
      }

      /// <summary>
      /// セットアップ
      /// </summary>
      protected override void doSetup()
      {
        base.doSetup();
      }

      /// <summary>
      /// アクティベート
      /// </summary>
      protected override void activateOwn()
      {
        target = Context.senseTarget.obj;
        base.activateOwn();

        SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
        SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

        var goalJog = new Jog(Mem);
        // Jogging needs both evaluators: the character's chest outside the camera view (IsInverse
        // flips InCameaView) and IsJogCondition; the Walk goal below carries no evaluators.
        goalJog.evaluation.addEvaluator(
          new CommonEvaluator.InCameaView(Context.GameObject, HumanJoint.Hash.Chest) { IsInverse = true });        // カメラ外
        goalJog.evaluation.addEvaluator(new IsJogCondition(Context.senseTarget.beacon));                        // ジョグ状態か
        SubGoalUpdater.addBasicGoal(goalJog);

        var goalWalk = new Walk(Mem) { distanceRate = 1f, isEnableFast = true };
        SubGoalUpdater.addBasicGoal(goalWalk);
      }

      /// <summary>
      /// 更新
      /// </summary>
      protected override bool processOwn()
      {
        if (Context.senseTarget.obj == null)
        {
          // Losing the target raises a fail event but still lets the base move update run for this
          // call.
          sendFailEvent();
        }

        return base.processOwn();
      }

      /// <summary>
      /// ターミネート
      /// </summary>
      protected override void terminateOwn()
      {
        base.terminateOwn();

        // 終了後すぐに追従行動を繰り返さない様にスリープ
        toSleep(0.5f);
      }

      #endregion

      #region プロトクラス

      /// <summary>
      /// Jog使用判定条件
      /// </summary>
      private class IsJogCondition : CommonEvaluator.ConditionBase
      {
        protected AI.AISensorBeacon TargetBeacon;
        protected IEm2000Status MyStatus;

        public IsJogCondition(AI.AISensorBeacon targetBeacon)
        {
          TargetBeacon = targetBeacon;
        }

        public override void setup()
        {
          base.setup();
          // MyStatus is fetched here, so condition must not run before setup.
          MyStatus = Util.getCharacterStatus<IEm2000Status>(Context.GameObject);
        }

        protected override bool condition()
        {
          // Hysteresis: while jogging, the jog continues unless the target both moves at speed 1
          // or less and is within 2 m on the nav mesh; while walking, a jog starts only beyond 8
          // m. Example: a target 5 m away keeps a jogging character jogging and a walking one
          // walking.
          if (MyStatus.IsMoveJog)
          {
            /// プレイヤー移動速度が遅いかつ目標との距離が近接していたらjog終了
            if (TargetBeacon.moveSpeed <= 1f && TargetBeacon.navMeshDistance <= FollowJogToWalkDistance)
            {
              return false;
            }

            return true;
          }
          else
          {
            /// 目標との距離がjog以上jog継続
            return (TargetBeacon.navMeshDistance > FollowJogDistance);
          }
        }
      }

      #endregion
    }

    /// <summary>
    /// 待機
    /// </summary>
    private class FollowWait : Base
    {
      #region オーバーライドメソッド

      protected override void activateOwn()
      {
        base.activateOwn();

        var goalFollow = new AITarget { TargetObj = Context.senseTarget.obj };
        SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
        // The second argument is Turn's turn rate, so FollowInteractEndDistance (0.7) makes the
        // turn cover 70% of the angle to the target.
        var goalTurn = new Turn(Context.senseTarget.obj, FollowInteractEndDistance);
        goalTurn.evaluation.addEvaluator(new CommonEvaluator.Back(goalFollow, 240));        // 背後では無効
        SubGoalUpdater.addBasicGoal(goalTurn);
      }

      protected override bool processOwn()
      {
        return true;
      }

      #endregion
    }

    /// <summary>
    /// 事前条件
    /// </summary>
    public override bool precondition()
    {
      return getFollowTarget() != null;
    }

    /// <summary>
    /// セットアップ
    /// </summary>
    protected override void doSetup()
    {
      base.doSetup();
    }

    /// <summary>
    /// アクティベート
    /// </summary>
    protected override void activateOwn()
    {
      base.activateOwn();

      // The target is resolved once here; later changes to the ordered Follow object are not
      // picked up until the goal activates again.
      FollowTarget = getFollowTarget();
      Context.senseTarget.obj = FollowTarget;

      SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

      var goalMoveToForward = new Follow
      {
        endDistance = FollowEndDistance,
        startupWaitForNav = true,
      };
      // Three numbered evaluator groups: a moving target beyond 2.3 m, a stationary target beyond
      // 2.3 m, and an interacting player beyond 1.5 m, each OutRange with positiveTime 0.5.
      goalMoveToForward.evaluation.addEvaluator(0, new IsSenseTargetMove());
      goalMoveToForward.evaluation.addEvaluator(0, new CommonEvaluator.OutRange(Context.senseTarget.beacon, FollowStartFarDistance, true) { positiveTime = 0.5f });

      goalMoveToForward.evaluation.addEvaluator(1, new IsSenseTargetMove { IsInverse = true });
      goalMoveToForward.evaluation.addEvaluator(1, new CommonEvaluator.OutRange(Context.senseTarget.beacon, FollowStartNearDistance, true) { positiveTime = 0.5f });

      goalMoveToForward.evaluation.addEvaluator(2, new CommonEvaluator.IsPlayerInteract());
      goalMoveToForward.evaluation.addEvaluator(2, new CommonEvaluator.OutRange(Context.senseTarget.beacon, FollowInteractStartDistance, true) { positiveTime = 0.5f });

      SubGoalUpdater.addBasicGoal(goalMoveToForward);
      {
        // FollowWait has no evaluators and is registered after the Follow goal.
        var goalFollowWait = new FollowWait();

        SubGoalUpdater.addBasicGoal(goalFollowWait);
      }
    }

    /// <summary>
    /// 処理メソッド
    /// </summary>
    protected override bool processOwn()
    {
      // FollowTarget changes only at activation; while it is set the goal keeps running by
      // returning false.
      if (FollowTarget == null)
      {
        sendFailEvent();
        return true;
      }

      return false;
    }

    /// <summary>
    /// ターミネート
    /// </summary>
    protected override void terminateOwn()
    {
      base.terminateOwn();
    }

    /// <summary>
    /// 追従オブジェクト取得
    /// </summary>
    private GameObject getFollowTarget()
    {
      // オーダーセットによる指定追従対象を取得
      if (Context.thinkOrder.isOrdered<ThinkOrder>(ThinkOrder.Follow))
      {
        var orderSet = Context.thinkOrder.getOrderSet<Em2100ThinkOrderSet>();

        if (orderSet != null)
        {
          // The ordered object is used only when update() reports success; otherwise control falls
          // through to the default target.
          if (orderSet.FollowParam.FollowObj.update())
          {
            return orderSet.FollowParam.FollowObj.obj;
          }
        }
      }

      // デフォルト対象のプレーヤを取得
      return Context.followTarget;
    }

    private GameObject FollowTarget;
  }

}
