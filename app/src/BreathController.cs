/*
 * Drives a character's looping breath sound through Wwise triggers and restarts it whenever the
 * movement or condition switch values change. Each lateUpdate first checks whether breathing must
 * halt (dead, an external motion task, or not drawn). It then recomputes MoveType from the
 * character status, lets subclasses adjust Condition through updateParameters, and requests a
 * restart on any change. A restart sends the stop trigger for one frame, then the start trigger
 * after BreathStartSec, so Wwise reads the new switch values when breathing begins again.
 * Subclasses supply only the two trigger names.
 */
using via;
using via.attribute;
using via.wwise;
using app;

namespace app{
/// <summary>
/// Breath制御
/// </summary>
[UpdateOrder(10)]
public abstract class BreathController : DoomsBehavior {

    #region field
    /// <summary>
    /// Delay in seconds between the stop trigger sent on a switch change and the next start
    /// trigger. It is not applied when breathing is already stopped, which restarts at once.
    /// </summary>
    [DataMember]
    private float BreathStartSec = 1f;                              // 呼吸が開始するまでの時間
    /// <summary>
    /// Run must be computed continuously for this many seconds before MoveType switches to Run.
    /// </summary>
    [DataMember]
    private float DetectRunSec = 4f;                                // Runとして認識する時間

    private WwiseContainerApp WwiseContainer;
    private ICharacterStatus CharaStatus;
    private MotionManager MotManager;
    private TinyTimer BreathStartTimer = new TinyTimer();           // 呼吸開始のタイマー
    private TinyTimer RunCheckTimer = new TinyTimer();              // Runの検出用のタイマー
    /// <summary>
    /// True between startBreath and stopBreath. It decides whether a restart needs a delayed
    /// stop-then-start or an immediate start.
    /// </summary>
    private bool IsBreathStarted = false;                           // 呼吸が開始されているか判定する
    /// <summary>
    /// Set by requestRestartBreath so that the next pass of lateUpdate sends only the stop trigger
    /// and returns.
    /// </summary>
    private bool IsSwitchChanged = false;                           // スイッチが変更されたか判定する
    ////////////////////////////////////////////////////////////////////////////////////////////
    ///  WwiseContaainerで取るswitch
    ////////////////////////////////////////////////////////////////////////////////////////////
    [DataMember, Browsable(false), WwiseProperty] private CharacterDefine.MoveType MoveType = CharacterDefine.MoveType.Other;
    [DataMember, Browsable(false), WwiseProperty] private CharacterDefine.Condition Condition = CharacterDefine.Condition.Normal;
    ////////////////////////////////////////////////////////////////////////////////////////////
    ///  前回値
    ////////////////////////////////////////////////////////////////////////////////////////////
    private CharacterDefine.MoveType OldMoveType = CharacterDefine.MoveType.Other;
    /// <summary>
    /// Together with OldMoveType, holds the value from the previous lateUpdate, used only to detect
    /// a change.
    /// </summary>
    private CharacterDefine.Condition OldCondition = CharacterDefine.Condition.Normal;

    ////////////////////////////////////////////////////////////////////////////////////////////
    ///  trigger hash
    ////////////////////////////////////////////////////////////////////////////////////////////
    private uint BreathTriggerHash;
    /// <summary>
    /// Hashes of the trigger names, computed once in doAwake and passed to WwiseContainer.trigger.
    /// </summary>
    private uint BreathStopTriggerHash;

    #endregion




    #region property
    /// <summary>
    /// Read only once, in doAwake, so a later change in the returned name has no effect.
    /// </summary>
    protected abstract string breathTrigger { get; }            // 呼吸開始のTrigger名
    protected abstract string breathStopTrigger { get; }        // 呼吸終了のTrigger名

    /// <summary> Move タイプのスイッチが変わることができるか(呼吸がモーションタスクで止まるの防止) </summary>
    protected bool isMoveTypeSwitchEnable { get; set; }        // Move タイプのスイッチが変わることができるか
    #endregion




    #region MonoBehaviorMethod
    protected override void doAwake() {
        base.doAwake();
        // Every later Wwise call depends on this reference: without a WwiseContainerApp,
        // lateUpdate returns at once and nothing plays.
        this.WwiseContainer = this.GameObject.getComponent<WwiseContainerApp>();
        this.CharaStatus = Util.getCharacterStatus<ICharacterStatus>(this.GameObject);
        this.MotManager = this.GameObject.getComponent<MotionManager>();
        // Hash
        this.BreathTriggerHash = str.makeHash(this.breathTrigger);
        this.BreathStopTriggerHash = str.makeHash(this.breathStopTrigger);

        // Starts true, so MoveType follows the character status unless a subclass turns it off.
        this.isMoveTypeSwitchEnable = true;

    }

    protected override void doOnDisable() {
        base.doOnDisable();
        if (this.WwiseContainer != null) {
            // Sending stop also clears IsBreathStarted, so the first enabled lateUpdate afterwards
            // requests an immediate restart.
            this.stopBreath();
        }
        // Clearing the timer keeps a pending delayed start from firing after the component is
        // enabled again.
        this.BreathStartTimer.clear();
    }

