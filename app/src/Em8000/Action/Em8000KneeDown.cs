/*
 * Runs the Em8000 knee-down action as a small state machine driven by motion tags. request picks a
 * start tag from the Type, and start resets the shared Em8000ActionStatus flags, arms a down timer
 * and an attack-start timer, and opens the core. The motion system then calls process_Enter,
 * process_Run and process_Exit for each tag registered in registerProcess, and getState turns the
 * current tag into a State. In Loop, Attack and Damage, timers, accumulated damage and shared
 * status flags decide which motion FSM bool to raise for an attack, a damage reaction, a stand-up
 * or a damage cancel. end clears the same flags and restores the IK, colliders and core.
 */
using app.Em3000.IK;
using app.Em8010;
using via;

namespace app.Em8000.Action
{
    /// <summary>
    /// 第二形態膝落ち状態
    /// </summary>
    public class Em8000KneeDown : Em8000ActionBase
    {
        /// <summary>モーション状態定義</summary>
        private enum State
        {
            /// <summary>
            /// Value held before any tagged motion has entered and after end; getState never
            /// returns it, so no Run branch handles it.
            /// </summary>
            None,

            /// <summary>膝落ち開始</summary>
            Start,

            /// <summary>無重力膝落ち開始</summary>
            NoMotionStart,

            /// <summary>膝落ち持続</summary>
            Loop,

            /// <summary>膝落ち終了(次の状態に遷移する場合)</summary>
            End,

            /// <summary>膝落ちからの攻撃</summary>
            EndAttack,

            /// <summary>膝落ち攻撃</summary>
            Attack,

            /// <summary>膝落ちダメージ</summary>
            Damage,

            /// <summary>膝落ちダメージからの立ち上がり</summary>
            CancelEnd,

            /// <summary>不正な状態</summary>
            Invalid
        }
        /// <summary>
        /// Arrives as ActionCode.Type and selects the request tag in request; each of the eleven
        /// values has its own tag, and any other value makes request return false.
        /// </summary>
        public enum Type
        {
            FromF,
            FromB,
            FromL,
            FromR,
            Small,
            /// <summary>
            /// Maps to the Em8000KneeDownNoMotionStart request tag; this is the only start variant
            /// without an Axe counterpart.
            /// </summary>
            NoMotion,
            /// <summary>
            /// Axe variants request Em8000AxeKneeDown tags; getState folds the Axe motion tags into
            /// the same states as the plain ones, so they share all per-state logic.
            /// </summary>
            AxeFromF,
            AxeFromB,
            AxeFromL,
            AxeFromR,
            AxeSmall,
        }

        /// <summary>膝落ち攻撃の種類</summary>
        public enum KneeDownAttackType
        {
            /// <summary>
            /// This class only ever writes None here; it reads the other values in process_Run,
            /// where Loop reacts to SwingAttack and CrazyAttack and Damage reacts only to
            /// EndAttack.
            /// </summary>
            None,

            /// <summary>振り攻撃</summary>
            SwingAttack,

            /// <summary>狂化攻撃</summary>
            CrazyAttack,

            /// <summary>膝落ちからの攻撃</summary>
            EndAttack
        }

        // モーションリクエスト用タグ
        public class Tag
        {
            /// <summary>
            /// Hashes compared against HandlerArg.TagHash in getState and registered with the
            /// motion system in registerProcess.
            /// </summary>
            public static readonly uint Start = MotionDelegate.makeHash("Em8000KneeDownStart");
            public static readonly uint NoMotionStart = MotionDelegate.makeHash("Em8000KneeDownNoMotionStart");
            public static readonly uint Loop = MotionDelegate.makeHash("Em8000KneeDownLoop");
            public static readonly uint End = MotionDelegate.makeHash("Em8000KneeDownEnd");
            /// <summary>
            /// Both attack tags map to State.Attack, so the swing and crazy attacks run the same
            /// Enter, Run and Exit logic.
            /// </summary>
            public static readonly uint Attack = MotionDelegate.makeHash("LegBreakAttack");
            public static readonly uint AttackCrazy = MotionDelegate.makeHash("LegBreakAttackCrazy");
            public static readonly uint Damage = MotionDelegate.makeHash("Em8000KneeDownDamage");
            public static readonly uint CancelEnd = MotionDelegate.makeHash("Em8000KneeDownCancelEnd");
            public static readonly uint EndAttack = MotionDelegate.makeHash("Em8000KneeDownEndAttack");
            /// <summary>
            /// Axe tags cover Start, Loop, End, Damage and CancelEnd only; NoMotionStart, EndAttack
            /// and the attack tags have no Axe form.
            /// </summary>
            public static readonly uint AxeStart = MotionDelegate.makeHash("Em8000AxeKneeDownStart");
            public static readonly uint AxeLoop = MotionDelegate.makeHash("Em8000AxeKneeDownLoop");
            public static readonly uint AxeEnd = MotionDelegate.makeHash("Em8000AxeKneeDownEnd");
            public static readonly uint AxeDamage = MotionDelegate.makeHash("Em8000AxeKneeDownDamage");
            public static readonly uint AxeCancelEnd = MotionDelegate.makeHash("Em8000AxeKneeDownCancelEnd");
        }
        public override int ID { get { return 36; } }

        /// <summary>
        /// Counts up toward the down time chosen in start; Loop stands up once its timerRatio
        /// reaches MyDownTimerEndRatio while the core can change.
        /// </summary>
        private TinyTimer MyDownTimer = new TinyTimer();
        /// <summary>
        /// Fraction of the down time after which Loop stands up. It starts at 1 and is multiplied
        /// by DownTimeReduceByAttackRatio on each Attack entry and by DownTimeReduceByDamageRatio
        /// on each frame where DamageCount changed. Example: with both ratios at 0.8, one attack
        /// and one damage change give 1 × 0.8 × 0.8 = 0.64.
        /// </summary>
        private float MyDownTimerEndRatio = 1.0f;
        /// <summary>
        /// Counts up to a random delay drawn in start; it is only advanced in Loop and Damage, and
        /// only on frames where no higher-priority branch fires.
        /// </summary>
        private TinyTimer MyAttackStartTimer = new TinyTimer();

        /// <summary>
        /// Keeps checkAchievementAvoidBySquat to at most one call per knee-down; start clears it.
        /// </summary>
        private bool MyIsAlreadyCheckAchievementAvoidBySquat = false;

        /// <summary>
        /// Rewritten from the tag on every Enter, Run and Exit callback and reset to None in start
        /// and end; isPermitToNext reads it.
        /// </summary>
        private State MyState = State.None;

        /// <summary>
        /// Single instance handed to every doSomethingFromHighestWeightTrackObj call in this class;
        /// the callbacks read the track flags from their obj argument.
        /// </summary>
        private app.SequenceTrackObject.Em8000Track MyEm8000Track = new app.SequenceTrackObject.Em8000Track();

        /// <summary>
        /// Stays null if no player object exists when setup runs. It is passed to the directive
        /// getters that compute the attack-start range and the cancel damage.
        /// </summary>
        private IPlayerStatus MyPlayerStatus = null;

