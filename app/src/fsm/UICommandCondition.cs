/*
 * FSM conditions that ask the menu manager's command state whether a UI command ID is satisfied.
 * Subclasses pick the ID, and without a menu manager the result is false.
 */
namespace app.fsm {
  /// <summary>
  /// コマンド条件実装用
  /// </summary>
  public abstract class UICommandCondition : via.fsm.Condition {

    /// <summary>
    /// 実際使われるコマンド名を設定
    /// </summary>
    protected uint CommandId;

    /// <summary>
    /// FSM用評価関数
    /// </summary>
    public override bool evaluate(via.fsm.ConditionArg arg_ptr) {
      // メニューマネージャを持っていない
      if(SingletonBehavior<MenuManager>.Instance == null) {
        return false;
      }

      return SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(CommandId, true);
    }
  }

  [via.attribute.DisplayName("Command.Decide")]
  public class CommandDecide : UICommandCondition {
    public CommandDecide() {
      CommandId = app.Command.UICommandID.Decide;
    }
  }

  [via.attribute.DisplayName("Command.Cancel")]
  public class CommandCancel : UICommandCondition {
    public CommandCancel() {
      CommandId = app.Command.UICommandID.Cancel;
    }
  }

  [via.attribute.DisplayName("Command.InteractDecide")]
  public class CommandInteractDecide : UICommandCondition {
    public CommandInteractDecide() {
      // Same ID as CommandDecide, just as CommandInteractCancel shares Cancel's ID. The interact
      // variants differ only in their display name.
      CommandId = app.Command.UICommandID.Decide;
    }
  }

  [via.attribute.DisplayName("Command.InteractCancel")]
  public class CommandInteractCancel : UICommandCondition {
    public CommandInteractCancel() {
      CommandId = app.Command.UICommandID.Cancel;
    }
  }
}
