/*
 * Makes the character lead a target to a destination under a Lead order. Activation caches the
 * order set, the led object (also stored as senseTarget) and the destination, then registers
 * LeadTo in follow mode, LeadTo in lead mode, LeadReturn and LeadWait. processOwn refreshes the
 * shared WorkingMemory every update with the distances from the character and from the led target
 * to the destination, which IsLeadTargetForeGo compares to choose the LeadTo mode. The goal fails
 * when the order set changes or the led target is gone.
 */
using System;

using via;

using app.AI;
using app.AI.CommonGoal;
using app.Em2100.Action;
using app.Em2100.Evaluator;

namespace app.Em2100.Goal
{
  /// <summary>
  /// 先導思考
  /// </summary>
  public class LeadThink : Base
  {
    /// <summary>
    /// These form a band: lead mode starts with the led target within 3 m, LeadReturn starts beyond
    /// 4.5 m held for 0.5 s and walks back until 4 m.
    /// </summary>
    public const float LeadToEndDistance = 4f;            // 4m
    public const float LeadToStartDistance = LeadToEndDistance - 1f;      // 3m
    public const float LeadEndDistance = 0.5f;            // 0.5m

    /// <summary>
    /// ワーキングメモリ
    /// </summary>
    protected class WorkingMemory
    {
      public bool MyToLeadPathExist;
      public float MyToLeadPosDistance;
      public bool TargetToLeadPathExist;
      public float TargetToLeadPosDistance;

      public void clear()
      {
        MyToLeadPathExist = false;
        TargetToLeadPathExist = false;
      }
    }

    /// <summary>
    /// 先導移動
    /// </summary>
    private class LeadTo : Base
    {
      /// <summary>
      /// ワーキングメモリ
      /// </summary>
      protected class WorkingMemory
      {
        /// <summary>
        /// Each LeadTo instance owns its own memory, so arrival in one of the two LeadTo goals does
        /// not mark the other.
        /// </summary>
        private bool IsArrived;
        public bool isArrived
        {
          get { return IsArrived; }
          set { IsArrived = value; if (value) { debug.infoLine("Em2100 Lead isArrived = true"); } }
        }

        public void clear()
        {
          isArrived = false;
        }

      }

      /// <summary>
      /// 先導終了判定条件
      /// </summary>
      private class LeadEndCondition : CommonEvaluator.SimpleConditionBase
      {
        private WorkingMemory Mem;
        public LeadEndCondition(WorkingMemory mem)
        {
          Mem = mem;
        }

        /// <summary>
        /// Scores 1 once LeadMoveTo has reported success and 0 before, which gates LeadEnd.
        /// </summary>
        protected override bool condition()
        {
          return Mem.isArrived;
        }
      }

      /// <summary>
      /// 先導移動
      /// </summary>
      private class LeadMoveTo : MoveToBase
      {
        private bool IsFollow;
        public bool isFollow
        {
          get { return IsFollow; }
          set { IsFollow = value; }
        }

        public override bool precondition()
        {
          return aiTarget != null;
        }

        protected override void activateOwn()
        {
          base.activateOwn();

          SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
          SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

          // Follow mode walks with the plain Walk goal; lead mode uses LeadToWalk, which paces
          // itself by the led target's distance.
          if (IsFollow)
          {
            var goalMove = new Walk(Mem) { distanceRate = 1f, isEnableFast = true };
            SubGoalUpdater.addBasicGoal(goalMove);
          }
          else
          {
            var goalMove = new LeadToWalk(Mem) { distanceRate = 1, isEnableFast = true };
            SubGoalUpdater.addBasicGoal(goalMove);
          }
        }

        protected override bool processOwn()
        {
          return base.processOwn();
        }

        protected override void terminateOwn()
        {
          base.terminateOwn();
        }

        private class LeadToWalk : Walk
        {
          public const float LeadWalkNormalDistance = 2.4f;    // 2.4m
          public const float LeadWalkSlowDistance = 5f;    // 5m
          public LeadToWalk(MoveToBase.WorkingMemory mem) : base (mem)
          {
          }