        /// <summary>膝落ちダメージ量(前回分)</summary>
        private float MyOldDamageCount = 0f;
        /// <summary>膝落ちのキャンセル可能状态</summary>
        private bool MyIsDamageCancelAble = false;
        
        /// <summary>
        /// Start and target rotations of the turn built by setupInterpolationRotation and passed to
        /// startProgramableTurn.
        /// </summary>
        private Quaternion MyInterpolationRotationStart = default(Quaternion);
        private Quaternion MyInterpolationRotationTarget = default(Quaternion);
        /// <summary>
        /// Default clamp on the turn angle, stored in radians, used when setupInterpolationRotation
        /// receives a negative limit.
        /// </summary>
        private static readonly float InterpolationRotationAngleLimitDefault = math.deg2rad(60f);
        /// <summary>
        /// Default turn duration, used when setupInterpolationRotation receives a negative time.
        /// </summary>
        private const float InterpolationRotationTimeDefault = 0.2f;
        private float MyInterpolationRotationTime = 0f;
        private float MyInterpolationRotationTimeCount = 0f;
        private bool MyIsInterpolationRotation = false;

        /// <summary>
        /// Limits process_RunDamageToEngine to one engine hit per attack; it is cleared in start,
        /// in end and on entering Attack or EndAttack.
        /// </summary>
        private bool MyIsAlreadyDamageToEngine = false;

        /// <summary>
        /// Caches the player's PlayerStatus. If the player is absent at this point, MyPlayerStatus
        /// stays null until setup runs again.
        /// </summary>
        public override void setup(GameObject owner, CommandActionController actionController)
        {
            base.setup(owner, actionController);

            GameObject playerObj = SingletonBehavior<ObjectManager>.Instance.getPlayer();

            if (playerObj != null)
            {
                // プレイヤーのステータスを取得
                MyPlayerStatus = playerObj.getComponent<PlayerStatus>();
            }
        }

        /// <summary>
        /// Death and the Em8000CuttingFinal grapple are always allowed. Other grapples are allowed
        /// only in EndAttack, and corpsebag cutting follows IsGraspAble, which the track callbacks
        /// refresh in Attack and EndAttack. Walking defers to the base class only in End or
        /// EndAttack, and every other action waits for isActionEnd.
        /// </summary>
        public override bool isPermitToNext(ActionCode next)
        {
            switch ((app.Em3000.Action.ActionNo)next.No)
            {
                case app.Em3000.Action.ActionNo.Em8000_Dead:
                    return true;
                case app.Em3000.Action.ActionNo.Grapple:
                    switch ((app.Em3000.Action.Grapple.Type)next.Type)
                    {
                        case app.Em3000.Action.Grapple.Type.Em8000CuttingFinal:
                            return true;
                        default:
                            return MyState == State.EndAttack;
                    }
                case app.Em3000.Action.ActionNo.Em8000_CuttingCorpsebag:
                    return MyAction.Em8000ActionStatus.IsGraspAble;
                case app.Em3000.Action.ActionNo.Walk:
                case app.Em3000.Action.ActionNo.Em8000_Walk:
                    switch (MyState)
                    {
                        case State.End:
                        case State.EndAttack:
                            return base.isPermitToNext(next);
                    }
                    // Walk requested in any other state falls through to the isActionEnd check
                    // below.
                    break;
                case app.Em3000.Action.ActionNo.Em8000_Descend:
                    return isActionEnd;
            }
            return isActionEnd;
        }

        /// <summary>
        /// Every Type sets its own request tag with a rotate speed of 45 and returns the result of
        /// requestAction. IsAutoActionEnd is switched off here and set back to true in end.
        /// </summary>
        public override bool request(ActionCode actionCode)
        {
            switch ((Type)actionCode.Type)
            {
                case Type.FromF:
                    IsAutoActionEnd = false;
                    RequestParam.TagHash = Em3000ActionTag.Em8000KneeDownFromF;
                    RequestParam.CommandID = commandID;
                    RequestParam.RotateSpeed = 45.0f;
                    return requestAction();
                case Type.FromB:
                    IsAutoActionEnd = false;
                    RequestParam.TagHash = Em3000ActionTag.Em8000KneeDownFromB;
                    RequestParam.CommandID = commandID;
                    RequestParam.RotateSpeed = 45.0f;
                    return requestAction();
                case Type.FromL:
                    IsAutoActionEnd = false;
                    RequestParam.TagHash = Em3000ActionTag.Em8000KneeDownFromL;
                    RequestParam.CommandID = commandID;
                    RequestParam.RotateSpeed = 45.0f;
                    return requestAction();
                case Type.FromR:
                    IsAutoActionEnd = false;
                    RequestParam.TagHash = Em3000ActionTag.Em8000KneeDownFromR;
                    RequestParam.CommandID = commandID;
                    RequestParam.RotateSpeed = 45.0f;
                    return requestAction();
                case Type.NoMotion:
                    IsAutoActionEnd = false;
                    RequestParam.TagHash = Em3000ActionTag.Em8000KneeDownNoMotionStart;
                    RequestParam.CommandID = commandID;
                    RequestParam.RotateSpeed = 45.0f;
                    return requestAction();
                case Type.Small:
                    IsAutoActionEnd = false;
                    RequestParam.TagHash = Em3000ActionTag.Em8000KneeDownSmall;
                    RequestParam.CommandID = commandID;
                    RequestParam.RotateSpeed = 45.0f;
                    return requestAction();
                case Type.AxeFromF:
                    IsAutoActionEnd = false;
                    RequestParam.TagHash = Em3000ActionTag.Em8000AxeKneeDownFromF;
                    RequestParam.CommandID = commandID;
                    RequestParam.RotateSpeed = 45.0f;
                    return requestAction();
                case Type.AxeFromB:
                    IsAutoActionEnd = false;
                    RequestParam.TagHash = Em3000ActionTag.Em8000AxeKneeDownFromB;
                    RequestParam.CommandID = commandID;
                    RequestParam.RotateSpeed = 45.0f;
                    return requestAction();
                case Type.AxeFromL:
                    IsAutoActionEnd = false;
                    RequestParam.TagHash = Em3000ActionTag.Em8000AxeKneeDownFromL;
                    RequestParam.CommandID = commandID;
                    RequestParam.RotateSpeed = 45.0f;
                    return requestAction();
                case Type.AxeFromR:
                    IsAutoActionEnd = false;
                    RequestParam.TagHash = Em3000ActionTag.Em8000AxeKneeDownFromR;
                    RequestParam.CommandID = commandID;
                    RequestParam.RotateSpeed = 45.0f;
                    return requestAction();
                case Type.AxeSmall:
                    IsAutoActionEnd = false;
                    RequestParam.TagHash = Em3000ActionTag.Em8000AxeKneeDownSmall;
                    RequestParam.CommandID = commandID;
                    RequestParam.RotateSpeed = 45.0f;
                    return requestAction();
            }
            return false;
        }

