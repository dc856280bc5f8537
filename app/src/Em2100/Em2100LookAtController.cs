/*
 * Drives the character's look-at with talk, target and attention goals, and forbids it while the
 * character is in enemy mode. Each updateBefore copies the attention controller's current
 * attention into the subclass working memory. AttentionLookAt runs while that slot is filled,
 * tracks the attention target until its timer expires, and stops early if the slot is overwritten.
 * createMemory must return Em2100WorkingMemory, because MyMemory casts LookAtMemory to that type.
 */
using System;

using via;
using via.attribute;
using app.AI;

namespace app.Em2100
{
  public class Em2100LookAtController : LookAtController
  {

    public class Em2100WorkingMemory : LookAtController.WorkingMemory
    {
      /// <summary>
      /// トーク時の視線操作ゴール
      /// </summary>
      public AttentionLookAt.Param AttentionParam = new AttentionLookAt.Param();
    }

    protected Em2100WorkingMemory MyMemory
    {
      // The cast relies on createMemory supplying this type; any other memory type would throw
      // InvalidCastException here.
      get { return (Em2100WorkingMemory)LookAtMemory; }
    }

    protected override void doAwake()
    {
      base.doAwake();
      Em2100AttentionController = GameObject.getComponent<Em2100AttentionController>();
      Status = Util.getCharacterStatus<IEm2000Status>(GameObject);
    }

    protected override void updateBefore()
    {
      // Without an attention controller the slot is never written, so AttentionLookAt's
      // precondition stays false.
      if (Em2100AttentionController == null)
      {
        return;
      }

      var attention = Em2100AttentionController.memory.currentAttention;
      MyMemory.AttentionParam.Attention = attention;
    }


    protected override LookAtController.WorkingMemory createMemory()
    {
      return new Em2100WorkingMemory();
    }

    protected override void createGoal()
    {
      //LookAtUpdaterを設定
      LookAtUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
      LookAtUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;
      LookAtUpdater.addBasicGoal(new TalkLookAt());
      LookAtUpdater.addBasicGoal(new TargetLookAt());
      LookAtUpdater.addBasicGoal(new AttentionLookAt());
    }

    Em2100AttentionController Em2100AttentionController;
    /// <summary>
    /// Hides the base Status with the IEm2000Status view read by isForbidden, which null-checks it
    /// first.
    /// </summary>
    new IEm2000Status Status;

    /// <summary>
    /// 視線操作禁止判定
    /// </summary>
    protected override bool isForbidden()
    {
      /// 敵化している
      if (Status != null && Status.isEnemyMode)
      {
        return true;
      }

      return base.isForbidden();
    }

    public class LookAtBase : AIGoal<Em2100LookAtController, Em2100WorkingMemory>
    {
      protected Attention CurrentAttention;
      protected vec3 TargetPos;
      protected TinyTimer TargetTimer = new TinyTimer();
      protected TinyTimer TargetUpdateTimer = new TinyTimer();
    }

    /// <summary>
    /// 目標物への視線制御ゴール
    /// </summary>
    public class AttentionLookAt : LookAtBase
    {
      public class Param
      {
        public Attention Attention;
      }

      /// <summary>
      /// 事前条件
      /// </summary>
      public override bool precondition()
      {
        if (Memory.AttentionParam.Attention != null)
        {
          return true;
        }

        return false;
      }

      /// <summary>
      /// アクティベート
      /// </summary>
      protected override void activateOwn()
      {
        base.activateOwn();

        // Captured at activation so processOwn can notice when another attention replaces it in
        // the memory slot.
        CurrentAttention = Memory.AttentionParam.Attention;

        if (CurrentAttention.targetType == Attention.Type.Marker)
        {
          TargetTimer.set(CurrentAttention.param.time, false);
        }
        else
        {
          TargetTimer.set(CurrentAttention.param.time, false);
        }
      }

      /// <summary>
      /// 処理
      /// </summary>
      protected override bool processOwn()
      {
        // 他の設定済み(自分以外)に書き込まれた場合
        if (Memory.AttentionParam.Attention != CurrentAttention)
        {
          // A different attention object in the slot ends this goal, even if the old timer still
          // has time left.
          return true;
        }

        if (TargetTimer.isSet)
        {
          // 監視時間が過ぎたら抜ける
          if (TargetTimer.checkUpdate())
          {
            // Clearing the timer falls through to return true, ending the goal once param.time has
            // run out.
            TargetTimer.clear();
          }
          // 監視時間
          else
          {
            if (CurrentAttention.targetType == Attention.Type.Character)
            {
              // Character targets are re-read through the head joint every update, so a moving
              // character stays tracked; other types use the fixed targetPos.
              TargetPos = Context.getLookAtPosition(CurrentAttention.target, HumanJoint.Hash.Head);
            }
            else
            {
              TargetPos = CurrentAttention.targetPos;
            }

            Context.LookAt.setTargetPosition(TargetPos);

            return false;
          }
        }

        return true;
      }

      /// <summary>
      /// ターミネート
      /// </summary>
      protected override void terminateOwn()
      {
        base.terminateOwn();

        // 再利用不能時間の設定
        if (CurrentAttention != null)
        {
          // Sets disableTimer from param.disableTime, the time during which this attention is held
          // off from reuse.
          CurrentAttention.disableTimer = CurrentAttention.param.disableTime;
        }
      }
    }
  }
}
