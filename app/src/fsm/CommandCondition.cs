/*
 * FSM conditions that are true while the player's command updater reports a given command ID as
 * requested. Each subclass only chooses the ID in its constructor.
 */
namespace app.fsm {
  /// <summary>
  /// コマンド条件実装用
  /// </summary>
  public abstract class CommandCondition : via.fsm.Condition {

    private via.GameObject PlayerObj;
    private app.Command.CommandUpdater Commander;

    /// <summary>
    /// 実际使われるコマンド名を設定
    /// </summary>
    protected uint CommandId;

    /// <summary>
    /// FSM用評価関数
    /// </summary>
    public override bool evaluate(via.fsm.ConditionArg arg_ptr) {
      // The player and its updater are looked up afresh on every evaluation; no player or no
      // updater gives false.
      PlayerObj = SingletonBehavior<ObjectManager>.Instance.getPlayer();
      if (PlayerObj == null) {
        return false; // プレイヤーいない
      }

      Commander = PlayerObj.getComponent<app.Command.CommandUpdater>();
      if (Commander == null) {
        return false; // プレイヤーいない
      }

      return Commander.isRequested(CommandId);
    }
  }

  [via.attribute.DisplayName("Command.AttackRight")]
  public class CommandAttackRight : CommandCondition {
    public CommandAttackRight() {
      CommandId = app.Command.PlayerCommandID.AttackRight;
    }
  }

  [via.attribute.DisplayName("Command.AttackRightOn")]
  public class CommandAttackRightOn : CommandCondition {
    public CommandAttackRightOn() {
      CommandId = app.Command.PlayerCommandID.AttackRightOn;
    }
  }

  [via.attribute.DisplayName("Command.Walk")]
  public class CommandWalk : CommandCondition {
    public CommandWalk() {
      // Walk uses the common ID set, while the attack commands use the player set.
      CommandId = app.Command.CommonID.Walk;
    }
  }
}