        /// <summary>
        /// Resets everything for a new knee-down: timers, the shared status flags, rotation state,
        /// motion FSM variables and attack colliders. It then opens the core and, in Scissors mode,
        /// turns off the left-hand IK.
        /// </summary>
        public override void start(ActionCode actionCode)
        {
            base.start(actionCode);

            // 膝落ち時間の設定
            if (MyThink.BattleMode == Em3000Think.Mode.Chapter3Battle2)
            {
                // Chapter3Battle2 takes its down time from its own directive; every other mode
                // uses the common Em8000 value.
                MyDownTimer.set(MyThink.BattleDirective.chapter3Battle2.DownTime, false, TinyTimer.Mode.Up);
            }
            else
            {
                MyDownTimer.set(MyThink.Em8000BattleDirective.Common.DownTime, false, TinyTimer.Mode.Up);
            }
            // Reset so that attacks or damage from an earlier knee-down do not shorten this one.
            MyDownTimerEndRatio = 1.0f;

            MyIsAlreadyCheckAchievementAvoidBySquat = false;

            // ステートを初期化
            MyState = State.None;

            MyIsAlreadyDamageToEngine = false;

            // 膝落ちからの攻撃開始時間の取得
            via.Float2 attackStartTimeRange = MyThink.Em8000BattleDirective.BattleScissors.BaseParameter.getKneeDownAttackStartTimeRange(MyPlayerStatus, MyStatus, MyThink.Em8000BattleDirective.BattleScissors.AngerParameter);
            // Draws the delay between range.x and range.y. For example, a range of (2, 4) can give
            // 3.1, and only after that can Loop or Damage start an attack.
            MyAttackStartTimer.set(Util.getRandF(attackStartTimeRange.x, attackStartTimeRange.y), false, TinyTimer.Mode.Up);

            // Cleared here and again in end, so attack and damage requests from a previous
            // knee-down never carry over into this one's checks.
            MyAction.Em8000ActionStatus.IsKneeDownAttackAble = false;
            MyAction.Em8000ActionStatus.IsCrazyKneeDownAttackAble = false;
            MyAction.Em8000ActionStatus.KneeDownAttackDirection = Em8000ActionStatus.Direction.None;
            MyAction.Em8000ActionStatus.KneeDownAttackType = KneeDownAttackType.None;
            MyAction.Em8000ActionStatus.IsKneeDownAttack = false;
            MyAction.Em8000ActionStatus.IsKneeDownDamage = false;
            MyAction.Em8000ActionStatus.IsNeedDamageActionInKneeDown = false;
            // Null means no pending damage direction; getDamageDirectionHash returns 0 for it, and
            // startDamage then raises nothing.
            MyAction.Em8000ActionStatus.KneeDownDamageDirection = null;
            MyAction.Em8000ActionStatus.IsAttackHitToPlayer = false;
            MyAction.Em8000ActionStatus.IsHitLegCutAttack = false;
            // DamageCount and MyOldDamageCount are zeroed together, so checkChangeDamageCount
            // reports no change until new damage arrives.
            MyAction.Em8000ActionStatus.DamageCount = 0f;
            MyOldDamageCount = 0f;
            MyIsDamageCancelAble = false;

            // Clears the turn state from any previous damage cancel or end attack.
            MyInterpolationRotationStart = default(Quaternion);
            MyInterpolationRotationTarget = default(Quaternion);
            MyInterpolationRotationTimeCount = 0f;
            MyIsInterpolationRotation = false;

            MyAction.Em8000ActionStatus.IsGraspAble = false;
            MyAction.Em8000ActionStatus.IsAttackHitToCorpsebag = false;
            MyAction.Em8000ActionStatus.IsGrappleAble = false;

            // モーション関連の変数をリセット
            MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.ResetMotionFsmVariables);

            // 攻撃コリジョンを有効化
            MyAction.setAttackColliderEnable(true);

            // Opens the core at the start. Setting IsCloseCoreInActionEnd makes End, EndAttack,
            // CancelEnd and end close it again.
            MyAction.Em8010Core.requestAction(Em8010Core.Order.Open);
            MyAction.Em8000ActionStatus.IsCloseCoreInActionEnd = true;

            if (MyThink.BattleMode == Em3000Think.Mode.Em8000Scissors)
            {
                // Scissors mode disables the left-hand IK with a 0.5 blend value; end enables it
                // again with the same value.
                MyAction.Em8000HandIKController.setActivation(Em8000HandIKController.Type.Left, false, 0.5f);
            }
        }

