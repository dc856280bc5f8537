/*
 * Per-tentacle wrappers used by Em8530Think. A bustling tentacle owns one TentacleAction for each
 * State except None. Callers set the requested state, and updateAction finds the action for that
 * state and switches to it only if the current action's isPermitToNext allows it and the new
 * action manages to start its motion; it then runs the current action. lateUpdate puts the request
 * back to Idle every frame, so a request lasts only until the next late update. The attack
 * tentacle is a thin wrapper over a command action controller, and it re-requests action code 0
 * every late update while force-stunned.
 */
using System;
using System.Collections.Generic;
using via;
using via.motion;
using app.Collision;

namespace app
{
    public partial class Em8530Think : EnemyThinkBase
    {
        /// <summary>
        /// 触手リスト
        /// </summary>
        public class BustlingTentacleInfo
        {
            //--------------------------------------------------
            // private変数
            //--------------------------------------------------
            private Em8530Think ParentThink;
            private Em8510DamageController MyDamageController;
            private Motion Motion;
            private MotionFsm MotionFsm;
            /// <summary>
            /// Null until the first requested action starts its motion; updateCurrentState skips
            /// processing while it is null.
            /// </summary>
            private TentacleAction CurrentAction;
            /// <summary>
            /// The state asked for this frame; lateUpdate resets it to Idle, and setting
            /// isForceStun to true overwrites it with Stun.
            /// </summary>
            private State RequestState;
            private bool IsForceStun;

            //--------------------------------------------------
            // 動的パラメータ
            //--------------------------------------------------

            public State requestState { get { return RequestState; } private set { RequestState = value; } }
            public bool isForceStun
            {
                get { return IsForceStun; }
                set {
                    IsForceStun = value;
                    // Only setting the flag to true changes the request; setting it to false
                    // leaves RequestState as it is, and the next lateUpdate restores Idle.
                    if (IsForceStun) { RequestState = State.Stun; }
                }
            }
            public GameObject ownerObject { get; private set; }
            //--------------------------------------------------
            // 触手状態
            //--------------------------------------------------
            public enum State
            {
                /// <summary>
                /// 状態が無い
                /// </summary>
                None,

                /// <summary>
                /// 待機
                /// </summary>
                Idle,

                /// <summary>
                /// ダメージ
                /// </summary>
                Damage,

                /// <summary>
                /// スタン
                /// </summary>
                Stun,

                /// <summary>
                /// 壁攻撃
                /// </summary>
                KnockAttack,
                
            };

            /// <summary>
            /// Each State other than None appears once in this list, so at most one action matches
            /// any request.
            /// </summary>
            private List<TentacleAction> ActionContainer = new List<TentacleAction>();

            public BustlingTentacleInfo(Em8530Think parentThink, GameObject tentacleObject)
            {
                ParentThink = parentThink;
                Motion = tentacleObject.getComponent<Motion>();
                MotionFsm = tentacleObject.getComponent<MotionFsm>();
                MyDamageController = tentacleObject.getComponent<Em8510DamageController>();
                ownerObject = tentacleObject;

                ActionContainer.Add(new IdleAction());
                ActionContainer.Add(new DamageAction());
                ActionContainer.Add(new StunAction());
                ActionContainer.Add(new KnockAttackAction());
                ActionContainer.ForEach((action) =>
                {
                    // setup reads the last character of the object name into TentacleNo, so each
                    // tentacle object name must end in a digit.
                    action.setup(this, tentacleObject);
                });

                // Starts with an Idle request so the first updateAction brings up the idle motion;
                // CurrentAction stays null until then.
                RequestState = State.Idle;
            }

            public void update()
            {

            }

            public void lateUpdate()
            {
                // A request lives only until this reset, and the force-stun flag does not renew
                // it; StunAction's Loop state is what keeps a stunned tentacle stunned while the
                // flag is set.
                RequestState = State.Idle;
            }

            //--------------------------------------------------
            // メソッド
            //--------------------------------------------------
            public float updateDamage()
            {
                // When a record is returned, this also requests Damage; the caller receives the
                // calculated damage, or 0 when nothing landed.
                if (MyDamageController.hasDamage)
                {
                    var damageRecord = MyDamageController.getDamageRecord();
                    if (damageRecord != null)
                    {
                        requestAction(State.Damage);
                        return damageRecord.CalculatedDamage;
                    }
                }
                return 0;
            }