          /// <summary>
          /// Paces by the led target's nav-mesh distance scaled by distanceRate: beyond 5 m
          /// WalkSlow, beyond 2.4 m Walk, otherwise WalkFast, each only when that pace is enabled.
          /// Example at rate 1: 6 m gives WalkSlow, 3 m Walk, 1 m WalkFast. Without a nav path, or
          /// when no branch applies, it stays Walk.
          /// </summary>
          protected override ActionNo selectWalkAction(AI.CommonGoal.MoveToTarget.MoveInfo info)
          {
            var act = ActionNo.Walk;

            if (Context.senseTarget != null && Context.senseTarget.beacon.hasNavPath)
            {
              var targetDistance = Context.senseTarget.beacon.navMeshDistance;

              if (isEnableWalkSlow() && targetDistance > LeadWalkSlowDistance * distanceRate)
              {
                act = ActionNo.WalkSlow;
              }
              else if (isEnableWalkNormal() && targetDistance > LeadWalkNormalDistance * distanceRate)
              {
                act = ActionNo.Walk;
              }
              else if (isEnableWalkFast())
              {
                act = ActionNo.WalkFast;
              }
            }

            return act;
          }
        }

      }

      public AITarget leadToTarget { get; set; }
      public bool isFollow { get; set; }

      private WorkingMemory Mem = new WorkingMemory();

      /// <summary>
      /// 事前条件
      /// </summary>
      /// <returns></returns>
      public override bool precondition()
      {
        /// 追跡ターゲットが有効でなければ終了
        if (leadToTarget == null)
        {
          return false;
        }

        return base.precondition();
      }

      protected override void activateOwn()
      {
        base.activateOwn();

        // Arrival is reset only when the character is more than 0.5 m from the destination in XZ
        // (squared, against 0.25); reactivating at the destination keeps isArrived true, so
        // LeadEndCondition still holds without moving.
        if (MathEx.distanceXZSq(Context.GameObject.Transform.Position, leadToTarget.getPosition()) > MathEx.sq(LeadEndDistance))
        {
          Mem.clear();
        }

        SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
        SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

        var goalLeadEnd = new LeadEnd();
        goalLeadEnd.evaluation.addEvaluator(0, new LeadEndCondition(Mem));
        SubGoalUpdater.addBasicGoal(goalLeadEnd);

        var goalDon = new LeadMoveTo
        {
          aiTarget = leadToTarget,
          endDistance = LeadEndDistance,
          startupWaitForNav = true,
          isObstructStop = true,
          isFollow = isFollow,
        };

        // The move goal's success is the only place that sets isArrived.
        goalDon.SuccessHandler += new System.Action(() => {
          Mem.isArrived = true;
        });

        SubGoalUpdater.addBasicGoal(goalDon);
      }
    }

    /// <summary>
    /// プレーヤの追従に戻る
    /// </summary>
    private class LeadReturn : Base
    {
      public AITarget leadTarget { get; set; }

      /// <summary>
      /// 事前条件
      /// </summary>
      public override bool precondition()
      {
        /// 追跡ターゲットが有効でなければ終了
        if (leadTarget == null)
        {
          return false;
        }

        // True only beyond 4 m from the led target (16 in squared XZ distance); ReturnMoveTo then
        // walks back until within 4 m.
        return MathEx.distanceXZSq(Context.GameObject.Transform.Position, leadTarget.getPosition()) > MathEx.sq(LeadToEndDistance);
      }

      protected override void activateOwn()
      {
        base.activateOwn();

        SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
        SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

        var goalReturn = new ReturnMoveTo
        {
          aiTarget = leadTarget,
          endDistance = LeadToEndDistance,
          isObstructStop = true,
        };

        SubGoalUpdater.addBasicGoal(goalReturn);
      }

      /// <summary>
      /// 移動
      /// </summary>
      private class ReturnMoveTo : MoveToBase
      {
        public override bool precondition()
        {
          return aiTarget != null;
        }

        protected override void activateOwn()
        {
          base.activateOwn();

          SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
          SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

          var goalMove = new Walk(Mem) { distanceRate = 1 };
          SubGoalUpdater.addBasicGoal(goalMove);
        }
      }
    }

    /// <summary>
    /// 待機
    /// </summary>
    private class LeadWait : Base
    {
      #region オーバーライドメソッド

      public override bool precondition()
      {
        // Waiting is refused during the first second of an active move action.
        if (Status.IsMove && Context.commandAction.currentAction.activeTimer < 1f)
        {
          return false;
        }

        return base.precondition();
      }

      protected override void activateOwn()
      {
        base.activateOwn();

        var goalLookTarget = new AITarget();
        goalLookTarget.TargetObj = Context.senseTarget.obj;

        SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
      }

      /// <summary>
      /// 処理
      /// </summary>
      protected override bool processOwn()
      {
        return true;
      }

      #endregion
    }