        /// <summary>
        /// Registers the tags this action handles and whether a finished sequence ends the action
        /// or only moves to the next motion state. End, CancelEnd, EndAttack and the Axe End and
        /// CancelEnd tags end the action. All tags share one set of Enter, Run and Exit handlers,
        /// which branch through getState.
        /// </summary>
        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Tag.Start);
            param.Hashes.Add(Tag.NoMotionStart);
            param.Hashes.Add(Tag.Loop);
            param.Hashes.Add(Tag.End);
            param.Hashes.Add(Tag.Attack);
            param.Hashes.Add(Tag.AttackCrazy);
            param.Hashes.Add(Tag.Damage);
            param.Hashes.Add(Tag.CancelEnd);
            param.Hashes.Add(Tag.EndAttack);
            param.Hashes.Add(Tag.AxeStart);
            param.Hashes.Add(Tag.AxeLoop);
            param.Hashes.Add(Tag.AxeEnd);
            param.Hashes.Add(Tag.AxeDamage);
            param.Hashes.Add(Tag.AxeCancelEnd);

            DictTagSequenceEndType.Add(Tag.Start, SequenceEndType.NextState);
            DictTagSequenceEndType.Add(Tag.NoMotionStart, SequenceEndType.NextState);
            DictTagSequenceEndType.Add(Tag.Loop, SequenceEndType.NextState);
            DictTagSequenceEndType.Add(Tag.End, SequenceEndType.ActionEnd);
            DictTagSequenceEndType.Add(Tag.Attack, SequenceEndType.NextState);
            DictTagSequenceEndType.Add(Tag.AttackCrazy, SequenceEndType.NextState);
            DictTagSequenceEndType.Add(Tag.Damage, SequenceEndType.NextState);
            DictTagSequenceEndType.Add(Tag.CancelEnd, SequenceEndType.ActionEnd);
            DictTagSequenceEndType.Add(Tag.EndAttack, SequenceEndType.ActionEnd);
            DictTagSequenceEndType.Add(Tag.AxeStart, SequenceEndType.NextState);
            DictTagSequenceEndType.Add(Tag.AxeLoop, SequenceEndType.NextState);
            DictTagSequenceEndType.Add(Tag.AxeEnd, SequenceEndType.ActionEnd);
            DictTagSequenceEndType.Add(Tag.AxeDamage, SequenceEndType.NextState);
            DictTagSequenceEndType.Add(Tag.AxeCancelEnd, SequenceEndType.ActionEnd);

            // The same three handlers serve every registered tag, so each handler must derive the
            // state from arg itself.
            param.Enter = process_Enter;
            param.Run = process_Run;
            param.Exit = process_Exit;
        }

        /// <summary>
        /// Undoes start. It turns auto end and damage end back on, resets motion speed, FSM
        /// variables, resist correction and the shared flags, restores the left-hand IK in Scissors
        /// mode, and closes the core if it is active and closing was requested.
        /// </summary>
        public override void end()
        {
            base.end();

            IsAutoActionEnd = true;
            MyAction.IsDamageEnd = true;

            // Attack entry turns vertical-to-ground on; clearing it here also covers an action
            // that ends while still in Attack.
            MyAction.setVerticalToGround(false);

            MyState = State.None;
            MyIsAlreadyDamageToEngine = false;

            // モーション関連の変数をリセット
            MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.ResetMotionFsmVariables);

            // motion速度リセット
            MyAction.resetMotionSpeed(app.Em3000.Em3000ActionController.MotionSpeedControlGroup.Attack);

            // Stops damage counting so damage taken after the knee-down is not added to the
            // cleared DamageCount.
            MyAction.Em8000ActionStatus.IsCountDamage = false;
            MyAction.Em8000ActionStatus.DamageCount = 0;
            MyAction.Em8000ActionStatus.IsKneeDownAttackAble = false;
            MyAction.Em8000ActionStatus.IsCrazyKneeDownAttackAble = false;
            MyAction.Em8000ActionStatus.KneeDownAttackDirection = Em8000ActionStatus.Direction.None;
            MyAction.Em8000ActionStatus.KneeDownAttackType = KneeDownAttackType.None;
            MyAction.Em8000ActionStatus.IsKneeDownAttack = false;
            MyAction.Em8000ActionStatus.IsKneeDownDamage = false;
            MyAction.Em8000ActionStatus.IsNeedDamageActionInKneeDown = false;
            MyAction.Em8000ActionStatus.KneeDownDamageDirection = null;
            MyAction.Em8000ActionStatus.IsAttackHitToPlayer = false;
            MyAction.Em8000ActionStatus.IsHitLegCutAttack = false;
            MyAction.Em8000ActionStatus.IsGraspAble = false;
            MyAction.Em8000ActionStatus.IsAttackHitToCorpsebag = false;

            //アンガー補正をリセット
            MyAction.resetAllResist();

            MyAction.Em8000ActionStatus.IsGrappleAble = false;

            if (MyThink.BattleMode == Em3000Think.Mode.Em8000Scissors)
            {
                MyAction.Em8000HandIKController.setActivation(Em8000HandIKController.Type.Left, true, 0.5f);
            }

            // 攻撃コリジョンを有効化
            MyAction.setAttackColliderEnable(true);

            // Both conditions must hold. An inactive core gets no close order, and a cleared
            // IsCloseCoreInActionEnd leaves the core as it is.
            if (MyAction.Em8010Core.IsActive && MyAction.Em8000ActionStatus.IsCloseCoreInActionEnd)
            {
                MyAction.Em8010Core.requestAction(Em8010Core.Order.Close);
            }
        }

        // 入る瞬間に一回だけ実行される処理
        private void process_Enter(MotionDelegate.HandlerArg arg)
        {
            // Runs once when a tagged motion state starts and prepares the flags for that state.
            MyState = getState(arg);

            switch (MyState)
            {
                case State.NoMotionStart:
                    // bEnd is true only while NoMotionStart is active; process_Exit clears it
                    // again.
                    MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bEnd, true);
                    break;
                case State.Loop:
                    // Entering Loop discards any damage or attack request left from the previous
                    // state, so Loop reacts only to new ones.
                    MyAction.Em8000ActionStatus.IsNeedDamageActionInKneeDown = false;
                    MyAction.Em8000ActionStatus.KneeDownDamageDirection = null;
                    MyAction.Em8000ActionStatus.KneeDownAttackType = KneeDownAttackType.None;
                    MyAction.Em8000ActionStatus.KneeDownAttackDirection = Em8000ActionStatus.Direction.None;
                    break;
                case State.End:
                    MyAction.Em8000ActionStatus.IsKneeDownAttackAble = false;
                    // End, EndAttack and CancelEnd each close the core on entry when closing is
                    // requested.
                    if (MyAction.Em8000ActionStatus.IsCloseCoreInActionEnd)
                    {
                        MyAction.Em8010Core.requestAction(Em8010Core.Order.Close);
                    }
                    if (MyThink.BattleMode == Em3000Think.Mode.Em8000Axe)
                    {
                        // In Axe mode, leaving the knee-down through End or CancelEnd flags a
                        // change to hand mode.
                        MyAction.Em8000ActionStatus.IsModeChangeToHand = true;
                    }
                    break;
                case State.EndAttack:
                    MyAction.Em8000ActionStatus.IsKneeDownAttackAble = false;
                    // Marks the attack as in progress, allows one new engine hit and re-enables
                    // the attack colliders.
                    MyAction.Em8000ActionStatus.IsKneeDownAttack = true;
                    MyIsAlreadyDamageToEngine = false;
                    MyAction.setAttackColliderEnable(true);
                    if (MyAction.Em8000ActionStatus.IsCloseCoreInActionEnd)
                    {
                        MyAction.Em8010Core.requestAction(Em8010Core.Order.Close);
                    }
                    break;
                case State.Damage:
                    // Clears the damage bool and every direction bool that startDamage may have
                    // raised, so none stays set once the damage motion has started.
                    MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bDamage, false);
                    MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bForward, false);
                    MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bBack, false);
                    MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bLeft, false);
                    MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bRight, false);
                    MyAction.Em8000ActionStatus.IsKneeDownAttackAble = false;
                    // Marks the damage reaction in progress and drops any pending damage or attack
                    // request; process_Exit for Damage allows attacks again.
                    MyAction.Em8000ActionStatus.IsKneeDownDamage = true;
                    MyAction.Em8000ActionStatus.IsNeedDamageActionInKneeDown = false;
                    MyAction.Em8000ActionStatus.KneeDownDamageDirection = null;
                    MyAction.Em8000ActionStatus.KneeDownAttackType = KneeDownAttackType.None;
                    MyAction.Em8000ActionStatus.KneeDownAttackDirection = Em8000ActionStatus.Direction.None;
                    break;
                case State.Attack:
                    MyAction.Em8000ActionStatus.IsKneeDownAttackAble = false;
                    MyAction.setVerticalToGround(true);
                    MyAction.Em8000ActionStatus.IsKneeDownAttack = true;
                    MyIsAlreadyDamageToEngine = false;
                    // Each attack entry shortens the knee-down. For example, a ratio of 0.7 turns
                    // an end ratio of 1.0 into 0.7, and a second attack makes it 0.49. A null
                    // directive leaves the ratio unchanged.
                    MyDownTimerEndRatio *= MyThink.Em8000BattleDirective != null ? MyThink.Em8000BattleDirective.Common.DownTimeReduceByAttackRatio : 1.0f;
                    MyAction.setAttackColliderEnable(true);
                    break;
                case State.CancelEnd:
                    MyAction.Em8000ActionStatus.IsKneeDownAttackAble = false;
                    if (MyAction.Em8000ActionStatus.IsCloseCoreInActionEnd)
                    {
                        MyAction.Em8010Core.requestAction(Em8010Core.Order.Close);
                    }
                    if (MyThink.BattleMode == Em3000Think.Mode.Em8000Axe)
                    {
                        MyAction.Em8000ActionStatus.IsModeChangeToHand = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Per-frame handler. It first flags the end of the action when an ActionEnd tag's sequence
        /// finishes, then runs the current state's logic, then the per-mode work and the squat
        /// achievement check.
        /// </summary>
        private void process_Run(MotionDelegate.HandlerArg arg)
        {

            if (MyStatus != null)
            {
                // Only ActionEnd tags stop the action here; NextState tags leave the transition to
                // the motion states themselves.
                if (MyStatus.isSeqEnd)
                {
                    switch (getSequenceEndType(arg.TagHash))
                    {
                        case SequenceEndType.ActionEnd:
                            isActionEnd = true;
                            break;
                        case SequenceEndType.NextState:
                            break;
                    }
                }
            }

            // Derived again from this frame's tag, so MyState follows the motion even without a
            // matching Enter call.
            MyState = getState(arg);
            switch (MyState)
            {
                case State.Loop:
                    // Damage counts only while the core can change. When it cannot,
                    // process_RunCheckDamageCancelAble returns early and MyIsDamageCancelAble
                    // keeps its previous value.
                    MyAction.Em8000ActionStatus.IsCountDamage = MyAction.Em8010Core.IsChangeAble;
                    process_RunCheckDamageCancelAble();
                    MyDownTimer.checkUpdate();
                    // Fixed priority: damage cancel, then damage reaction, then timeout, then
                    // attack. Only one branch acts per frame.
                    if (MyIsDamageCancelAble) // ダメージ量でキャンセル
                    {
                        damageCancelEnd();
                    }
                    else if (MyAction.Em8000ActionStatus.IsNeedDamageActionInKneeDown) // ダメージパターンでキャンセル
                    {
                        startDamage();
                    }
                    else if (MyDownTimer.timerRatio >= MyDownTimerEndRatio && MyAction.Em8010Core.IsChangeAble) // 時間で終了
                    {
                        loopEnd();
                    }
                    else if (MyAttackStartTimer.checkUpdate() && MyAction.Em8000ActionStatus.IsKneeDownAttackAble) // 膝落ちからの攻撃開始時間経過で攻撃
                    {
                        switch (MyAction.Em8000ActionStatus.KneeDownAttackType)
                        {
                            case KneeDownAttackType.SwingAttack:
                                // SwingAttack ignores Back and None. Front, Left and Right raise
                                // bAttackStart together with the matching direction bool.
                                switch (MyAction.Em8000ActionStatus.KneeDownAttackDirection)
                                {
                                    case Em8000ActionStatus.Direction.Front:
                                    case Em8000ActionStatus.Direction.Left:
                                    case Em8000ActionStatus.Direction.Right:
                                        MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bAttackStart, true);
                                        MyMotionManager.setBoolToMotionFsmVariable(getAttackDirectionHash(MyAction.Em8000ActionStatus.KneeDownAttackDirection), true);
                                        break;
                                }
                                break;
                            case KneeDownAttackType.CrazyAttack:
                                // CrazyAttack also needs its own permission flag, and it raises
                                // bRush instead of a direction bool.
                                if (MyAction.Em8000ActionStatus.IsCrazyKneeDownAttackAble)
                                {
                                    MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bAttackStart, true);
                                    MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bRush, true);
                                }
                                break;
                        }
                    }
                    break;
                case State.End:
                    // End and CancelEnd also finish the action when their motion on this layer
                    // ends, in addition to the sequence-end check above.
                    if (MyMotionManager.isMotionEnd(arg.LayerIndex))
                    {
                        isActionEnd = true;
                    }
                    break;
                case State.EndAttack:
                    // EndAttack runs the same hit, grasp, grapple and collider updates as Attack,
                    // but without damage counting or the down timer, so damage cannot cancel it.
                    process_RunDamageToEngine(arg);
                    process_RunCheckGraspAble(arg);
                    process_UpdateGrappleAble();
                    checkResetAttackColliderEnable(arg, MyEm8000Track);
                    updateAttackColliderEnable(arg, MyEm8000Track);
                    updateAttackHitStop(arg, MyEm8000Track);
                    if (MyMotionManager.isMotionEnd(arg.LayerIndex))
                    {
                        isActionEnd = true;
                    }
                    break;
                case State.Attack:
                    // Attack keeps the down timer and damage counting running and can be cut short
                    // by a damage cancel, but not by a timeout or a damage reaction.
                    MyAction.Em8000ActionStatus.IsCountDamage = MyAction.Em8010Core.IsChangeAble;
                    process_RunCheckDamageCancelAble();
                    process_RunDamageToEngine(arg);
                    process_RunCheckGraspAble(arg);
                    MyDownTimer.checkUpdate();
                    process_UpdateGrappleAble();
                    checkResetAttackColliderEnable(arg, MyEm8000Track);
                    updateAttackColliderEnable(arg, MyEm8000Track);
                    updateAttackHitStop(arg, MyEm8000Track);
                    if (MyIsDamageCancelAble) // ダメージ量でキャンセル
                    {
                        damageCancelEnd();
                    }
                    break;
                // Damage can be cancelled by damage amount, or left through an end attack once the
                // attack timer has elapsed.
                case State.Damage:
                    MyAction.Em8000ActionStatus.IsCountDamage = MyAction.Em8010Core.IsChangeAble;
                    process_RunCheckDamageCancelAble();
                    MyDownTimer.checkUpdate();
                    if (MyIsDamageCancelAble) // ダメージ量でキャンセル
                    {
                        damageCancelEnd();
                    }
                    else
                    {
                        // Only the EndAttack type with a Front or Back direction leaves Damage
                        // through an attack; other types and directions keep waiting.
                        if (MyAttackStartTimer.checkUpdate() && MyAction.Em8000ActionStatus.IsKneeDownAttackAble) // 膝落ちからの攻撃開始時間経過で攻撃
                        {
                            switch (MyAction.Em8000ActionStatus.KneeDownAttackType)
                            {
                                case KneeDownAttackType.EndAttack:
                                    switch (MyAction.Em8000ActionStatus.KneeDownAttackDirection) // プレイヤーからの角度
                                    {
                                        case Em8000ActionStatus.Direction.Front:
                                        case Em8000ActionStatus.Direction.Back:
                                            endAttack();
                                            break;
                                    }
                                    break;
                            }
                        }
                        // Refreshed every frame from MyStatus.IsCancelToAttack, so the attack
                        // check above uses the value from the previous frame.
                        MyAction.Em8000ActionStatus.IsKneeDownAttackAble = MyStatus.IsCancelToAttack;
                    }
                    break;
                case State.CancelEnd:
                    if (MyMotionManager.isMotionEnd(arg.LayerIndex))
                    {
                        isActionEnd = true;
                    }
                    break;
            }

            // Runs every frame whatever the state. The old mode only logs an error each frame, and
            // Scissors mode keeps the scissors motion in sync.
            switch (MyThink.BattleMode)
            {
                case Em3000Think.Mode._DO_NOT_USE_Chapter3Battle2Final:
                    via.debug.errorLine("[" + ToString() + "]Old ThinkMode Seted !!");
                    break;
                case Em3000Think.Mode.Em8000Scissors:
                    MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.SyncScissorsMotion);
                    break;
            }

            // Runs in every state, so the achievement can trigger during any tagged motion whose
            // track flags it.
            process_RunCheckAchievement(arg);
        }

        /// <summary>
        /// Recomputes MyIsDamageCancelAble only on frames where counting is on and DamageCount
        /// changed; otherwise the previous result stands. A change also shortens the down time
        /// through checkChangeDamageCount. The threshold comes from the current mode's directive;
        /// in other modes it stays float.MaxValue, so no cancel occurs. Example: a threshold of 300
        /// with DamageCount 320 gives true.
        /// </summary>
        private void process_RunCheckDamageCancelAble()
        {
            if (!MyAction.Em8000ActionStatus.IsCountDamage)
            {
                return;
            }

            // ダメージ量が変化していたら時間補正
            if (!checkChangeDamageCount())
            {
                return;
            }

            if (MyThink.Em8000BattleDirective != null)
            {
                float cancelDamageCount = float.MaxValue;
                switch (MyThink.BattleMode)
                {
                    case Em3000Think.Mode.Em8000Axe:
                        cancelDamageCount = MyThink.Em8000BattleDirective.BattleAxe.BaseParameter.getKneeDownCancelToDamage(MyPlayerStatus, MyStatus, MyThink.Em8000BattleDirective.BattleAxe.AngerParameter);
                        break;
                    case Em3000Think.Mode.Em8000Hand:
                        cancelDamageCount = MyThink.Em8000BattleDirective.BattleHand.BaseParameter.getKneeDownCancelToDamage(MyPlayerStatus, MyStatus, MyThink.Em8000BattleDirective.BattleHand.AngerParameter);
                        break;
                    case Em3000Think.Mode.Em8000Scissors:
                        cancelDamageCount = MyThink.Em8000BattleDirective.BattleScissors.BaseParameter.getKneeDownCancelToDamage(MyPlayerStatus, MyStatus, MyThink.Em8000BattleDirective.BattleScissors.AngerParameter);
                        break;
                }
                // The <= test means reaching the threshold exactly also cancels.
                MyIsDamageCancelAble = cancelDamageCount <= MyAction.Em8000ActionStatus.DamageCount;
            }
            else
            {
                // Without a directive no threshold is known, so the cancel is off.
                MyIsDamageCancelAble = false;
            }
        }

        /// <summary>
        /// In Scissors mode only, applies one engine hit to the scissors weapon on a frame the
        /// track marks. The amount comes from the attack parameter type currently set. It reads
        /// layer 0, not arg.LayerIndex.
        /// </summary>
        private void process_RunDamageToEngine(MotionDelegate.HandlerArg arg)
        {
            if (MyThink.BattleMode != Em3000Think.Mode.Em8000Scissors)
            {
                return;
            }
            if (MyIsAlreadyDamageToEngine)
            {
                return;
            }

            // Each guard returns without setting the done flag, so a frame with a missing object
            // or an unflagged track lets the hit be tried again on a later frame.
            MyAction.mySequenceController.doSomethingFromHighestWeightTrackObj<app.SequenceTrackObject.Em8000Track>(0, MyEm8000Track, (obj) =>
            {
                if (!obj.IsSet)
                {
                    return;
                }
                if (!obj.IsDamageToEngine)
                {
                    return;
                }
                if (MyAction.WpScissors == null)
                {
                    return;
                }
                if (MyThink.Em8000BattleDirective == null)
                {
                    return;
                }
                if (MyAction.Em8000ActionStatus == null)
                {
                    return;
                }
                if (MyAction.Em8000ActionStatus.AttackParameterUnit == null)
                {
                    return;
                }
                float engineDamage = MyThink.Em8000BattleDirective.BattleScissors.AttackParameter.getDamageToEngine(MyAction.Em8000ActionStatus.AttackParameterUnit.Type);
                MyAction.WpScissors.addEngineDamage(engineDamage, false);
                // Set only after the damage is applied, which blocks further engine hits until
                // Attack or EndAttack is entered again or start or end runs.
                MyIsAlreadyDamageToEngine = true;
            });
        }

        /// <summary>
        /// Calls checkAchievementAvoidBySquat once per knee-down, on the first frame where the
        /// highest-weight track on this layer flags it.
        /// </summary>
        private void process_RunCheckAchievement(MotionDelegate.HandlerArg arg)
        {
            if (MyIsAlreadyCheckAchievementAvoidBySquat)
            {
                return;
            }
            MySequenceController.doSomethingFromHighestWeightTrackObj<app.SequenceTrackObject.Em8000Track>(arg.LayerIndex, MyEm8000Track, (obj) =>
            {
                if (!obj.IsSet)
                {
                    return;
                }
                if (!obj.IsCheckAchievementAvoidBySquat)
                {
                    return;
                }
                if (MyIsAlreadyCheckAchievementAvoidBySquat)
                {
                    return;
                }
                checkAchievementAvoidBySquat();
                MyIsAlreadyCheckAchievementAvoidBySquat = true;
            });
        }

        /// <summary>
        /// Copies the track's IsGraspAble into the shared status on each Attack and EndAttack
        /// frame. When the track is not set, the last value is kept.
        /// </summary>
        private void process_RunCheckGraspAble(MotionDelegate.HandlerArg arg)
        {
            MyAction.mySequenceController.doSomethingFromHighestWeightTrackObj<app.SequenceTrackObject.Em8000Track>(arg.LayerIndex, MyEm8000Track, (obj) =>
            {
                if (!obj.IsSet)
                {
                    return;
                }
                MyAction.Em8000ActionStatus.IsGraspAble = obj.IsGraspAble;
            });
        }

        /// <summary>
        /// Runs once when a tagged motion state is left and undoes or hands over that state's
        /// flags.
        /// </summary>
        private void process_Exit(MotionDelegate.HandlerArg arg)
        {
            MyState = getState(arg);
            switch (MyState)
            {
                case State.Start:
                    // Leaving Start is what first allows knee-down attacks; both attack checks in
                    // process_Run need this flag.
                    MyAction.Em8000ActionStatus.IsKneeDownAttackAble = true;
                    break;
                case State.NoMotionStart:
                    // Lowers the bEnd raised on entering NoMotionStart.
                    MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bEnd, false);
                    break;
                case State.EndAttack:
                    MyAction.Em8000ActionStatus.IsKneeDownAttackAble = false;
                    // Both attack states clear ground alignment and the attack flag and restore
                    // attack motion speed on exit.
                    MyAction.setVerticalToGround(false);
                    MyAction.Em8000ActionStatus.IsKneeDownAttack = false;
                    MyAction.resetMotionSpeed(app.Em3000.Em3000ActionController.MotionSpeedControlGroup.Attack);
                    break;
                case State.Attack:
                    MyAction.Em8000ActionStatus.IsKneeDownAttackAble = false;
                    MyAction.setVerticalToGround(false);
                    MyAction.Em8000ActionStatus.IsKneeDownAttack = false;
                    MyAction.resetMotionSpeed(app.Em3000.Em3000ActionController.MotionSpeedControlGroup.Attack);
                    break;
                case State.Damage:
                    // Leaving Damage allows attacks again and clears the damage flags so the next
                    // hit can start a new reaction.
                    MyAction.Em8000ActionStatus.IsKneeDownAttackAble = true;
                    MyAction.Em8000ActionStatus.IsKneeDownDamage = false;
                    MyAction.Em8000ActionStatus.IsNeedDamageActionInKneeDown = false;
                    break;
            }
        }

        /// <summary>
        /// Axe tags share the states of their plain counterparts. Any other hash gives Invalid,
        /// which no switch handles, so such frames only run the common per-frame code.
        /// </summary>
        private State getState(MotionDelegate.HandlerArg arg)
        {
            if (arg.TagHash == Tag.Start || arg.TagHash == Tag.AxeStart)
            {
                return State.Start;
            }
            else if (arg.TagHash == Tag.NoMotionStart)
            {
                return State.NoMotionStart;
            }
            else if (arg.TagHash == Tag.Loop || arg.TagHash == Tag.AxeLoop)
            {
                return State.Loop;
            }
            else if (arg.TagHash == Tag.End || arg.TagHash == Tag.AxeEnd)
            {
                return State.End;
            }
            else if (arg.TagHash == Tag.EndAttack)
            {
                return State.EndAttack;
            }
            else if (arg.TagHash == Tag.Attack || arg.TagHash == Tag.AttackCrazy)
            {
                return State.Attack;
            }
            else if (arg.TagHash == Tag.Damage || arg.TagHash == Tag.AxeDamage)
            {
                return State.Damage;
            }
            else if (arg.TagHash == Tag.CancelEnd || arg.TagHash == Tag.AxeCancelEnd)
            {
                return State.CancelEnd;
            }

            return State.Invalid;
        }

        /// <summary>膝落ち終了時の起き上がる方向を取得</summary>
        private uint getStandUpDirectionHash()
        {
            // 方向計算用のプレイヤー
            if (SingletonBehavior<ObjectManager>.Instance == null)
            {
                // Without an ObjectManager there is no player to measure against, so the front
                // stand-up is used.
                return Em3000MotionHash.Param.Motion.bEndF;
            }
            // Sectors are tested in the order front, back, left, right, so a position inside two
            // sectors takes the first match. The back case is split into left and right and uses
            // the bBack bools rather than bEnd ones.
            GameObject playerObj = SingletonBehavior<ObjectManager>.Instance.getPlayer();

            // 前方
            if (MathEx.isFrontDeg(Owner.Transform, playerObj.Transform.Position, 90.0f))
            {
                return Em3000MotionHash.Param.Motion.bEndF;
            }
            // 後方
            else if (MathEx.isBackDeg(Owner.Transform, playerObj.Transform.Position, 90.0f))
            {
                // 後方左
                if (MathEx.isLeftDeg(Owner.Transform, playerObj.Transform.Position, 180.0f))
                {
                    return Em3000MotionHash.Param.Motion.bBackL;
                }
                // 後方右
                else
                {
                    return Em3000MotionHash.Param.Motion.bBackR;
                }
            }
            // 左
            else if (MathEx.isLeftDeg(Owner.Transform, playerObj.Transform.Position, 90.0f))
            {
                return Em3000MotionHash.Param.Motion.bEndL;
            }
            // 右
            else if (MathEx.isRightDeg(Owner.Transform, playerObj.Transform.Position, 90.0f))
            {
                return Em3000MotionHash.Param.Motion.bEndR;
            }
            // Reached only when none of the four tests matched; it logs an error and uses the
            // front stand-up.
            via.debug.errorLine("[" + ToString() + "]failed to get Hash !! : use bEndF !!");
            // 取れなかったら前
            return Em3000MotionHash.Param.Motion.bEndF;
        }

        /// <summary>膝落ち攻撃の方向を取得</summary>
        private uint getAttackDirectionHash(Em8000ActionStatus.Direction direction)
        {
            // Maps a direction to its motion bool. None or any other value logs an error and falls
            // back to bForward.
            switch (direction)
            {
                case Em8000ActionStatus.Direction.Front:
                    return Em3000MotionHash.Param.Motion.bForward;
                case Em8000ActionStatus.Direction.Back:
                    return Em3000MotionHash.Param.Motion.bBack;
                case Em8000ActionStatus.Direction.Left:
                    return Em3000MotionHash.Param.Motion.bLeft;
                case Em8000ActionStatus.Direction.Right:
                    return Em3000MotionHash.Param.Motion.bRight;
            }
            via.debug.errorLine("[" + ToString() + "]failed to get Hash !! : use bForward !!");
            return Em3000MotionHash.Param.Motion.bForward;
        }

        /// <summary>膝落ちダメージの方向を取得</summary>
        private uint getDamageDirectionHash()
        {
            // 0 means no direction; startDamage treats it as nothing to play.
            if (MyAction.Em8000ActionStatus.KneeDownDamageDirection == null)
            {
                return 0;
            }
            vec3 damageDirection = (vec3)MyAction.Em8000ActionStatus.KneeDownDamageDirection;

            // ダメージ方向
            damageDirection.y = 0;
            damageDirection = MathEx.normalize(damageDirection);
            vec3 targetPos = MyThink.GameObject.Transform.Position + damageDirection;

            // 前方
            if (MathEx.isFrontDeg(MyThink.GameObject.Transform, targetPos, 90.0f))
            {
                // The bool is the opposite of the side the damage vector points to: front gives
                // bBack, back bForward, left bRight, right bLeft.
                return Em3000MotionHash.Param.Motion.bBack;
            }
            // 後方
            else if (MathEx.isBackDeg(MyThink.GameObject.Transform, targetPos, 90.0f))
            {
                return Em3000MotionHash.Param.Motion.bForward;
            }
            // 左
            else if (MathEx.isLeftDeg(MyThink.GameObject.Transform, targetPos, 90.0f))
            {
                return Em3000MotionHash.Param.Motion.bRight;
            }
            // 右
            else if (MathEx.isRightDeg(MyThink.GameObject.Transform, targetPos, 90.0f))
            {
                return Em3000MotionHash.Param.Motion.bLeft;
            }
            // Returned when none of the four tests match, which startDamage treats as no
            // direction.
            return 0;
        }

        /// <summary>膝落ちダメージ開始</summary>
        private void startDamage()
        {
            uint directionHash = getDamageDirectionHash();
            // With no direction it returns without raising anything and leaves the request flag as
            // it is.
            if (directionHash == 0)
            {
                return;
            }

            MyMotionManager.setBoolToMotionFsmVariable(directionHash, true);
            // Raises the direction bool before bDamage; Enter for Damage clears them all again.
            MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bDamage, true);
        }

        /// <summary>膝落ち終了</summary>
        private void loopEnd()
        {
            // Raises the stand-up bool for the side where the player stands.
            uint standUpDir = getStandUpDirectionHash();
            if (standUpDir != 0)
            {
                MyMotionManager.setBoolToMotionFsmVariable(standUpDir, true);
            }
        }

        /// <summary>ダメージ量が変化していたら膝落ち持続時間を補正する計算</summary>
        private bool checkChangeDamageCount()
        {
            // Any change, up or down, counts. Each changed frame multiplies the end ratio once,
            // whatever the amount. Example: three separate hits with a ratio of 0.9 give 0.9 × 0.9
            // × 0.9 ≈ 0.729.
            if (MyOldDamageCount != MyAction.Em8000ActionStatus.DamageCount)
            {
                // 時間補正
                MyDownTimerEndRatio *= MyThink.Em8000BattleDirective != null ? MyThink.Em8000BattleDirective.Common.DownTimeReduceByDamageRatio : 1.0f;
                MyOldDamageCount = MyAction.Em8000ActionStatus.DamageCount;
                return true;
            }
            return false;
        }

        /// <summary>膝落ちをダメージ量で終了</summary>
        private void damageCancelEnd()
        {
            // Stands up after enough damage. It chooses front or back from whether the target is
            // ahead, turns toward or away from the target's facing, and raises bDamageEndF or
            // bDamageEndB.
            if (MyMotionManager == null)
            {
                return;
            }
            // With no target, isFront is false, no turn is set and the back stand-up bool is
            // raised.
            bool isFront = MyThink.Target != null ? MathEx.isFrontDeg(MyThink.GameObject.Transform, MyThink.Target.Transform.Position, 180.0f) : false;

            // 補間回転セット
            if (MyThink.Target != null)
            {
                // Uses the target's facing rather than the direction to it, reversed when the
                // target is ahead. The default angle limit and duration apply.
                vec3 targetDirection = MyThink.Target.Transform.AxisZ;
                targetDirection.y = 0;
                targetDirection = MathEx.normalize(targetDirection);
                if (isFront)
                {
                    targetDirection = targetDirection * -1;
                }
                setupInterpolationRotation(targetDirection, -1f, -1f);
            }

            // 起き上がり方向指定
            if (isFront)
            {
                MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bDamageEndF, true);
            }
            else
            {
                MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bDamageEndB, true);
            }
        }

        /// <summary>膝落ち攻撃で膝落ち終了</summary>
        private void endAttack()
        {
            // A target is needed because the forward case turns toward it and
            // setupInterpolationRotation reads its position.
            if (MyThink.Target == null)
            {
                return;
            }

            // Raises the end-attack bool together with the direction bool for the stored attack
            // direction.
            MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bEndAttack, true);
            // 攻撃方向を設定
            uint dirHash = getAttackDirectionHash(MyAction.Em8000ActionStatus.KneeDownAttackDirection);
            MyMotionManager.setBoolToMotionFsmVariable(dirHash, true);
            // 前方攻撃だったら軸回転
            if (dirHash == Em3000MotionHash.Param.Motion.bForward)
            {
                // Only a forward end attack turns toward the target's position, with a 180° limit
                // and a 1.2 duration instead of the defaults.
                vec3 targetDirection = MyThink.Target.Transform.Position - MyThink.GameObject.Transform.Position;
                targetDirection.y = 0;
                targetDirection = MathEx.normalize(targetDirection);
                setupInterpolationRotation(targetDirection, math.deg2rad(180.0f), 1.2f); // 令和3年2月22日追加仕様 Var_1からの伸ばし 幅1.2f
            }
        }

        /// <summary>ターゲット方向との角度差を補間する設定</summary>
        private void setupInterpolationRotation(vec3 targetDirection, float limitAngleRad = -1f, float interpolationTime = -1f)
        {
            // Negative arguments select the default limit and duration.
            if (limitAngleRad < 0f)
            {
                limitAngleRad = InterpolationRotationAngleLimitDefault;
            }
            MyInterpolationRotationTime = interpolationTime < 0f ? InterpolationRotationTimeDefault : interpolationTime;

            // Turn angle between the current facing and targetDirection, clamped to the limit.
            // Example: a 90° difference with the 60° default becomes 60°.
            float angle = MathEx.angle(MyThink.GameObject.Transform.AxisZ, targetDirection);
            bool isOverAngle = angle > limitAngleRad;

            // 角度制限
            if (isOverAngle)
            {
                angle = limitAngleRad;
            }

            // 右方向だったらMyAngle分だけ右に回転
            bool isRight = MathEx.isRightDeg(MyThink.GameObject.Transform, MyThink.Target.Transform.Position, 180.0f);
            // The sign comes from the target's position, not from targetDirection; a target on the
            // right makes the angle negative.
            if (isRight)
            {
                angle *= -1;
            }

            // 角度制限
            if (isOverAngle)
            {
                // Only a clamped angle rebuilds targetDirection, by rotating the current facing
                // about Y. An unclamped direction is used as passed, so the sign above matters
                // only in the clamped case.
                targetDirection = vector.transform(MyThink.GameObject.Transform.AxisZ, quaternion.makeRotationAxis(vec3.AxisY, angle));
            }

            MyInterpolationRotationStart = MyThink.GameObject.Transform.Rotation;
            // The target rotation is the start rotation combined with the arc from the current
            // facing to targetDirection; startProgramableTurn performs the turn over
            // MyInterpolationRotationTime.
            MyInterpolationRotationTarget = MyInterpolationRotationStart * quaternion.makeRotationArc(MyThink.GameObject.Transform.AxisZ, targetDirection);
            MyAction.startProgramableTurn(MyInterpolationRotationStart, MyInterpolationRotationTarget, MyInterpolationRotationTime);
        }

        /// <summary>補間</summary>
        [System.Obsolete]
        private void interpolationRotation()
        {
            // Advances a slerp from the start rotation to the target rotation by elapsed time and
            // stops once the duration is reached.
            if (!MyIsInterpolationRotation)
            {
                return;
            }

            // 回転
            MyInterpolationRotationTimeCount += Application.ElapsedSecond;
            if (MyInterpolationRotationTimeCount >= MyInterpolationRotationTime)
            {
                MyInterpolationRotationTimeCount = MyInterpolationRotationTime;
                MyIsInterpolationRotation = false;
            }
            // t runs from 0 to 1. For example, 0.1 elapsed of 0.2 gives t = 0.5, halfway. A zero
            // duration jumps straight to the target.
            float t = MyInterpolationRotationTime > 0 ? MyInterpolationRotationTimeCount / MyInterpolationRotationTime : 1f;
            MyThink.GameObject.Transform.Rotation = quaternion.slerp(MyInterpolationRotationStart, MyInterpolationRotationTarget, t);
        }

        /// <summary>
        /// Unlike grasp, an unset track clears IsGrappleAble, so grappling stays allowed only while
        /// the track keeps setting it. It reads layer 0.
        /// </summary>
        private void process_UpdateGrappleAble()
        {
            MySequenceController.doSomethingFromHighestWeightTrackObj<app.SequenceTrackObject.Em8000Track>(0, MyEm8000Track, (obj) =>
            {
                if (!obj.IsSet)
                {
                    MyAction.Em8000ActionStatus.IsGrappleAble = false;
                    return;
                }
                MyAction.Em8000ActionStatus.IsGrappleAble = obj.IsGrappleAble;
            });
        }

    }
}
