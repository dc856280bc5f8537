/*
 * FSM conditions that are true when the character-exist manager lists any game object under a zone
 * alias. Each subclass sets the alias.
 */
using System.Collections.Generic;

namespace app.fsm {
  /// <summary>
  /// ゾーン条件実装用
  /// </summary>
  public abstract class ZoneCondition : via.fsm.Condition {

    /// <summary>
    /// ZoneAlias名
    /// </summary>
    protected string ZoneAlias = "";

    /// <summary>
    /// FSM用評価関数
    /// </summary>
    public override bool evaluate(via.fsm.ConditionArg arg_ptr) {
      List<via.GameObject> goList = SingletonBehavior<CharacterExistManager>.Instance.getExistGameObjects(ZoneAlias);
      return (goList.Count > 0);
    }
  }

  /// <summary>
  /// Elevator上にいる敵をチェック
  /// </summary>
  [via.attribute.DisplayName("FindEnemyOnElevator")]
  public class FindEnemyOnElevator : ZoneCondition {
    public FindEnemyOnElevator() {
      // Holds whenever the list for this alias is non-empty.
      ZoneAlias = "Elevator";
    }
  }
}