    private class LeadEnd : Base
    {
      #region オーバーライドメソッド

      protected override void activateOwn()
      {
        base.activateOwn();

        // The result is sent only under an active Lead order, the one order Em2100ThinkOrderSet
        // marks as having a result.
        if (Context.thinkOrder.isOrdered<ThinkOrder>(ThinkOrder.Lead))
        {
          Context.thinkOrder.sendResult(Context.GameObject, true);
        }

        var goalLookTarget = new AITarget { TargetObj = Context.senseTarget.obj };

        SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
        var goalTurn = new Turn(Context.senseTarget.obj, 1.0f);
        goalTurn.evaluation.addEvaluator(new CommonEvaluator.Back(goalLookTarget, 240));        // 背後では無効
        SubGoalUpdater.addBasicGoal(goalTurn);
      }

      protected override bool processOwn()
      {
        // Always returns false; LeadEnd does not finish on its own once chosen.
        return false;
      }
      #endregion
    }

    /// <summary>
    /// 先導目標が先導移動先方向にいるか
    /// </summary>
    protected class IsLeadTargetForeGo : CommonEvaluator.ConditionBase
    {
      public AITarget leadTarget { get; set; }
      public AITarget leadToTarget { get; set; }

      private bool MyToLeadPathExist;
      private float MyToLeadPosDistance;
      private bool TargetToLeadPathExist;
      private float TargetToLeadPosDistance;
      private WorkingMemory Mem;

      public IsLeadTargetForeGo()
      {
      }

      public IsLeadTargetForeGo(WorkingMemory mem)
      {
        Mem = mem;
      }

      protected override bool condition()
      {
        // With a shared memory it only compares the stored distances: true when the character is
        // farther from the destination than the led target. Example: character 10 m, target 6 m
        // gives true.
        if (Mem != null)
        {
          return (Mem.MyToLeadPosDistance > Mem.TargetToLeadPosDistance);
        }

        if (leadTarget == null || leadToTarget == null)
        {
          return false;
        }


        // Without a memory it computes both distances itself, from a nav path where one is
        // reported and from straight-line distance otherwise.
        Context.navigation.queryPath(Context.GameObject.Transform.Position, leadToTarget.getPosition(), (report) =>
        {
          if (report.Exist)
          {
            MyToLeadPathExist = true;
            MyToLeadPosDistance = report.PathInfo.calcDistance();
          }
          else
          {
            MyToLeadPathExist = false;
          }
        }, 80f);

        Context.navigation.queryPath(leadTarget.getPosition(), leadToTarget.getPosition(), (report) =>
        {
          if (report.Exist)
          {
            TargetToLeadPathExist = true;
            TargetToLeadPosDistance = report.PathInfo.calcDistance();
          }
          else
          {
            TargetToLeadPathExist = false;
          }
        }, 80f);

        if (!MyToLeadPathExist)
        {
          MyToLeadPosDistance = MathEx.distance(Context.GameObject.Transform.Position, leadToTarget.getPosition());
        }

        if (!TargetToLeadPathExist)
        {
          TargetToLeadPosDistance = MathEx.distance(leadTarget.getPosition(), leadToTarget.getPosition());
        }

        return MyToLeadPosDistance > TargetToLeadPosDistance;
      }
    }

    /// <summary>
    /// 先導対象のAITargetを取得
    /// </summary>
    private AITarget getLeadTarget()
    {
      if (Context.thinkOrder.isOrdered<ThinkOrder>(ThinkOrder.Lead))
      {
        var orderSet = Context.thinkOrder.getOrderSet<Em2100ThinkOrderSet>();

        if (orderSet != null)
        {
          // Null when the lead object fails to update, which also makes this goal's precondition
          // false.
          return orderSet.LeadParam.getLeadTarget();
        }
      }

      return null;
    }

    /// <summary>
    /// 先導目標におけるAITargetを取得
    /// </summary>
    /// <returns>先導目標</returns>
    private AITarget getLeadToTarget()
    {
      if (Context.thinkOrder.isOrdered<ThinkOrder>(ThinkOrder.Lead))
      {
        var orderSet = Context.thinkOrder.getOrderSet<Em2100ThinkOrderSet>();

        if (orderSet != null)
        {
          // Under an active Lead order this yields a target even without a set destination,
          // falling back to the order's owner.
          return orderSet.LeadParam.getLeadToTarget();
        }
      }

      return null;
    }

    LeadThink.WorkingMemory Mem = new LeadThink.WorkingMemory();

