/*
 * Handles a player seated on a chair. It finds the player and chair event-action children, their
 * MotionJackFsm components, and the player's Motion and CommandUpdater through the GameEventAction
 * target. Each update goes on only while the player's first motion layer is jacked from the player
 * child, and then it switches on the player FSM state. In Loop, a Walk request moves both FSMs to
 * MoveToEscape; otherwise a timer opens a one-line chair tutorial after Tutorial_StartTime
 * seconds. MoveToEscape closes that tutorial if it is shown, and reaching Escape ends the behavior
 * for good.
 */
using via;
using via.attribute;
using via.gui;
using via.motion;

namespace app
{
  [UpdateOrderAttribute(0)]
  public class c03e00_02 : DoomsBehavior
  {
    /// <summary>
    /// These state names are read from PlayerJackFsm and written to both FSMs by full name.
    /// </summary>
    const string Loop = "Loop";
    const string MoveToEscape = "MoveToEscape";
    const string Escape = "Escape";

    private Command.CommandUpdater CommandUpdater;

    private GameObject PlayerGameEventActionObj;
    private GameObject ChairGameEventActionObj;
    private Motion PlayerMotion;
    private MotionJackFsm PlayerJackFsm;
    private MotionJackFsm ChairJackFsm;

    private bool isEnd = false;

    private bool IsStartTutoTimerSet = false;
    private bool IsNowTutorialDisp = false;
    /// <summary>
    /// With the defaults, the tutorial opens once the 15-second timer elapses and is asked to show
    /// for 7 seconds.
    /// </summary>
    public float Tutorial_StartTime = 15f;
    public float Tutorial_DispTime = 7f;
    private TinyTimer TutoTimer = new TinyTimer();

    protected override void
    doStart()
    {
      base.doStart();

      this.PlayerGameEventActionObj = Util.findChild(this.GameObject, "c03e00_02_pl0000");
      this.ChairGameEventActionObj = Util.findChild(this.GameObject, "c03e00_02_sm1648");
      
      this.PlayerJackFsm = this.PlayerGameEventActionObj.getComponent<MotionJackFsm>();
      this.ChairJackFsm = this.ChairGameEventActionObj.getComponent<MotionJackFsm>();

      GameEventAction GameEventActionComp = this.PlayerGameEventActionObj.getComponent<GameEventAction>();
      GameObject PlayerObj = GameEventActionComp.actionTargetObj;
      // Without a target, CommandUpdater and PlayerMotion stay null until update() finds the
      // target.
      if (PlayerObj != null)
      {
        this.CommandUpdater = PlayerObj.getComponent<Command.CommandUpdater>();
        this.PlayerMotion = PlayerObj.getComponent<Motion>();
      }

      this.IsStartTutoTimerSet = false;
      this.IsNowTutorialDisp = false;
    }

    public override void
    update()
    {
      base.update();

      // 1度でも終わったら、終了扱いとする
      if (this.isEnd) return;

      // Retries the target lookup on each update until a Motion is found, because the target can
      // be null in doStart.
      if (this.PlayerMotion == null)
      {
        GameObject PlayerObj = this.PlayerGameEventActionObj.getComponent<GameEventAction>().actionTargetObj;
        if (PlayerObj == null) return;
        this.CommandUpdater = PlayerObj.getComponent<Command.CommandUpdater>();
        this.PlayerMotion = PlayerObj.getComponent<Motion>();
        if (this.PlayerMotion == null) return;
      }

      // プレイヤーが自身であるか確認
      if(this.PlayerMotion.Layer[0].JackFrom != this.PlayerGameEventActionObj) return;     // Scriptの対象のプレイヤーになっていないので抜ける
      
      this.updateCurrentState();
    }

    private void
    updateCurrentState()
    {
      switch (this.PlayerJackFsm.getCurrentState())
      {
        case Loop:        // 座りモーション
          // 入力を確認したら、離脱モーションへ遷移する
          if(this.CommandUpdater.isRequested(Command.CommonID.Walk))
          {
            // プレイヤーと椅子のモーションを離脱モーションへ遷移させる
            this.PlayerJackFsm.setCurrentStateFullName(MoveToEscape);
            // Both FSMs change in the same update, so the chair and the player leave together.
            this.ChairJackFsm.setCurrentStateFullName(MoveToEscape);
            break;
          }

          // Tutorial表示中なら抜ける
          if (this.IsNowTutorialDisp) break;

          // TutoTimerが設定されていないなら設定
          if (this.IsStartTutoTimerSet == false)
          {
            // Tutorial設定用Timerの設定
            this.TutoTimer.set(this.Tutorial_StartTime, false, TinyTimer.Mode.Up);
            this.IsStartTutoTimerSet = true;
            // The first Loop update without Walk only arms the timer, and the elapsed check starts
            // on the next update.
            break;
          }

          // 指定時間経過チェック
          if (this.TutoTimer.checkUpdate(false) == false) break;

          // Tutorial表示リクエスト出し
          SingletonBehavior<MenuManager>.Instance.openTutorial_OneLine(MsgID.Tutorial_chair, Tutorial_DispTime);
          // This stays true after the display time ends, so the tutorial is requested only once
          // while the player stays in Loop.
          this.IsNowTutorialDisp = true;

          break;
        case MoveToEscape:
          // Tutorialが出ているなら消す
          if (this.IsNowTutorialDisp == false) break;
          SingletonBehavior<MenuManager>.Instance.closeTutorial_OneLine(MsgID.Tutorial_chair);
          this.IsNowTutorialDisp = false;

          break;
        case Escape:            // 離脱モーション後
          // 終了
          this.isEnd = true;
          break;
        default:
          break;
      }
    }
  }
}