            public void updateAction()
            {
                // Requests are handled first, so an action started in this call also runs its
                // processAction in the same call.
                updateRequest();
                updateCurrentState();
            }

            public void requestAction(State state)
            {
                RequestState = state;
            }

            public bool canAttack()
            {
                // Only Damage and Stun block attacking; a tentacle in Idle or already in
                // KnockAttack counts as able and can be picked again.
                if (CurrentAction.state != State.Damage && CurrentAction.state != State.Stun)
                {
                    return true;
                }
                return false;
            }

            private void updateCurrentState()
            {
                if (CurrentAction != null)
                {
                    CurrentAction.processAction();
                }
            }

            private void updateRequest()
            {
                if (Motion == null)
                {
                    via.debug.errorLine(ownerObject.Name + " > Motionコンポーネントを設定していない");
                    return;
                }

                foreach (var action in ActionContainer)
                {
                    if (RequestState == action.state)
                    {
                        // Example: while Damage is current, a KnockAttack request is let through
                        // only after Damage_End has played to its last frame, but a Stun request
                        // passes at once.
                        if (CurrentAction == null || CurrentAction.isPermitToNext(RequestState))
                        {
                            // CurrentAction changes only if the new action finds its motion state;
                            // otherwise the old action keeps running.
                            if (action.requestAction(ParentThink.Target))
                            {
                                CurrentAction = action;
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Base for the per-state behaviours: requestAction tries to start the state's motion
            /// and reports whether it did, processAction runs each frame while the action is
            /// current, and isPermitToNext decides whether a requested state may replace it.
            /// </summary>
            public abstract class TentacleAction
            {
                public class StateName
                {
                    public static readonly string Idle_v1 = "Idle_v1";
                    public static readonly string Idle_v2 = "Idle_v2";
                    public static readonly string Idle_v3 = "Idle_v3";
                    public static readonly string Idle_v4 = "Idle_v4";
                    public static readonly string Idle_v5 = "Idle_v5";
                    public static readonly string Idle_v6 = "Idle_v6";
                    public static readonly string Idle_v7 = "Idle_v7";
                    public static readonly string Idle_v8 = "Idle_v8";
                    public static readonly string Idle_v9 = "Idle_v9";
                    public static readonly string Knock_Attack_Start = "Knock_Attack_Start";
                    public static readonly string Knock_Attack_Loop = "Knock_Attack_Loop";
                    public static readonly string Knock_Attack_End = "Knock_Attack_End";
                    public static readonly string Damage_Start = "Damage_Start";
                    public static readonly string Damage_Loop = "Damage_Loop";
                    public static readonly string Damage_End = "Damage_End";
                };

                public class ColliderRequestID {
                    public static readonly uint EmSpecialAttack = 10;
                    public static readonly uint BlockAttack = 11;
                    public static readonly uint KnockAttack = 12;
                };

                protected BustlingTentacleInfo TentacleInfo;
                protected HitController HitController;
                protected Motion Motion;
                protected MotionFsm MotionFsm;
                /// <summary>
                /// A 1-based number taken from the object name's last digit; IdleAction uses it to
                /// choose one of nine idle states.
                /// </summary>
                protected uint TentacleNo = 1;
                protected GameObject Target;

                /// <summary>
                /// Seconds the rotation holds after homing stops, before the 0.5-second blend back
                /// to AttackStartRot begins.
                /// </summary>
                private float WaitTime = 0.75f;
                private TinyTimer WaitTimer = new TinyTimer();
                private TinyTimer BackToOriginalRotTimer = new TinyTimer();
                private float BackToOriginalRotTime = 0.5f;

                // 追従回転
                private Quaternion HomingTargetRot;
                private Quaternion AttackStartRot;
                private vec3 AttackDirection;
                /// <summary>
                /// While true, updateAttackHoming turns the tentacle toward the target each frame;
                /// clearing it starts the hold-then-return sequence.
                /// </summary>
                protected bool IsHoming;

                //--------------------------------------------------
                // 動的パラメータ
                //--------------------------------------------------
                public abstract State state { get; }
                /// <summary>
                /// True only in a state whose name contains "_End" and whose layer 0 frame has
                /// reached its end frame, so Start and Loop states never count as finished.
                /// </summary>
                public bool isMotionEnd { get { return MotionFsm.getCurrentState(0).Contains("_End") && Motion.getLayerApp(0).Frame >= Motion.getLayerApp(0).EndFrame; } }
                public bool isMotionLoop { get { return MotionFsm.getCurrentState(0).Contains("_Loop"); } }

                public virtual void setup(BustlingTentacleInfo tentacleInfo, GameObject tentacleObject)
                {
                    TentacleInfo = tentacleInfo;
                    HitController = tentacleObject.getComponent<HitController>();
                    Motion = tentacleObject.getComponent<Motion>();
                    MotionFsm = tentacleObject.getComponent<MotionFsm>();

                    // Only the last character is used, so a name ending in "3" gives 3; a name
                    // ending in a non-digit makes int.Parse throw.
                    TentacleNo = (uint)int.Parse(tentacleObject.Name[tentacleObject.Name.Length - 1].ToString());
                }

                public virtual bool isPermitToNext(State requestState)
                {
                    return true;
                }
                /// <summary>
                /// The base version only records the target and reports failure; subclasses call it
                /// first and return true once their motion starts.
                /// </summary>
                public virtual bool requestAction(GameObject target)
                {
                    Target = target;
                    return false;
                }

                public virtual void processAction()
                {

                }

                protected void requestMotion(uint bankId, uint motionId, float startFrame)
                {
                    Motion.changeMotionApp(0, bankId, motionId, startFrame, 20.0f, 1.0f);
                }

                protected void requestMotion(string stateName, float startFrame)
                {
                    MotionFsm.setCurrentState(stateName, 0, startFrame, 20.0f, InterpolationMode.Motion, InterpolationCurve.Linear);
                }

                protected void setupHoming(vec3 attackDirection)
                {
                    // The rotation captured here is where the return blend ends.
                    AttackStartRot = TentacleInfo.ownerObject.Transform.Rotation;
                    AttackDirection = attackDirection;
                    IsHoming = true;

                    // Clearing both timers lets the first non-homing frame restart the wait and
                    // save a fresh HomingTargetRot.
                    WaitTimer.clear();
                    BackToOriginalRotTimer.clear();
                }

                protected void updateAttackHoming()
                {
                    // 追従
                    Quaternion rotation = TentacleInfo.ownerObject.Transform.Rotation;

                    if (IsHoming)
                    {
                        vec3 dirction = Target.Transform.Position - TentacleInfo.ownerObject.Transform.Position;

                        // Each frame rotates by the arc that takes the current world attack
                        // direction onto the direction to the target, which keeps the attack axis
                        // aimed at the target as it moves.
                        rotation *= quaternion.makeRotationArc(calculateAttackDirectionWorld(), MathEx.normalize(dirction));
                    }
                    else
                    {
                        // On the first frame after homing stops, the wait starts and the current
                        // rotation is saved as the start of the blend.
                        if (!WaitTimer.isSet)
                        {
                            WaitTimer.set(WaitTime, mode: TinyTimer.Mode.Up);

                            // 待機状態に入ったとき触手の回転情報を保存
                            HomingTargetRot = rotation;
                        }

                        // 追従が終わったら回転補間で元の回転に戻る
                        if (WaitTimer.isMove && WaitTimer.checkUpdate())
                        {
                            BackToOriginalRotTimer.set(BackToOriginalRotTime, mode: TinyTimer.Mode.Up);
                        }
                        if (BackToOriginalRotTimer.isSet)
                        {
                            if (BackToOriginalRotTimer.checkUpdate())
                            {
                                // When the return timer finishes, the rotation is set exactly to
                                // AttackStartRot.
                                rotation = AttackStartRot;
                            }
                            else
                            {
                                // Blends from the rotation held after homing toward the
                                // attack-start rotation, using the return timer's ratio as the
                                // slerp factor.
                                rotation = quaternion.slerp(HomingTargetRot, AttackStartRot, BackToOriginalRotTimer.timerRatio);
                            }
                        }
                    }

                    TentacleInfo.ownerObject.Transform.Rotation = rotation;

                }

                protected vec3 calculateAttackDirectionWorld()
                {
                    // 触手の姿勢行列を作成
                    mat4 mat = MathEx.makeMatrixTRS(
                        TentacleInfo.ownerObject.Transform.Position,
                        TentacleInfo.ownerObject.Transform.Rotation,
                        vec3.One);

                    // 攻撃方向をワールド座標系に変換
                    vec3 temp = MathEx.transformNormal(MathEx.normalize(AttackDirection), mat);
                    // The result is the unit attack direction rotated by the tentacle's world
                    // rotation, because the scaling by length is undone by the final normalize;
                    // for example, (0,0,1) gives the tentacle's forward axis in world space.
                    vec3 attackDirectionWorld = temp * MathEx.length(AttackDirection);

                    return MathEx.normalize(attackDirectionWorld);
                }
            }

            public class IdleAction : TentacleAction
            {
                /// <summary>
                /// Indexed by TentacleNo - 1, so tentacle 1 plays Idle_v1 and tentacle 9 plays
                /// Idle_v9.
                /// </summary>
                private string[] IdleStateNames = new string[9]
                {
                        StateName.Idle_v1,
                        StateName.Idle_v2,
                        StateName.Idle_v3,
                        StateName.Idle_v4,
                        StateName.Idle_v5,
                        StateName.Idle_v6,
                        StateName.Idle_v7,
                        StateName.Idle_v8,
                        StateName.Idle_v9,
                };

                public override State state { get { return State.Idle; } }
                public override bool isPermitToNext(State requestState)
                {
                    // Refusing Idle while already idle keeps the Idle request that lateUpdate
                    // leaves every frame from restarting the idle motion.
                    if (requestState == State.Idle)
                    {
                        return false;
                    }
                    return true;
                }
                public override bool requestAction(GameObject target)
                {
                    base.requestAction(target);

                    string stateName = IdleStateNames[TentacleNo - 1];
                    MotionInfo stateInfo = new MotionInfo();
                    // The motion is requested only if the FSM knows the state name; otherwise the
                    // action does not become current.
                    if (MotionFsm.getMotionInfo(0, stateName, stateInfo))
                    {
                        requestMotion(stateName, 0.0f);
                        return true;
                    }

                    return false;
                }

                public override void processAction()
                {
                    base.processAction();

                    // Sent every frame while idle, keeping that collider request active.
                    HitController.addManualRequest(ColliderRequestID.EmSpecialAttack);

                }
            }
            public class DamageAction : TentacleAction
            {
                private TinyTimer DamageTimer = new TinyTimer();
                private float DamageTime = 3.0f;
                public override State state { get { return State.Damage; } }
                public override bool isPermitToNext(State requestState)
                {
                    if(requestState == State.Stun)
                    {
                        return true;
                    }

                    // Stun can interrupt at once; any other request waits until the Damage_End
                    // motion has finished.
                    return isMotionEnd;
                }
                public override bool requestAction(GameObject target)
                {
                    base.requestAction(target);

                    string[] stateNames = new string[1] { StateName.Damage_Start };
                    // With a single entry, the only possible pick is Damage_Start.
                    string stateName = stateNames[Util.getRandI(0, stateNames.Length - 1)];
                    MotionInfo stateInfo = new MotionInfo();
                    if (MotionFsm.getMotionInfo(0, stateName, stateInfo))
                    {
                        requestMotion(stateName, 0.0f);
                        // A three-second timer that is checked only while the Loop state plays and
                        // decides when to send Damage_End.
                        DamageTimer.set(DamageTime, mode: TinyTimer.Mode.Up);
                        return true;
                    }

                    return false;
                }

                public override void processAction()
                {
                    if (isMotionLoop)
                    {
                        if (DamageTimer.checkUpdate())
                        {
                            requestMotion(StateName.Damage_End, 0.0f);
                        }
                    }
                }
            }
            public class StunAction : TentacleAction
            {
                public override State state { get { return State.Stun; } }
                public override bool isPermitToNext(State requestState)
                {
                    if (requestState == State.Stun)
                    {
                        return true;
                    }

                    // A repeated Stun request is accepted at any time; anything else waits for the
                    // end motion to finish.
                    return isMotionEnd;
                }
                public override bool requestAction(GameObject target)
                {
                    base.requestAction(target);

                    // Stun reuses the damage motions: it stays in the Loop state until the
                    // force-stun flag is cleared, then plays Damage_End.
                    string stateName = StateName.Damage_Start;
                    MotionInfo stateInfo = new MotionInfo();
                    if (MotionFsm.getMotionInfo(0, stateName, stateInfo))
                    {
                        requestMotion(stateName, 0.0f);
                        return true;
                    }

                    return false;
                }

                public override void processAction()
                {
                    if (isMotionLoop)
                    {
                        if (TentacleInfo.isForceStun == false)
                        {
                            requestMotion(StateName.Damage_End, 0.0f);
                        }
                    }
                }
            }

            public class KnockAttackAction : TentacleAction
            {
                private TinyTimer LoopTimer = new TinyTimer();

                public override State state { get { return State.KnockAttack; } }
                /// <summary>
                /// A knock attack can be cut off at once by Damage or Stun; Idle or another
                /// KnockAttack must wait until Knock_Attack_End has finished.
                /// </summary>
                public override bool isPermitToNext(State requestState)
                {
                    if (requestState == State.Damage)
                    {
                        return true;
                    }
                    if (requestState == State.Stun)
                    {
                        return true;
                    }
                    
                    return isMotionEnd;
                }
                public override bool requestAction(GameObject target)
                {
                    base.requestAction(target);

                    string stateName = StateName.Knock_Attack_Start;
                    MotionInfo stateInfo = new MotionInfo();
                    if (MotionFsm.getMotionInfo(0, stateName, stateInfo))
                    {
                        requestMotion(stateName, 0.0f);
                        // Five-second loop length: homing runs from the start until this timer
                        // ends in the Loop state, then the tentacle holds and swings back.
                        LoopTimer.set(5.0f, mode: TinyTimer.Mode.Up);
                        // Local +Z is the striking axis that homing aims at the target.
                        setupHoming(new vec3(0.0f, 0.0f, 1.0f));
                        return true;
                    }

                    return false;
                }

                public override void processAction()
                {
                    // Runs every frame, including after homing stops, so the hold and
                    // return-rotation sequence keeps advancing.
                    updateAttackHoming();

                    // ループ中、一定時間がたったら終了モーションへ
                    if (isMotionLoop)
                    {
                        if (LoopTimer.checkUpdate())
                        {
                            IsHoming = false;
                            requestMotion(StateName.Knock_Attack_End, 0.0f);
                        }
                    }

                    // 当たり判定を実体化
                    HitController.addManualRequest(ColliderRequestID.BlockAttack);
                }
            }
        }

        /// <summary>
        /// 攻撃触手
        /// </summary>
        public class AttackTentacleInfo
        {
            //--------------------------------------------------
            // private変数
            //--------------------------------------------------
            private Em8530Think ParentThink;
            private Em8520DamageController MyDamageController;
            private CommandActionController myCommandActionController;
            /// <summary>
            /// Unlike the bustling tentacle, setting this flag changes no request by itself;
            /// lateUpdate acts on it.
            /// </summary>
            private bool IsForceStun;

            //--------------------------------------------------
            // 動的パラメータ
            //--------------------------------------------------
            public bool isForceStun
            {
                get { return IsForceStun; }
                set
                {
                    IsForceStun = value;
                }
            }

            public bool isCurrentActionEnd { get { return myCommandActionController.isCurrentActionEnd(); } }
            public GameObject ownerObject { get; private set; }


            public AttackTentacleInfo(Em8530Think parentThink, GameObject tentacleObject)
            {
                ParentThink = parentThink;
                MyDamageController = tentacleObject.getComponent<Em8520DamageController>();
                myCommandActionController = tentacleObject.getComponent<CommandActionController>();

                ownerObject = tentacleObject;
            }

            public void update()
            {

            }

            public void lateUpdate()
            {
                if (IsForceStun)
                {
                    // Sent on every late update while the flag holds, not just once;
                    // cancelAllTentacleStun stops it by clearing the flag.
                    requestAction(new ActionCode(0));
                }
            }

            //--------------------------------------------------
            // メソッド
            //--------------------------------------------------
            public float updateDamage()
            {
                // Unlike the bustling version, this requests no action; it only reports the
                // calculated damage, or 0.
                if (MyDamageController.hasDamage)
                {
                    var damageRecord = MyDamageController.getDamageRecord();
                    if(damageRecord != null)
                    {
                        return damageRecord.CalculatedDamage;
                    }
                }
                return 0;
            }

            public void requestAction(ActionCode actionCode)
            {
                myCommandActionController.requestCommandAction(actionCode);
            }

            public bool isCurrentAction(ActionCode actionCode)
            {
                return myCommandActionController.isCurrentAction(actionCode);
            }
        }
    }
}