    private AITarget LeadTarget;
    private AITarget LeadToTarget;

    Em2100ThinkOrderSet OrderSet;

    #region オーバーライトメソッド

    /// <summary>
    /// 事前条件
    /// </summary>
    /// <returns></returns>
    public override bool precondition()
    {
      if (getLeadTarget() == null)
      {
        return false;
      }

      return true;
    }

    protected override void doSetup()
    {
      base.doSetup();
    }

    protected override void activateOwn()
    {
      base.activateOwn();

      // Cached so processOwn can fail the goal once a different order set is active.
      OrderSet = Context.thinkOrder.getOrderSet<Em2100ThinkOrderSet>();

      LeadTarget = getLeadTarget();
      LeadToTarget = getLeadToTarget();

      // The led object becomes senseTarget, which LeadToWalk, LeadEnd and LeadWait read.
      Context.senseTarget.obj = LeadTarget.TargetObj;

      Mem.clear();

      SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
      SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

      LeadTo goalDon;

      goalDon = new LeadTo
      {
        leadToTarget = LeadToTarget,
        isFollow = true,
      };
      // Follow mode is chosen when the led target is nearer the destination than the character.
      goalDon.evaluation.addEvaluator(0, new IsLeadTargetForeGo(Mem));
      SubGoalUpdater.addBasicGoal(goalDon);

      goalDon = new LeadTo
      {
        leadToTarget = LeadToTarget,
        isFollow = false,
      };
      // Lead mode needs the opposite comparison and the led target within 3 m for 0.1 s.
      goalDon.evaluation.addEvaluator(0, new IsLeadTargetForeGo(Mem) { IsInverse = true });
      goalDon.evaluation.addEvaluator(0, new CommonEvaluator.InRange(LeadTarget, LeadToStartDistance, true) { positiveTime = 0.1f });
      SubGoalUpdater.addBasicGoal(goalDon);
      {
        var goalLeadReturn = new LeadReturn
        {
          leadTarget = LeadTarget,
        };
        // LeadReturn's own precondition adds a second check, beyond 4 m.
        goalLeadReturn.evaluation.addEvaluator(0, new CommonEvaluator.OutRange(LeadTarget, LeadToEndDistance + 0.5f, true) { positiveTime = 0.5f });
        SubGoalUpdater.addBasicGoal(goalLeadReturn);
        {
          var goalLeadWait = new LeadWait();

          SubGoalUpdater.addBasicGoal(goalLeadWait);
        }
      }
    }

    /// <summary>
    /// 更新
    /// </summary>
    protected override bool processOwn()
    {
      if(!Context.thinkOrder.isSameOrder(OrderSet))
      {
        sendFailEvent();
        return true;
      }

      if (LeadTarget == null)
      {
        sendFailEvent();
        return true;
      }

      /// 自分から先導位置までのNavPathを求める
      Context.navigation.queryPath(Context.GameObject.Transform.Position, LeadToTarget.getPosition(), (report) => {
        // With no path the callback falls back to the straight-line distance; the checks below
        // apply the same fallback to both distances.
        if (report.Exist)
        {
          Mem.MyToLeadPathExist = true;
          Mem.MyToLeadPosDistance = report.PathInfo.calcDistance();
        }
        else
        {
          Mem.MyToLeadPathExist = false;
          Mem.MyToLeadPosDistance = MathEx.distance(Context.GameObject.Transform.Position, LeadToTarget.getPosition());
        }
      }, 80f);

      /// 先導対象から先導位置までのNavPathを求める
      Context.navigation.queryPath(LeadTarget.getPosition(), LeadToTarget.getPosition(), (report) => {
        if (report.Exist)
        {
          Mem.TargetToLeadPathExist = true;
          Mem.TargetToLeadPosDistance = report.PathInfo.calcDistance();
        }
        else
        {
          Mem.TargetToLeadPathExist = false;
        }
      }, 80f);

      if (!Mem.MyToLeadPathExist)
      {
        Mem.MyToLeadPosDistance = MathEx.distance(Context.GameObject.Transform.Position, LeadToTarget.getPosition());
      }

      if (!Mem.TargetToLeadPathExist)
      {
        Mem.TargetToLeadPosDistance = MathEx.distance(LeadTarget.getPosition(), LeadToTarget.getPosition());
      }

      // Returns false to keep leading; only the two checks above end the goal.
      return false;
    }

    protected override void terminateOwn()
    {
      base.terminateOwn();
    }

    #endregion
  }
}
