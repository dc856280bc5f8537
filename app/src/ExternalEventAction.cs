/*
 * Enemy action that lets an enemy join an event another object is driving through its
 * EventActionController. The action may start whenever that controller is active for a non-door
 * target owned by someone else. It remembers the controller's task ID on start and ends itself
 * once that ID changes. On end it stops the task only if it is still the same one. setup must run
 * first to fetch the controller.
 */
namespace app {
  // 外部イベントモーション再生
  public class ExternalEventAction : EnemyCommandActionBase {
    // -------------------------------------------------------------------------
    // プロパティ

    public override int ID {
      // -2 is the number isPermitToNext checks, so a running external event always lets another
      // external event follow it.
      get { return -2; }
    }

    // -------------------------------------------------------------------------

    public override bool isSatisfy {
      // False before setup and while the owner itself is the event's active owner.
      get { 
        return EventActionController != null &&
               EventActionController.isActive &&
               EventActionController.activeOwnerObj != Owner &&
               !(EventActionController.activeTargetBhv is DoorEventActionController);
      }
    }

    /// <summary>
    /// 候補が次のアクションとして開始できるか指定
    /// </summary>
    public override bool isPermitToNext(ActionCode next) {
      // 外部イベントアクションが指定してあれば許可する
      if (next.No == -2) {
        return true;
      }
      // その他の場合
      return base.isPermitToNext(next);
    }

    /// <summary>
    /// 初期処理
    /// </summary>
    public override void setup(via.GameObject owner, CommandActionController actionController) {
      base.setup(owner, actionController);
      EventActionController = owner.getComponent<EventActionController>();
    }

    /// <summary>
    /// 開始可能かを確認
    /// </summary>
    public override bool request(ActionCode actionCode) {
      // どのアクターが何をやっているかが決まってない状態なので
      // 条件判定後、改めて処理する必要がある、ここはいつも許可
      return true;
    }

    /// <summary>
    /// 開始
    /// </summary>
    public override void start(ActionCode actionCode) {
      // 開始
      base.start(actionCode);

      // このアクションのタスクIDを保存
      CurrentTaskID = EventActionController.activeTaskID;
    }

    /// <summary>
    /// アクション完了確認
    /// </summary>
    public override void lateProcess() {
      base.lateProcess();
      // Checked on every late update; a missing controller or a different task ID ends the action.
      if (isActionEnd == false) { // まだ終了していない場合のみ判定
        // タスクIDが無くなった、または変わってしまったら アクション終了
        if (EventActionController == null ||
            EventActionController.activeTaskID != CurrentTaskID) {
          isActionEnd = true;
        }
      }
    }

    /// <summary>
    /// 終了
    /// </summary>
    public override void end() {
      base.end();

      // 外部イベント管理者をここで終了する
      if (EventActionController != null &&
          EventActionController.activeTaskID == CurrentTaskID) {
        // 現在もこのタスクで働いているようであれば終了処理、他者が動き出していた場合はそのままにする
        EventActionController.endForceActiveTask();
      }
      // 保存していたタスクIDを消す
      CurrentTaskID = null;
    }

    // -------------------------------------------------------------------------

    // 外部イベント管理者
    private EventActionController EventActionController;
    
    // 関連するタスクID 終了判定で使用する
    private int? CurrentTaskID = null;
  }
}