    // lateUpdateにした理由：1フレーム遅れ（スイッチが変わって呼吸の音再生したけどすぐスイッチ切り替え＝ブツ切り感じるのを防ぐため
    sealed public override void lateUpdate() {
        base.lateUpdate();

        if (this.WwiseContainer == null) {
            return;
        }

        // Any of these halts breathing, and the timer is cleared on each such frame so that no
        // start is pending when the halt ends.
        var isStop = this.CharaStatus.IsDead || this.MotManager.isSetExternalTask || !base.GameObject.Draw;
        if (isStop) {
            // キャラクターの呼吸を止める,または停止(再始動を）
            if (this.IsBreathStarted) {
                this.stopBreath();
            }
            this.BreathStartTimer.clear();
            return;
        }
        else {
            // Covers the first frame and the frame after a halt: with no breath and no pending
            // timer, a zero-second timer is set so the check at the end of this call can start
            // breathing without delay.
            if (!this.IsBreathStarted && !this.BreathStartTimer.isSet) {
                // 呼吸停止中なら即再始動(今time=0)
                requestRestartBreath();
            }
        }

        this.updateMoveType();
        // Runs after updateMoveType and before the comparisons, so a Condition that a subclass
        // sets here is detected in the same frame.
        this.updateParameters();

        // requestRestartBreath ignores repeat calls while its timer runs, so a MoveType and a
        // Condition change in one frame, or further changes during the delay, produce a single
        // restart.
        if (this.MoveType != this.OldMoveType) {
            this.requestRestartBreath();
        }
        this.OldMoveType = this.MoveType;

        if (this.Condition != this.OldCondition) {
            this.requestRestartBreath();
        }
        this.OldCondition = this.Condition;

        if (this.IsSwitchChanged) {
            // スイッチ切替の1fだけbreathStopを流し、その次の Updateで BreathStartTimerが稼動していたらtriggerを流す
            this.IsSwitchChanged = false;
            // Example: breathing runs and MoveType goes from Walk to Run; this frame sends only
            // the stop trigger, and about BreathStartSec (1 s by default) later the timer check
            // starts breathing under the Run switch.
            this.stopBreath();
            return;
        }
        if (this.BreathStartTimer.isSet && this.BreathStartTimer.checkUpdate(false)) {
            // startBreath clears the timer, so each request fires the start trigger once.
            this.startBreath();
        }
    }
    #endregion
    /// <summary>
    /// The condition setters only assign the switch; the restart comes from the comparison in
    /// lateUpdate.
    /// </summary>
    protected void setNormalCondition(){
        this.Condition = CharacterDefine.Condition.Normal;
    }

    protected void setFearCondition(){
        this.Condition = CharacterDefine.Condition.Fear;
    }

    protected void setAngryCondition(){
        this.Condition = CharacterDefine.Condition.Angry;
    }

    /// <summary>
    /// パラメータ処理を行う
    /// </summary>
    protected virtual void updateParameters() {
    }

    /// <summary>
    /// 呼吸の再始動を要請
    /// </summary>
    protected void requestRestartBreath() {
        // A running timer means a restart is already scheduled, and returning keeps its original
        // delay.
        if (this.BreathStartTimer.isSet) {
            return;
        }
        if (!this.IsBreathStarted)
        {
            // 呼吸停止中なら即再始動
            this.BreathStartTimer.set(0, false, TinyTimer.Mode.Up);
        }
        else
        {
            this.IsSwitchChanged = true;
            this.BreathStartTimer.set(this.BreathStartSec, false, TinyTimer.Mode.Up);
        }
    }
    #region private
    /// <summary>
    /// 呼吸開始
    /// </summary>
    private void startBreath() {
        this.IsBreathStarted = true;
        this.WwiseContainer.trigger(this.BreathTriggerHash);
        this.BreathStartTimer.clear();

    }

    /// <summary>
    /// 呼吸終了
    /// </summary>
    private void stopBreath() {
        this.IsBreathStarted = false;
        // The timer is left untouched here, so callers decide whether a pending start survives.
        this.WwiseContainer.trigger(this.BreathStopTriggerHash);
    }

    /// <summary>
    /// WwiseContainerのswitch用の移動種類を更新する
    /// </summary>
    private void updateMoveType() {

        // While this is disabled, MoveType keeps its last value and no move-type restart can
        // occur.
        if (!this.isMoveTypeSwitchEnable) {
            return;
        }

        // Priority order is supine, prone (Crawl), crouch, run, walk, and otherwise Other; Idle or
        // turning then overrides all of them.
        CharacterDefine.MoveType newType = CharacterDefine.MoveType.Other;
        if (CharaStatus.isSupine)
        {
            newType = CharacterDefine.MoveType.Supine;
        }
        else if (CharaStatus.isProne)
        {
            newType = CharacterDefine.MoveType.Crawl;
        }
        else if (CharaStatus.isCrouch)
        {
            newType = CharacterDefine.MoveType.Crouch;
        }
        else if (CharaStatus.IsMoveRun)
        {
            newType = CharacterDefine.MoveType.Run;
        }
        else if (CharaStatus.IsMoveWalk)
        {
            newType = CharacterDefine.MoveType.Walk;
        }

        if (CharaStatus.IsIdle || CharaStatus.IsTurn)
        {
            newType = CharacterDefine.MoveType.Idle;
        }

        // Run用の判定は入りやすく、抜けにくく
        if (newType == CharacterDefine.MoveType.Run)
        {
            // RunCheckTimer is restarted on every non-Run frame, so Run is adopted only after
            // DetectRunSec of Run frames in a row, while leaving Run is immediate. Example: with 4
            // s, a 3-second run never changes the switch.
            if (this.MoveType != newType && this.RunCheckTimer.checkUpdate(false))
            {
                this.MoveType = newType;
            }
        }
        else
        {
            // Run判定がすぐ切ることがあるのでラグをいれている
            this.MoveType = newType;
            this.RunCheckTimer.set(this.DetectRunSec, false, TinyTimer.Mode.Up);
        }
    }
    #endregion
}
}
