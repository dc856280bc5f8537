/*
 * Runs one scissors attack of the Em8000 enemy, chosen by a Type value: request records the type
 * and fills RequestParam with a motion tag, a rotate speed and an auto-end flag, and start then
 * resets the shared per-attack status, adds anger score, enables the attack collider and clones
 * the battle parameter unit for that type. registerProcess adds the motion tag hashes that route
 * to this action's Enter/Run/Exit handlers and maps each tag to what a sequence end means for it.
 * Every frame process_Run reads the highest-weight Em8000Track sequence object to drive messages,
 * combo, grapple and grasp windows, platform breaking, engine damage and achievement checks, and
 * decides when the action ends. end restores the shared status, clears the parameter unit and arms
 * the interval timer before the next attack. request must run before start and the handlers,
 * because they all branch on the MyType that request stores.
 */
using System;
using System.Collections.Generic;

namespace app.Em8000.Action
{
    public class Em8000Attack : Em8000ActionBase
    {
        /// <summary>
        /// Owner object cached in setup; start looks up its Motion component through it.
        /// </summary>
        private via.GameObject MyGameObject;
        /// <summary>
        /// Fetched lazily on the first start and kept after that; process_Run reads layer frames
        /// and the layer count from it every frame.
        /// </summary>
        private via.motion.Motion MyMotion;

        /// <summary>
        /// Every accepted case in request sets this to true, and the default case leaves it as it
        /// was; process_Enter turns the left hand IK on or off from it.
        /// </summary>
        private bool MyIsLimbConstraint = false;
        /// <summary>
        /// Chosen attack, written only by request, which sets None for an unknown code; start, end,
        /// the handlers and isPermitToNext all branch on it.
        /// </summary>
        private Em8000Attack.Type MyType = Em8000Attack.Type.None;

        /// <summary>
        /// One-shot guards for the current attack, all cleared in start: the hit and miss message
        /// rolls happen at most once each, the platform break at most once, and the squat
        /// achievement check at most once.
        /// </summary>
        private bool MyIsAlreadyTryHitMessage     = false;
        private bool MyIsAlreadyTryMissMessage    = false;
        private bool MyIsAlreadyBreakPlatform     = false;
        private bool MyIsAlreadyCheckAchievementAvoidBySquat = false;

        /// <summary>
        /// PlayerStatus of the player found at setup; it stays null if no player existed then, and
        /// end passes it as it is to getIntervalAttackTimer.
        /// </summary>
        private IPlayerStatus MyPlayerStatus = null;

        /// <summary>
        /// Copy of RequestParam.RotateSpeed made in request, so the per-frame homing in process_Run
        /// turns at the same rate the request was made with.
        /// </summary>
        private float MyHomingSpeed = 0;

        /// <summary>
        /// Makes process_Run_DamageToEngine apply engine damage only once per attack; cleared in
        /// start.
        /// </summary>
        private bool MyIsAlreadyDamageToEngine = false;

        /// <summary>
        /// Reused track object handed to every doSomethingFromHighestWeightTrackObj call in this
        /// class; the callbacks read the highest-weight track values from the object they receive.
        /// </summary>
        private app.SequenceTrackObject.Em8000Track MyEm8000Track = new app.SequenceTrackObject.Em8000Track();

        /// <summary>
        /// Attack types treated as combo follow-ups: a request to switch to one of these is checked
        /// against ComboAbleTypeList and IsComboAble in isPermitToNext.
        /// </summary>
        private static readonly List<Type> ComboTargetTypeList = new List<Type>()
        {
            Type.ComboAttack,
            Type.ComboAttackBack
        };

        /// <summary>
        /// Current attack types from which a combo follow-up may start; process_Run_UpdateComboAble
        /// also returns early for any type not listed, so IsComboAble stays false for those.
        /// </summary>
        private static readonly List<Type> ComboAbleTypeList = new List<Type>()
        {
            Type.BreakPlatform,
            Type.DamageCancelBlow,
            Type.DashBlowAttack,
            Type.ZeroFrontBlow,
            Type.ShortBlow
        };

        /// <summary>
        /// Types for which process_Run runs the squat-avoid achievement check; BreakPlatform,
        /// LegCut, PropsBreakBlow and PropsBreakSwing are the attack types left out.
        /// </summary>
        private static readonly List<Type> AchievementTargetTypeList = new List<Type>()
        {
            Type.Dash,
            Type.TurnAttack,
            Type.DownAttackF,
            Type.DownAttackB,
            Type.RearAttackL,
            Type.RearAttackR,
            Type.ZeroAttack,
            Type.DashBlowAttack,
            Type.ComboAttack,
            Type.ZeroFrontBlow,
            Type.DamageCancelBlow,
            Type.PainStream,
            Type.CrazySwing,
            Type.ComboAttackBack,
            Type.ShortPainStream,
            Type.ZeroFrontBack,
            Type.ShortBlow
        };

        /// <summary>
        /// Maps each attack type to the battle-parameter attack type whose unit start clones. Some
        /// types share a unit: both RearAttack sides map to Zero_Back_Swing, both DownAttack sides
        /// to Short_KneeBreak_Scissors, and both PropsBreak types to BreakPhisicsProps. Every type
        /// from Dash to ShortBlow has an entry, so only None, INVALID and SUM end up with a null
        /// unit.
        /// </summary>
        private static readonly Dictionary<Type, Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType> DictTypeParamType = new Dictionary<Type, Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType>()
        {
            { Type.RearAttackL, Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Zero_Back_Swing },
            { Type.RearAttackR, Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Zero_Back_Swing },
            { Type.ZeroAttack, Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Zero_Front_Scissors },
            { Type.ZeroFrontBlow, Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Zero_Front_Swing },
            { Type.ZeroFrontBack, Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Zero_Front_Back },

            { Type.TurnAttack, Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Short_Scissors },
            { Type.DownAttackF, Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Short_KneeBreak_Scissors },
            { Type.DownAttackB, Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Short_KneeBreak_Scissors },
            { Type.LegCut, Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Short_LegCut_Scissors },
            { Type.ShortPainStream, Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Short_PainStream },
            { Type.ShortBlow, Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Short_Swing },

            { Type.Dash, Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Middle_Dash_Scissors },
            { Type.DashBlowAttack, Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Middle_Dash_Swing },

            { Type.BreakPlatform, Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Middle_BreakPlatform },
            { Type.PainStream, Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Middle_PainStream },
            { Type.CrazySwing, Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Crazy_Swing },

            { Type.ComboAttack, Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Combo_Swing },
            { Type.ComboAttackBack, Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Combo_SwingBack },

            { Type.DamageCancelBlow, Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.DamageCancel_Swing },
            { Type.PropsBreakBlow, Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.BreakPhisicsProps },
            { Type.PropsBreakSwing, Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.BreakPhisicsProps }
        };

        /// <summary>
        /// Start and End motion tags for the multi-state attacks, hashed once from their names;
        /// registerProcess maps each Start tag to NextState and each End tag to ActionEnd.
        /// </summary>
        public class Tag
        {
            public static readonly uint TurnAttackScissorsStart = MotionDelegate.makeHash("TurnAttackScissorsStart");
            public static readonly uint TurnAttackScissorsEnd = MotionDelegate.makeHash("TurnAttackScissorsEnd");
            public static readonly uint DashAttackScissorsStart = MotionDelegate.makeHash("DashAttackScissorsStart");
            public static readonly uint DashAttackScissorsEnd = MotionDelegate.makeHash("DashAttackScissorsEnd");
            public static readonly uint DashBlowScissorsStart = MotionDelegate.makeHash("DashBlowScissorsStart");
            public static readonly uint DashBlowScissorsEnd = MotionDelegate.makeHash("DashBlowScissorsEnd");
            public static readonly uint BreakPlatformStart = MotionDelegate.makeHash("BreakPlatformStart");
            public static readonly uint BreakPlatformEnd = MotionDelegate.makeHash("BreakPlatformEnd");
            public static readonly uint ZeroFrontBlowStart = MotionDelegate.makeHash("ZeroFrontBlowStart");
            public static readonly uint ZeroFrontBlowEnd = MotionDelegate.makeHash("ZeroFrontBlowEnd");
            public static readonly uint DamageCancelBlowStart = MotionDelegate.makeHash("DamageCancelBlowStart");
            public static readonly uint DamageCancelBlowEnd = MotionDelegate.makeHash("DamageCancelBlowEnd");
            public static readonly uint PropsBreakBlowStart = MotionDelegate.makeHash("PropsBreakBlowStart");
            public static readonly uint PropsBreakBlowEnd = MotionDelegate.makeHash("PropsBreakBlowEnd");
            public static readonly uint ShortPainStreamStart = MotionDelegate.makeHash("ShortPainStreamStart");
            public static readonly uint ShortPainStreamEnd = MotionDelegate.makeHash("ShortPainStreamEnd");
            public static readonly uint ShortBlowStart = MotionDelegate.makeHash("ShortBlowStart");
            public static readonly uint ShortBlowEnd = MotionDelegate.makeHash("ShortBlowEnd");
        }

        /// <summary>
        /// Motion hashes built once from their names with the same makeHash used for Tag.
        /// </summary>
        public class Hash
        {
            public static readonly uint AnglePivotTurn = MotionDelegate.makeHash("BAC_AnglePivotTurn");
            public static readonly uint ForwardToMoveAngle = MotionDelegate.makeHash("BAC_ForwardToMoveAngle");
        }

        public override int ID { get { return 28; } }
        public override UInt32 commandID { get { return Command.Em3000CommandID.Em8000Attack; } }

        /// <summary>
        /// Read-only view of the attack type set by the last request.
        /// </summary>
        public Em8000Attack.Type type { get { return this.MyType; } }

        /// <summary>
        /// The values arrive as actionCode.Type; request accepts only Dash through ShortBlow, so
        /// None, INVALID, SUM and any other number reach its default case.
        /// </summary>
        public enum Type
        {
            INVALID = -1,
            None = 0,
            Dash,                       // ダッシュしながらの攻撃
            TurnAttack,                 // DashAttack 続けて TurnAttack へと移行する
            DownAttackF,                // 前転びのダウンモーションからの反撃
            DownAttackB,                // 後転びのダウンモーションからの反撃
            RearAttackL,                // 背後から左に回り込みながら攻撃する
            RearAttackR,                // 背後から右に回り込みながら攻撃する
            ZeroAttack,                 // 開始即死リーチ内に入った場合の迎撃
            DashBlowAttack,             // 突進しながら衝撃波を出す 
            ComboAttack,                // 連続攻撃 前振りあり
            BreakPlatform,              // 破壊できる足場を見つけたら攻撃する
            ZeroFrontBlow,              // ZeroAttackに続けて出す前方向衝撃波
            DamageCancelBlow,           // ダメージでキャンセルしながら衝撃波
            PainStream,                 // ぶんぶんなぎ払う
            CrazySwing,                 // 回転撫で
            ComboAttackBack,            // 連続攻撃 2回目後方攻撃
            LegCut,                     // 足切り
            ZeroFrontBack,              // ZeroAttackの後、NoTrackを挟んだりしながら後方に攻撃する
            PropsBreakBlow,             // 物理ギミックを破壊する攻撃：衝撃波
            PropsBreakSwing,            // 物理ギミックを破壊する攻撃：払い
            ShortPainStream,            // ぶんぶん払い
            ShortBlow,                  // 衝撃波

            SUM
        }

        /// <summary>
        /// Decides whether the action given by next may interrupt this attack. Damage, attack,
        /// dead, grapple, knee-down and corpsebag transitions are decided here, and every other
        /// action number is left to the base class.
        /// </summary>
        public override bool isPermitToNext(ActionCode next)
        {
            switch ((app.Em3000.Action.ActionNo)next.No)
            {
                // Damage may interrupt every attack type except CrazySwing; None and any
                // out-of-range value land in default and also refuse.
                case app.Em3000.Action.ActionNo.Em8000_Damage:
                    {
                        switch (MyType)
                        {
                            default:
                                return false;
                            case Action.Em8000Attack.Type.Dash:
                            case Action.Em8000Attack.Type.TurnAttack:
                            case Action.Em8000Attack.Type.DownAttackF:
                            case Action.Em8000Attack.Type.DownAttackB:
                            case Action.Em8000Attack.Type.RearAttackL:
                            case Action.Em8000Attack.Type.RearAttackR:
                            case Action.Em8000Attack.Type.ZeroAttack:
                            case Action.Em8000Attack.Type.DashBlowAttack:
                            case Action.Em8000Attack.Type.ComboAttack:
                            case Action.Em8000Attack.Type.BreakPlatform:
                            case Action.Em8000Attack.Type.ZeroFrontBlow:
                            case Action.Em8000Attack.Type.DamageCancelBlow:
                            case Action.Em8000Attack.Type.PainStream:
                            case Action.Em8000Attack.Type.ComboAttackBack:
                            case Action.Em8000Attack.Type.LegCut:
                            case Action.Em8000Attack.Type.ZeroFrontBack:
                            case Action.Em8000Attack.Type.PropsBreakBlow:
                            case Action.Em8000Attack.Type.PropsBreakSwing:
                            case Action.Em8000Attack.Type.ShortPainStream:
                            case Action.Em8000Attack.Type.ShortBlow:
                                return true;

                            // The spinning attack cannot be interrupted by damage.
                            case Action.Em8000Attack.Type.CrazySwing:
                                return false;
                        }
                    }

                // Attack-to-attack changes are allowed only as combo follow-ups. For example, if
                // the current type is DashBlowAttack and next is ComboAttack, the result is
                // IsComboAble. If the current type is Dash, next ComboAttack gives false. If next
                // is any type not in ComboTargetTypeList, control breaks out to the final return
                // false.
                case app.Em3000.Action.ActionNo.Em8000_Attack: // ジャストガード 攻撃無敵による回避 連続攻撃へ移行
                    {
                        switch (MyType)
                        {
                            // 原作で連続攻撃が入らない攻撃時もあるのでここで除外しておく
                            // 原作は関数の処理で攻撃側から連続攻撃を抑制している
                            default:
                                {
                                    // Casts next.Type to this class's Type enum, so the attack
                                    // code's Type must use the same numbering as request.
                                    if (ComboTargetTypeList.Contains((Action.Em8000Attack.Type)next.Type))
                                    {
                                        // 連続攻撃できるかどうか
                                        if (!ComboAbleTypeList.Contains(MyType))
                                        {
                                            return false;
                                        }
                                        else
                                        {
                                            // IsComboAble is copied each frame from the track in
                                            // process_Run_UpdateComboAble, so the combo window
                                            // opens and closes with the animation track.
                                            return MyAction.Em8000ActionStatus.IsComboAble;
                                        }
                                    }
                                }
                                // Reaching this break means a non-combo attack was requested,
                                // which the final return false at the end of the method refuses.
                                break;

                            // The combo attacks themselves and ZeroFrontBack refuse every attack
                            // follow-up, including further combo steps.
                            case Action.Em8000Attack.Type.ComboAttack:
                            case Action.Em8000Attack.Type.ComboAttackBack:
                            case Action.Em8000Attack.Type.ZeroFrontBack:
                                return false;
                        }
                    }
                    break;

                // Death, grapple and knee-down can always cut into any attack.
                case app.Em3000.Action.ActionNo.Em8000_Dead:
                    {
                        return true;
                    }

                case app.Em3000.Action.ActionNo.Grapple:
                    {
                        return true;
                    }

                case app.Em3000.Action.ActionNo.Em8000_KneeDown:
                    {
                        return true;
                    }

                case app.Em3000.Action.ActionNo.Em8000_CuttingCorpsebag:
                    {
                        // Corpsebag cutting is allowed only while the grasp window from
                        // process_Run_UpdateGraspAble is open; start and end both close it.
                        return MyAction.Em8000ActionStatus.IsGraspAble;
                    }

                default:
                    // Transitions not handled here keep the base class's rules.
                    return base.isPermitToNext(next);
            }

            // Reached only through the break after the attack case.
            return false;
        }

        /// <summary>
        /// Records the requested attack and fills RequestParam before calling requestAction. Each
        /// case has the same shape and differs only in the tag, IsAutoActionEnd and RotateSpeed.
        /// IsAutoActionEnd is false for Dash, TurnAttack, DashBlowAttack, BreakPlatform,
        /// ZeroFrontBlow, DamageCancelBlow, PropsBreakBlow and ShortBlow, and true for the other
        /// thirteen types. RotateSpeed is 10 for TurnAttack, the RearAttacks and ZeroAttack, 60 for
        /// LegCut, 90 for ShortPainStream, 180 for PainStream, 360 for CrazySwing, and 30 for the
        /// rest.
        /// </summary>
        public override bool request( ActionCode actionCode )
        {
            switch ((Type)actionCode.Type)
            {
                case Type.Dash:
                    MyIsLimbConstraint = true;
                    IsAutoActionEnd = false;
                    MyType = Type.Dash;
                    RequestParam.TagHash = Em3000ActionTag.AttackScissorsDash;
                    RequestParam.CommandID = commandID;
                    RequestParam.RotateSpeed = 30;
                    MyHomingSpeed = RequestParam.RotateSpeed;
                    // The result of requestAction is returned unchanged, so the caller learns
                    // whether the action was actually requested.
                    return requestAction();

                case Type.TurnAttack:
                    MyIsLimbConstraint = true;
                    IsAutoActionEnd = false;
                    MyType = Type.TurnAttack;
                    RequestParam.TagHash = Em3000ActionTag.TurnAttackScissors;
                    RequestParam.CommandID = commandID;
                    RequestParam.RotateSpeed = 10;
                    MyHomingSpeed = RequestParam.RotateSpeed;
                    return requestAction();

                case Type.DownAttackF:
                    MyIsLimbConstraint = true;
                    IsAutoActionEnd = true;
                    MyType = Type.DownAttackF;
                    RequestParam.TagHash = Em3000ActionTag.DownAttackScissorsF;
                    RequestParam.CommandID = commandID;
                    RequestParam.RotateSpeed = 30;
                    MyHomingSpeed = RequestParam.RotateSpeed;
                    return requestAction();

                case Type.DownAttackB:
                    MyIsLimbConstraint = true;
                    IsAutoActionEnd = true;
                    MyType = Type.DownAttackB;
                    RequestParam.TagHash = Em3000ActionTag.DownAttackScissorsB;
                    RequestParam.CommandID = commandID;
                    RequestParam.RotateSpeed = 30;
                    MyHomingSpeed = RequestParam.RotateSpeed;
                    return requestAction();

                case Type.RearAttackL:
                    MyIsLimbConstraint = true;
                    IsAutoActionEnd = true;
                    MyType = Type.RearAttackL;
                    RequestParam.TagHash = Em3000ActionTag.RearAttackScissorsL;
                    RequestParam.CommandID = commandID;
                    RequestParam.RotateSpeed = 10;
                    MyHomingSpeed = RequestParam.RotateSpeed;
                    return requestAction();

                case Type.RearAttackR:
                    MyIsLimbConstraint = true;
                    IsAutoActionEnd = true;
                    MyType = Type.RearAttackR;
                    RequestParam.TagHash = Em3000ActionTag.RearAttackScissorsR;
                    RequestParam.CommandID = commandID;
                    RequestParam.RotateSpeed = 10;
                    MyHomingSpeed = RequestParam.RotateSpeed;
                    return requestAction();

                case Type.ZeroAttack:
                    MyIsLimbConstraint = true;
                    IsAutoActionEnd = true;
                    MyType = Type.ZeroAttack;
                    RequestParam.TagHash = Em3000ActionTag.ZeroAttackScissors;
                    RequestParam.CommandID = commandID;
                    RequestParam.RotateSpeed = 10;
                    MyHomingSpeed = RequestParam.RotateSpeed;
                    return requestAction();

                case Type.DashBlowAttack:
                    MyIsLimbConstraint = true;
                    IsAutoActionEnd = false;
                    MyType = Type.DashBlowAttack;
                    RequestParam.TagHash = Em3000ActionTag.DashBlowScissors;
                    RequestParam.CommandID = commandID;
                    RequestParam.RotateSpeed = 30;
                    MyHomingSpeed = RequestParam.RotateSpeed;
                    return requestAction();

                case Type.ComboAttack:
                    MyIsLimbConstraint = true;
                    IsAutoActionEnd = true;
                    MyType = Type.ComboAttack;
                    RequestParam.TagHash = Em3000ActionTag.ComboScissors;
                    RequestParam.CommandID = commandID;
                    RequestParam.RotateSpeed = 30;
                    MyHomingSpeed = RequestParam.RotateSpeed;
                    return requestAction();

                case Type.BreakPlatform:
                    MyIsLimbConstraint = true;
                    IsAutoActionEnd = false;
                    MyType = Type.BreakPlatform;
                    RequestParam.TagHash = Em3000ActionTag.BreakPlatform;
                    RequestParam.CommandID = commandID;
                    RequestParam.RotateSpeed = 30;
                    MyHomingSpeed = RequestParam.RotateSpeed;
                    return requestAction();

                case Type.ZeroFrontBlow:
                    MyIsLimbConstraint = true;
                    IsAutoActionEnd = false;
                    MyType = Type.ZeroFrontBlow;
                    RequestParam.TagHash = Em3000ActionTag.ZeroFrontBlow;
                    RequestParam.CommandID = commandID;
                    RequestParam.RotateSpeed = 30;
                    MyHomingSpeed = RequestParam.RotateSpeed;
                    return requestAction();

                case Type.DamageCancelBlow:
                    MyIsLimbConstraint = true;
                    IsAutoActionEnd = false;
                    MyType = Type.DamageCancelBlow;
                    RequestParam.TagHash = Em3000ActionTag.DamageCancelBlow;
                    RequestParam.CommandID = commandID;
                    RequestParam.RotateSpeed = 30;
                    MyHomingSpeed = RequestParam.RotateSpeed;
                    return requestAction();

                case Type.PainStream:
                    MyIsLimbConstraint = true;
                    IsAutoActionEnd = true;
                    MyType = Type.PainStream;
                    RequestParam.TagHash = Em3000ActionTag.PainStream;
                    RequestParam.CommandID = commandID;
                    RequestParam.RotateSpeed = 180;
                    MyHomingSpeed = RequestParam.RotateSpeed;
                    return requestAction();

                case Type.CrazySwing:
                    MyIsLimbConstraint = true;
                    IsAutoActionEnd = true;
                    MyType = Type.CrazySwing;
                    RequestParam.TagHash = Em3000ActionTag.CrazySwing;
                    RequestParam.CommandID = commandID;
                    RequestParam.RotateSpeed = 360;
                    MyHomingSpeed = RequestParam.RotateSpeed;
                    return requestAction();

                case Type.ComboAttackBack:
                    MyIsLimbConstraint = true;
                    IsAutoActionEnd = true;
                    MyType = Type.ComboAttackBack;
                    RequestParam.TagHash = Em3000ActionTag.ComboScissorsBack;
                    RequestParam.CommandID = commandID;
                    RequestParam.RotateSpeed = 30;
                    MyHomingSpeed = RequestParam.RotateSpeed;
                    return requestAction();

                case Type.LegCut:
                    MyIsLimbConstraint = true;
                    IsAutoActionEnd = true;
                    MyType = Type.LegCut;
                    RequestParam.TagHash = Em3000ActionTag.Em8000LegCut;
                    RequestParam.CommandID = commandID;
                    RequestParam.RotateSpeed = 60;
                    MyHomingSpeed = RequestParam.RotateSpeed;
                    return requestAction();

                case Type.PropsBreakBlow:
                    MyIsLimbConstraint = true;
                    IsAutoActionEnd = false;
                    MyType = Type.PropsBreakBlow;
                    RequestParam.TagHash = Em3000ActionTag.Em8000PropsBreakBlow;
                    RequestParam.CommandID = commandID;
                    RequestParam.RotateSpeed = 30;
                    MyHomingSpeed = RequestParam.RotateSpeed;
                    return requestAction();

                case Type.PropsBreakSwing:
                    MyIsLimbConstraint = true;
                    IsAutoActionEnd = true;
                    MyType = Type.PropsBreakSwing;
                    RequestParam.TagHash = Em3000ActionTag.Em8000PropsBreakSwing;
                    RequestParam.CommandID = commandID;
                    RequestParam.RotateSpeed = 30;
                    MyHomingSpeed = RequestParam.RotateSpeed;
                    return requestAction();

                case Type.ShortPainStream:
                    MyIsLimbConstraint = true;
                    IsAutoActionEnd = true;
                    MyType = Type.ShortPainStream;
                    RequestParam.TagHash = Em3000ActionTag.ShortPainStream;
                    RequestParam.CommandID = commandID;
                    RequestParam.RotateSpeed = 90;
                    MyHomingSpeed = RequestParam.RotateSpeed;
                    return requestAction();

                case Type.ZeroFrontBack:
                    MyIsLimbConstraint = true;
                    IsAutoActionEnd = true;
                    MyType = Type.ZeroFrontBack;
                    RequestParam.TagHash = Em3000ActionTag.Em8000ZeroFrontBack;
                    RequestParam.CommandID = commandID;
                    RequestParam.RotateSpeed = 30;
                    MyHomingSpeed = RequestParam.RotateSpeed;
                    return requestAction();

                case Type.ShortBlow:
                    MyIsLimbConstraint = true;
                    IsAutoActionEnd = false;
                    MyType = Type.ShortBlow;
                    RequestParam.TagHash = Em3000ActionTag.ShortBlow;
                    RequestParam.CommandID = commandID;
                    RequestParam.RotateSpeed = 30;
                    MyHomingSpeed = RequestParam.RotateSpeed;
                    return requestAction();

                // An unknown type resets MyType to None and logs an error, then returns false
                // without touching RequestParam; MyIsLimbConstraint keeps its previous value.
                default:
                    MyType = Type.None;
                    via.debug.errorLine( "[Em3000Action_Chapter3Battle2Final][Attack][request]wrong case in switch( actionCode.Type) !!" );
                    break;
            }

            return false;
        }

        /// <summary>
        /// Runs the base setup, then caches the owner and the player's status for later use in
        /// start and end.
        /// </summary>
        public override void setup(via.GameObject owner, CommandActionController actionController)
        {
            base.setup(owner, actionController);
            MyGameObject = owner;

            // The player is looked up only here, so a player created after setup is not picked up
            // by this action.
            via.GameObject player = app.SingletonBehavior<ObjectManager>.Instance.getPlayer();
            if (player != null)
            {
                MyPlayerStatus = player.getComponent<PlayerStatus>();
            }
        }

        /// <summary>
        /// Prepares a fresh attack: it adds anger score, resets the motion FSM variables, raises
        /// the press priority, clears the shared status flags and local one-shot guards, enables
        /// the attack collider and picks the parameter unit for MyType.
        /// </summary>
        public override void start(ActionCode actionCode)
        {
            base.start(actionCode);

            // If the owner has no Motion component, start logs an error and returns early. The
            // flags, collider and parameter unit below are then left as the previous attack set
            // them.
            if (null == MyMotion)
            {
                MyMotion = MyGameObject.getComponent<via.motion.Motion>();
                if (null == MyMotion)
                {
                    via.debug.errorLine("[Em3000Action_Chapter3Battle2Final][Attack][start]MyMotion is Null !!");
                    return;
                }
            }

            // 怒りスコア
            if ( MyThink.AngerParam != null )
            {
                // Outside the Em8000Scissors battle mode the score comes from
                // AngerParam.MissAttack; in that mode it comes from getEm8000AngerScoreMiss. It is
                // added when the attack starts, whether or not the attack later hits.
                MyStatus.AngerRate += MyThink.BattleMode != Em3000Think.Mode.Em8000Scissors
                    ? MyThink.AngerParam.MissAttack
                    : MyAction.getEm8000AngerScoreMiss();
            }

            // end makes the same call, so each attack both begins and ends with reset motion FSM
            // variables.
            MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.ResetMotionFsmVariables, null);

            // The raised press priority lasts for the attack only; end removes it with
            // clrExtraPressPriority.
            MyHitController.setExtraPressPriority(app.Collision.ContactBaseUserData.PriorityLevel.Press6_High);

            // These shared flags are read by isPermitToNext and by end, so they must be cleared
            // here or values from the previous attack would open windows or set IsRestAble.
            MyAction.Em8000ActionStatus.IsComboAble = false;
            MyAction.Em8000ActionStatus.IsAttackHitToPlayer = false;
            MyAction.Em8000ActionStatus.IsHitLegCutAttack = false;
            MyAction.Em8000ActionStatus.IsGrappleAble     = false;

            MyIsAlreadyTryHitMessage = false;
            MyIsAlreadyTryMissMessage = false;
            MyIsAlreadyBreakPlatform = false;
            MyIsAlreadyCheckAchievementAvoidBySquat = false;

            MyIsAlreadyDamageToEngine = false;

            MyAction.Em8000ActionStatus.IsGraspAble = false;
            MyAction.Em8000ActionStatus.IsAttackHitToCorpsebag = false;

            // 攻撃コリジョンON
            MyAction.setAttackColliderEnable(true);

            // The unit is looked up by mapped type, and the Clone() result is stored rather than
            // the directive's own object. For example, RearAttackL and RearAttackR both take the
            // Zero_Back_Swing unit. A type with no entry, or a lookup that returns null, stores
            // null, which makes process_Run_DamageToEngine skip.
            if (DictTypeParamType.ContainsKey(MyType) )
            {
                var param = MyThink.Em8000BattleDirective.BattleScissors.AttackParameter.AttacAction.getActionParameterUnit(DictTypeParamType[MyType]);
                MyAction.Em8000ActionStatus.AttackParameterUnit = param != null ? (Em8000BattleDirective.ScissorsBattleParameter.ActionParameterUnitBase)param.Clone() : null;
            }
            else
            {
                MyAction.Em8000ActionStatus.AttackParameterUnit = null;
            }
        }

        /// <summary>
        /// Tells the motion system which tags belong to this action and how a sequence end is read
        /// for each. The first block adds single-state attack tags; the second adds the Start/End
        /// pairs from Tag. The entries put into DictTagSequenceEndType are what process_Run reads
        /// through getSequenceEndType.
        /// </summary>
        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3000ActionTag.AttackScissorsDash);
            param.Hashes.Add(Em3000ActionTag.DownAttackScissorsF);
            param.Hashes.Add(Em3000ActionTag.DownAttackScissorsB);
            param.Hashes.Add(Em3000ActionTag.RearAttackScissorsL);
            param.Hashes.Add(Em3000ActionTag.RearAttackScissorsR);
            param.Hashes.Add(Em3000ActionTag.ZeroAttackScissors);
            param.Hashes.Add(Em3000ActionTag.ComboScissors);
            param.Hashes.Add(Em3000ActionTag.PainStream);
            param.Hashes.Add(Em3000ActionTag.CrazySwing);
            param.Hashes.Add(Em3000ActionTag.ComboScissorsBack);
            param.Hashes.Add(Em3000ActionTag.Em8000LegCut);
            param.Hashes.Add(Em3000ActionTag.Em8000PropsBreakBlow);
            param.Hashes.Add(Em3000ActionTag.Em8000PropsBreakSwing);
            param.Hashes.Add(Em3000ActionTag.Em8000ZeroFrontBack);
            
            param.Hashes.Add(Action.Em8000Attack.Tag.TurnAttackScissorsStart);
            param.Hashes.Add(Action.Em8000Attack.Tag.TurnAttackScissorsEnd);
            param.Hashes.Add(Action.Em8000Attack.Tag.DashAttackScissorsStart);
            param.Hashes.Add(Action.Em8000Attack.Tag.DashAttackScissorsEnd);
            param.Hashes.Add(Action.Em8000Attack.Tag.DashBlowScissorsStart);
            param.Hashes.Add(Action.Em8000Attack.Tag.DashBlowScissorsEnd);
            param.Hashes.Add(Action.Em8000Attack.Tag.BreakPlatformStart);
            param.Hashes.Add(Action.Em8000Attack.Tag.BreakPlatformEnd);
            param.Hashes.Add(Action.Em8000Attack.Tag.ZeroFrontBlowStart);
            param.Hashes.Add(Action.Em8000Attack.Tag.ZeroFrontBlowEnd);
            param.Hashes.Add(Action.Em8000Attack.Tag.DamageCancelBlowStart);
            param.Hashes.Add(Action.Em8000Attack.Tag.DamageCancelBlowEnd);
            param.Hashes.Add(Action.Em8000Attack.Tag.PropsBreakBlowStart);
            param.Hashes.Add(Action.Em8000Attack.Tag.PropsBreakBlowEnd);
            param.Hashes.Add(Action.Em8000Attack.Tag.ShortPainStreamStart);
            param.Hashes.Add(Action.Em8000Attack.Tag.ShortPainStreamEnd);
            param.Hashes.Add(Action.Em8000Attack.Tag.ShortBlowStart);
            param.Hashes.Add(Action.Em8000Attack.Tag.ShortBlowEnd);

            // For these single-state tags, a sequence end finishes the whole action.
            DictTagSequenceEndType.Add(Em3000ActionTag.AttackScissorsDash, SequenceEndType.ActionEnd);
            DictTagSequenceEndType.Add(Em3000ActionTag.DownAttackScissorsF, SequenceEndType.ActionEnd);
            DictTagSequenceEndType.Add(Em3000ActionTag.DownAttackScissorsB, SequenceEndType.ActionEnd);
            DictTagSequenceEndType.Add(Em3000ActionTag.RearAttackScissorsL, SequenceEndType.ActionEnd);
            DictTagSequenceEndType.Add(Em3000ActionTag.RearAttackScissorsR, SequenceEndType.ActionEnd);
            DictTagSequenceEndType.Add(Em3000ActionTag.ZeroAttackScissors, SequenceEndType.ActionEnd);
            DictTagSequenceEndType.Add(Em3000ActionTag.ComboScissors, SequenceEndType.ActionEnd);
            DictTagSequenceEndType.Add(Em3000ActionTag.PainStream, SequenceEndType.ActionEnd);
            DictTagSequenceEndType.Add(Em3000ActionTag.CrazySwing, SequenceEndType.ActionEnd);
            DictTagSequenceEndType.Add(Em3000ActionTag.ComboScissorsBack, SequenceEndType.ActionEnd);
            DictTagSequenceEndType.Add(Em3000ActionTag.Em8000LegCut, SequenceEndType.ActionEnd);
            DictTagSequenceEndType.Add(Em3000ActionTag.Em8000PropsBreakSwing, SequenceEndType.ActionEnd);
            DictTagSequenceEndType.Add(Em3000ActionTag.Em8000ZeroFrontBack, SequenceEndType.ActionEnd);
            

            // A sequence end under a Start tag sets bEnd in the motion FSM so the motion can move
            // to its End state; a sequence end under the matching End tag finishes the action.
            DictTagSequenceEndType.Add(Action.Em8000Attack.Tag.TurnAttackScissorsStart, SequenceEndType.NextState);
            DictTagSequenceEndType.Add(Action.Em8000Attack.Tag.TurnAttackScissorsEnd, SequenceEndType.ActionEnd);
            DictTagSequenceEndType.Add(Action.Em8000Attack.Tag.DashAttackScissorsStart, SequenceEndType.NextState);
            DictTagSequenceEndType.Add(Action.Em8000Attack.Tag.DashAttackScissorsEnd, SequenceEndType.ActionEnd);
            DictTagSequenceEndType.Add(Action.Em8000Attack.Tag.DashBlowScissorsStart, SequenceEndType.NextState);
            DictTagSequenceEndType.Add(Action.Em8000Attack.Tag.DashBlowScissorsEnd, SequenceEndType.ActionEnd);
            DictTagSequenceEndType.Add(Action.Em8000Attack.Tag.BreakPlatformStart, SequenceEndType.NextState);
            DictTagSequenceEndType.Add(Action.Em8000Attack.Tag.BreakPlatformEnd, SequenceEndType.ActionEnd);
            DictTagSequenceEndType.Add(Action.Em8000Attack.Tag.ZeroFrontBlowStart, SequenceEndType.NextState);
            DictTagSequenceEndType.Add(Action.Em8000Attack.Tag.ZeroFrontBlowEnd, SequenceEndType.ActionEnd);
            DictTagSequenceEndType.Add(Action.Em8000Attack.Tag.DamageCancelBlowStart, SequenceEndType.NextState);
            DictTagSequenceEndType.Add(Action.Em8000Attack.Tag.DamageCancelBlowEnd, SequenceEndType.ActionEnd);
            DictTagSequenceEndType.Add(Action.Em8000Attack.Tag.PropsBreakBlowStart, SequenceEndType.NextState);
            DictTagSequenceEndType.Add(Action.Em8000Attack.Tag.PropsBreakBlowEnd, SequenceEndType.ActionEnd);
            DictTagSequenceEndType.Add(Action.Em8000Attack.Tag.ShortPainStreamStart, SequenceEndType.NextState);
            DictTagSequenceEndType.Add(Action.Em8000Attack.Tag.ShortPainStreamEnd, SequenceEndType.ActionEnd);
            DictTagSequenceEndType.Add(Action.Em8000Attack.Tag.ShortBlowStart, SequenceEndType.NextState);
            DictTagSequenceEndType.Add(Action.Em8000Attack.Tag.ShortBlowEnd, SequenceEndType.ActionEnd);
            
            // Binds this instance's handlers; process_Exit is empty, so all per-frame work happens
            // in process_Run and the cleanup happens in end.
            param.Enter = this.process_Enter;
            param.Run = this.process_Run;
            param.Exit = this.process_Exit;
        }

        /// <summary>
        /// Undoes the per-attack state set by start and the handlers, decides IsRestAble, and arms
        /// the timer that spaces out the next attack.
        /// </summary>
        public override void end()
        {
            base.end();

            // IsAutoActionEnd goes back to true; every accepted request sets it again for its own
            // type.
            IsAutoActionEnd = true;
            MyAction.IsAttackEnd = true;

            // IsKeepDelayFrame is cleared and the FBIK delay queue is emptied, undoing what
            // process_Enter turned on for the multi-state attacks.
            MyAction.Em8000ActionStatus.IsKeepDelayFrame = false;
            MyAction.Em8000FBIKController.forceResetFBIKDelayFrameQueue();

            // The left hand IK is switched on again whatever MyIsLimbConstraint was during the
            // attack.
            MyAction.Em8000HandIKController.setActivation( app.Em3000.IK.Em8000HandIKController.Type.Left, true, -1 );

            // process_Run may already have reset this motion speed group when the action ended;
            // doing it here also covers actions ended from outside.
            MyAction.resetMotionSpeed(app.Em3000.Em3000ActionController.MotionSpeedControlGroup.Attack);

            MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.ResetMotionFsmVariables, null);

            MyHitController.clrExtraPressPriority();

            MyAction.Em8000ActionStatus.IsComboAble = false;
            MyAction.Em8000ActionStatus.IsGrappleAble = false;
            MyAction.Em8000ActionStatus.IsHitLegCutAttack = false;
            MyAction.Em8000ActionStatus.IsGraspAble = false;
            MyAction.Em8000ActionStatus.IsAttackHitToCorpsebag = false;

            // The attack collider is left enabled after the attack, matching the state start sets.
            MyAction.setAttackColliderEnable(true);

            // IsRestAble is set only when all three hold: the attack hit the player, the rest
            // timer has run out, and the target passes MathEx.isFrontDeg with 180 against the
            // owner's transform. This must be read before IsAttackHitToPlayer is cleared below.
            if (
                MyAction.Em8000ActionStatus.IsAttackHitToPlayer                     == true &&
                MyAction.Em8000ActionStatus.RestTimer.isOver                        == true &&
                MathEx.isFrontDeg(MyThink.GameObject.Transform, MyThink.Target.Transform.Position, 180) == true
            )
            {
                MyAction.Em8000ActionStatus.IsRestAble = true;
            }

            MyAction.Em8000ActionStatus.IsAttackHitToPlayer = false;

            // The cloned parameter unit is dropped so that nothing after this attack reads its
            // values.
            MyAction.Em8000ActionStatus.AttackParameterUnit = null;

            // BreakPlatform resets its own platform timer instead of the attack interval.
            // PropsBreakBlow, PropsBreakSwing and None set neither timer.
            switch (MyType)
            {
                case Type.BreakPlatform:
                    {
                        MyAction.Em8000ActionStatus.BreakAblePlatformTimer.reset();
                    }
                    break;

                case Type.Dash:
                case Type.TurnAttack:
                case Type.DownAttackF:
                case Type.DownAttackB:
                case Type.RearAttackL:
                case Type.RearAttackR:
                case Type.ZeroAttack:
                case Type.DashBlowAttack:
                case Type.ComboAttack:
                case Type.ZeroFrontBlow:
                case Type.DamageCancelBlow:
                case Type.PainStream:
                case Type.CrazySwing:
                case Type.ComboAttackBack:
                case Type.LegCut:
                case Type.ZeroFrontBack:
                case Type.ShortPainStream:
                case Type.ShortBlow:
                    {
                        // The interval is worked out from the player status (which may be null),
                        // this enemy's status and the anger parameter, and is then counted up in
                        // AttackAbleTimer.
                        var intervalTimer = 
                            MyThink.Em8000BattleDirective.BattleScissors.AttackParameter.getIntervalAttackTimer( MyPlayerStatus, MyStatus, MyThink.Em8000BattleDirective.BattleScissors.AngerParameter );
                        
                        MyAction.Em8000ActionStatus.AttackAbleTimer.set( intervalTimer, false, app.TinyTimer.Mode.Up );
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Runs when a registered tag's motion state is entered. It syncs the scissors motion to
        /// frame 0 for every real attack type, or sets the scissors idle motion for an unknown one,
        /// then sets up the FBIK attack data and the left hand IK.
        /// </summary>
        private void process_Enter(MotionDelegate.HandlerArg arg)
        {
            switch (MyType)
            {
                // These are the same eight types that request gives IsAutoActionEnd = false. Only
                // they also set IsKeepDelayFrame, which end clears.
                case Action.Em8000Attack.Type.Dash:
                case Action.Em8000Attack.Type.TurnAttack:
                case Action.Em8000Attack.Type.DashBlowAttack:
                case Action.Em8000Attack.Type.BreakPlatform:
                case Action.Em8000Attack.Type.ZeroFrontBlow:
                case Action.Em8000Attack.Type.DamageCancelBlow:
                case Action.Em8000Attack.Type.PropsBreakBlow:
                case Action.Em8000Attack.Type.ShortBlow:
                    MyAction.Em8000ActionStatus.IsKeepDelayFrame = true;
                    MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.SyncScissorsMotion, 0f);
                    break;

                case Action.Em8000Attack.Type.DownAttackF:
                case Action.Em8000Attack.Type.DownAttackB:
                case Action.Em8000Attack.Type.RearAttackL:
                case Action.Em8000Attack.Type.RearAttackR:
                case Action.Em8000Attack.Type.ZeroAttack:
                case Action.Em8000Attack.Type.ComboAttack:
                case Action.Em8000Attack.Type.PainStream:
                case Action.Em8000Attack.Type.CrazySwing:
                case Action.Em8000Attack.Type.ComboAttackBack:
                case Action.Em8000Attack.Type.LegCut:
                case Action.Em8000Attack.Type.ZeroFrontBack:
                case Action.Em8000Attack.Type.PropsBreakSwing:
                case Action.Em8000Attack.Type.ShortPainStream:
                    MyAction.Em8000Routine.call( Em8000RoutineClass.Routine.SyncScissorsMotion, 0f );
                    break;

                default:
                    MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.SetScissorsIdleMotion, null);
                    break;
            }

            MyAction.Em8000FBIKController.setupFullbodyIKAttackData();

            // Every accepted request sets MyIsLimbConstraint to true, so the else branch is taken
            // only if it is still false from before any accepted request.
            if (MyIsLimbConstraint)
            {
                MyAction.Em8000HandIKController.setActivation(app.Em3000.IK.Em8000HandIKController.Type.Left, true, -1);
            }
            else
            {
                MyAction.Em8000HandIKController.setActivation(app.Em3000.IK.Em8000HandIKController.Type.Left, false, -1);
            }
        }

        /// <summary>
        /// Per-frame driver. It first turns a sequence end into either the end of the action or a
        /// bEnd request to the FSM. It then updates the windows from the track, handles state
        /// changes, platform breaking, engine damage and collider updates, and finally homes toward
        /// the target while the attack is still running outside a combo window.
        /// </summary>
        private void process_Run(MotionDelegate.HandlerArg arg)
        {
            if (MyStatus != null)
            {
                // The meaning of the sequence end comes from the DictTagSequenceEndType entries
                // added in registerProcess for the current tag.
                if (MyStatus.isSeqEnd == true)
                {
                    switch (getSequenceEndType(arg.TagHash))
                    {
                        case SequenceEndType.ActionEnd:
                            isActionEnd = true;
                            break;

                        case SequenceEndType.NextState:
                            MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bEnd, true, 0u, false);
                            break;
                    }
                }
            }

            // A failed layer check ends the action at once and skips all updates below for this
            // frame.
            if ( false == checkLayerCount(MyMotion.Layer) )
            {
                via.debug.errorLine("[Em3000Action_Chapter3Battle2Final_Attack][registerProcess]wrong parameter of Motion.Layer");
                isActionEnd = true;
                return;
            }

            // This reset sees only ends decided above; ends set later in this frame are handled by
            // the same reset in end.
            if (isActionEnd == true)
            {
                MyAction.resetMotionSpeed(app.Em3000.Em3000ActionController.MotionSpeedControlGroup.Attack);
            }

            // The window flags are refreshed before the state and end checks, so isPermitToNext
            // and the homing check below see this frame's track values.
            process_Run_Message();
            process_Run_UpdateComboAble();
            process_Run_UpdateGrappleAble();
            process_Run_UpdateGraspAble();

            process_Run_CheckState(arg);

            // The platform is broken only while the BreakPlatform End tag is playing, and
            // process_Run_CheckBreakPlatform allows it at most once per attack.
            if (Tag.BreakPlatformEnd == arg.TagHash)
            {
                // 破壊できる足場を破壊する
                process_Run_CheckBreakPlatform();
            }

            process_Run_UpdateLegCut();
            // This can set isActionEnd for IsFinishMove, or replace it with the motion-end result
            // under an End tag.
            process_Run_CheckActionEnd(arg);

            process_Run_DamageToEngine();

            process_Run_UpdateScissorsFreezeSetting();

            // Collider reset, collider enable and hit stop all take the same track object that the
            // other updates use.
            checkResetAttackColliderEnable(arg, MyEm8000Track);
            updateAttackColliderEnable(arg, MyEm8000Track);
            updateAttackHitStop(arg, MyEm8000Track);

            // 途中で不可視状態に変更することがあるため
            // アニメーションが終了扱いにくい条件をつける
            if (Tag.ShortPainStreamStart == arg.TagHash)
            {
                // Under the ShortPainStreamStart tag, the action ends once that layer reaches
                // frame 420, without waiting for the sequence or motion end.
                if (MyMotion.Layer[arg.LayerIndex].Frame >= 420.0f)
                {
                    isActionEnd = true;
                }
            }

            if (AchievementTargetTypeList.Contains(MyType) == true)
            {
                process_Run_CheckAchievement();
            }
            
            // Homing uses the speed saved in request and runs only while the action is not ending,
            // no combo window is open, and the status allows homing.
            if (isActionEnd == false && MyAction.Em8000ActionStatus.IsComboAble == false )
            {
                if (MyStatus.IsHomingable)
                {
                    updateHoming(MyHomingSpeed);
                }
            }
        }

        /// <summary>
        /// Every frame it asks the routine to set messages from the track, then rolls at most once
        /// per attack for a hit message and at most once for a miss message. The two rolls are
        /// independent, so a miss message can appear early and a hit message later, after
        /// IsAttackHitToPlayer becomes true.
        /// </summary>
        private void process_Run_Message()
        {
            MyAction.Em8000Routine.call( Em8000RoutineClass.Routine.SetMessageFromTrack, null );

            MySequenceController.doSomethingFromHighestWeightTrackObj<app.SequenceTrackObject.Em8000Track>(0, MyEm8000Track, (app.SequenceTrackObject.Em8000Track obj) =>
            {
                if (false == obj.IsSet)
                {
                    return;
                }

                if (MyAction.Em8000ActionStatus.IsAttackHitToPlayer)
                {
                    if (MyIsAlreadyTryHitMessage)
                    {
                        return;
                    }

                    // The guard is set only when the ratio is positive, so a ratio of 0 causes no
                    // roll, and a later frame with a positive ratio still gets its one try. For
                    // example, with a ratio of 0.3 and a roll of 0.5, no message is sent and no
                    // retry happens.
                    if (0f < obj.AttackHitMessageRatio)
                    {
                        MyIsAlreadyTryHitMessage = true;
                        var time = Util.getRandF( 0f, 1f );
                        if (time > obj.AttackHitMessageRatio)
                        {
                            return;
                        }

                        // Hit and miss pass different tag numbers, 6u here and 7u for the miss
                        // branch, to the same random-message routine.
                        MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.SetRandomMessageFromTag, 6u);
                    }
                }
                else
                {
                    if (MyIsAlreadyTryMissMessage)
                    {
                        return;
                    }

                    if (0f < obj.AttackMissMessageRatio)
                    {
                        MyIsAlreadyTryMissMessage = true;
                        var time = Util.getRandF( 0f, 1f );
                        if (time > obj.AttackMissMessageRatio)
                        {
                            return;
                        }

                        MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.SetRandomMessageFromTag, 7u);
                    }
                }
            });
        }

        /// <summary>
        /// Ends the action when IsFinishMove is set. Under any End tag of the multi-state attacks,
        /// it makes the action's end follow whether that layer's motion has ended.
        /// </summary>
        private void process_Run_CheckActionEnd( MotionDelegate.HandlerArg arg )
        {
            if (MyAction.IsFinishMove == true)
            {
                isActionEnd = true;
            }

            // モーション終了でアクションを終わらさなければならないセクションはここで調べる
            if (arg.TagHash == Tag.TurnAttackScissorsEnd
            ||  arg.TagHash == Tag.DashAttackScissorsEnd
            ||  arg.TagHash == Tag.DashBlowScissorsEnd
            ||  arg.TagHash == Tag.BreakPlatformEnd
            ||  arg.TagHash == Tag.ZeroFrontBlowEnd
            ||  arg.TagHash == Tag.DamageCancelBlowEnd
            ||  arg.TagHash == Tag.PropsBreakBlowEnd
            ||  arg.TagHash == Tag.ShortBlowEnd
            )
            {
                // Under an End tag, isActionEnd takes whatever isMotionEnd returns for that layer,
                // replacing any value set earlier this frame.
                isActionEnd = this.MyMotionManager.isMotionEnd(arg.LayerIndex);
            }
        }

        /// <summary>
        /// Picks the rule for leaving a Start state: the dash blow and the platform break go by
        /// distance to a target, and the four blow types leave as soon as the track allows.
        /// </summary>
        private void process_Run_CheckState(MotionDelegate.HandlerArg arg)
        {
            if (arg.TagHash == Tag.DashBlowScissorsStart)
            {
                // The dash blow measures distance to the thinking component's target, while the
                // platform break passes the action's own Target.
                process_Run_CheckState_EndWithDistance(MyThink.Target);
            }
            else if (arg.TagHash == Tag.BreakPlatformStart)
            {
                process_Run_CheckState_EndWithDistance(Target);
            }
            else if (arg.TagHash == Tag.ZeroFrontBlowStart
                 ||  arg.TagHash == Tag.DamageCancelBlowStart
                 ||  arg.TagHash == Tag.PropsBreakBlowStart
                 ||  arg.TagHash == Tag.ShortBlowStart
            )
            {
                process_Run_CheckState_EndZeroFrontBlow();
            }
        }

        /// <summary>
        /// Sets bEnd to move past a Start state unless the track marks the FSM as not
        /// transitionable. With no think target, bEnd is set at once. Otherwise, for example with
        /// DistanceShort at 3, a target 2.5 away on the XZ plane sets bEnd now, while a target 5
        /// away waits until layer 0's motion ends.
        /// </summary>
        private void process_Run_CheckState_EndWithDistance(via.GameObject target)
        {
            bool isNotTransisionAble = false;
            // Starts false, so if the callback does not run or the track is not set, the
            // transition is allowed.
            MySequenceController.doSomethingFromHighestWeightTrackObj<app.SequenceTrackObject.Em8000Track>(0, MyEm8000Track, (app.SequenceTrackObject.Em8000Track obj) =>
            {
                if (false == obj.IsSet)
                {
                    return;
                }

                isNotTransisionAble = obj.IsNotTransitionAbleMotionFSM;
            });

            if (isNotTransisionAble)
            {
                return;
            }

            if (MyThink.Target != null)
            {
                if (MathEx.distanceXZ(MyThink.GameObject, target) <= MyThink.Em8000BattleDirective.BattleScissors.BaseParameter.DistanceShort)
                {
                    MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bEnd, true, 0u, false);
                }
                else
                {
                    if (MyMotionManager.isMotionEnd(0) == true)
                    {
                        MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bEnd, true, 0u, false);
                    }
                }
            }
            else
            {
                MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bEnd, true, 0u, false);
            }
        }

        /// <summary>
        /// Same transition guard as process_Run_CheckState_EndWithDistance, but with no distance
        /// test: if the track allows it, bEnd is set in the same frame.
        /// </summary>
        private void process_Run_CheckState_EndZeroFrontBlow()
        {
            bool isNotTransisionAble = false;
            MySequenceController.doSomethingFromHighestWeightTrackObj<app.SequenceTrackObject.Em8000Track>(0, MyEm8000Track, (app.SequenceTrackObject.Em8000Track obj) =>
            {
                if (false == obj.IsSet)
                {
                    return;
                }

                isNotTransisionAble = obj.IsNotTransitionAbleMotionFSM;
            });

            if (isNotTransisionAble)
            {
                return;
            }

            MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bEnd, true, 0u, false);
        }

        /// <summary>
        /// Starts the break of the stored platform target once per attack. It requires, in order, a
        /// set track asking for a platform break, a target object, a breakable-platform controller
        /// on it, and that controller reporting it can break.
        /// </summary>
        private void process_Run_CheckBreakPlatform()
        {
            if (MyIsAlreadyBreakPlatform == true)
            {
                return;
            }

            MySequenceController.doSomethingFromHighestWeightTrackObj<app.SequenceTrackObject.Em8000Track>(0, MyEm8000Track, (app.SequenceTrackObject.Em8000Track obj) =>
            {
                if (false == obj.IsSet)
                {
                    return;
                }

                if (false == obj.IsBreakPlatform)
                {
                    return;
                }

                if( MyAction.Em8000ActionStatus.BreakPlatformTarget == null )
                {
                    return;
                }

                var breaker = MyAction.Em8000ActionStatus.BreakPlatformTarget.getComponent<app.BreakablePlatformControllerBase>();
                if (breaker == null)
                {
                    return;
                }

                if (breaker.IsBreakable == false)
                {
                    return;
                }

                breaker.startBreak(0.1f);
                // The guard is set only after startBreak is called, so a frame where any check
                // fails leaves the break to be tried again on a later frame.
                MyIsAlreadyBreakPlatform = true;
            });
        }

        /// <summary>
        /// Adds engine damage to the scissors weapon once per attack when the track asks for it.
        /// The amount comes from the attack type of the parameter unit cloned in start, so an
        /// attack with no unit never deals it.
        /// </summary>
        private void process_Run_DamageToEngine()
        {
            if (MyIsAlreadyDamageToEngine)
            {
                return;
            }

            MyAction.mySequenceController.doSomethingFromHighestWeightTrackObj<app.SequenceTrackObject.Em8000Track>(0, MyEm8000Track, (app.SequenceTrackObject.Em8000Track obj) =>
            {
                if (false == obj.IsSet)
                {
                    return;
                }

                if( false == obj.IsDamageToEngine )
                {
                    return;
                }

                if( MyAction.WpScissors == null )
                {
                    return;
                }

                if( MyThink.Em8000BattleDirective == null )
                {
                    return;
                }

                if( MyAction.Em8000ActionStatus == null )
                {
                    return;
                }

                if( MyAction.Em8000ActionStatus.AttackParameterUnit == null )
                {
                    return;
                }

                float damage = MyThink.Em8000BattleDirective.BattleScissors.AttackParameter.getDamageToEngine( MyAction.Em8000ActionStatus.AttackParameterUnit.Type );

                MyAction.WpScissors.addEngineDamage( damage, false );

                // Set inside the callback after the damage is added, so frames where a guard fails
                // leave the damage pending.
                MyIsAlreadyDamageToEngine = true;
            });

        }

        /// <summary>
        /// Runs the squat-avoid achievement check once per attack, on the first frame the set track
        /// asks for it; it is called only for types in AchievementTargetTypeList.
        /// </summary>
        private void process_Run_CheckAchievement()
        {
            if (MyIsAlreadyCheckAchievementAvoidBySquat)
            {
                return;
            }

            MySequenceController.doSomethingFromHighestWeightTrackObj<app.SequenceTrackObject.Em8000Track>(0, MyEm8000Track, (app.SequenceTrackObject.Em8000Track obj) =>
            {
                if (false == obj.IsSet)
                {
                    return;
                }

                if (false == obj.IsCheckAchievementAvoidBySquat)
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
        /// Copies the track's combo window into the shared status each frame for types in
        /// ComboAbleTypeList; an unset track closes the window. isPermitToNext and the homing check
        /// in process_Run read the result.
        /// </summary>
        private void process_Run_UpdateComboAble()
        {
            // 事前に下記で除外しているが連続攻撃に移行できないモーションタイプは処理しない
            if (ComboAbleTypeList.Contains( MyType ) == false )
            {
                return;
            }

            MySequenceController.doSomethingFromHighestWeightTrackObj<app.SequenceTrackObject.Em8000Track>(0, MyEm8000Track, (app.SequenceTrackObject.Em8000Track obj) =>
            {
                if (false == obj.IsSet)
                {
                    MyAction.Em8000ActionStatus.IsComboAble = false;
                    return;
                }

                MyAction.Em8000ActionStatus.IsComboAble = obj.IsComboAble;
            });
        }

        /// <summary>
        /// Runs for every attack type: the track's grapple window is copied each frame, and an
        /// unset track closes it.
        /// </summary>
        private void process_Run_UpdateGrappleAble()
        {
            MySequenceController.doSomethingFromHighestWeightTrackObj<app.SequenceTrackObject.Em8000Track>(0, MyEm8000Track, (app.SequenceTrackObject.Em8000Track obj) =>
            {
                if (false == obj.IsSet)
                {
                    MyAction.Em8000ActionStatus.IsGrappleAble = false;
                    return;
                }

                MyAction.Em8000ActionStatus.IsGrappleAble = obj.IsGrappleAble;
            });
        }

        /// <summary>
        /// Unlike the combo and grapple windows, an unset track leaves IsGraspAble as it was; only
        /// start and end force it back to false.
        /// </summary>
        private void process_Run_UpdateGraspAble()
        {
            MyAction.mySequenceController.doSomethingFromHighestWeightTrackObj<app.SequenceTrackObject.Em8000Track>(0, MyEm8000Track, (app.SequenceTrackObject.Em8000Track obj) =>
            {
                if (false == obj.IsSet)
                {
                    return;
                }

                MyAction.Em8000ActionStatus.IsGraspAble = obj.IsGraspAble;
            });
        }

        /// <summary>
        /// While the highest-weight track is set, it copies the freeze flag held in MyEm8000Track
        /// onto the scissors weapon; it does nothing when the weapon is missing.
        /// </summary>
        private void process_Run_UpdateScissorsFreezeSetting()
        {
            if( MyAction.WpScissors == null )
            {
                return;
            }

            MyAction.mySequenceController.doSomethingFromHighestWeightTrackObj<app.SequenceTrackObject.Em8000Track>(0, MyEm8000Track, (app.SequenceTrackObject.Em8000Track obj) =>
            {
                if (false == obj.IsSet)
                {
                    return;
                }

                MyAction.WpScissors.IsFreezeSensedCorpsebag = MyEm8000Track.IsFreezeScissorsSencedCorpsebag;
            });
        }

        /// <summary>
        /// Marks a leg-cut hit for LegCut attacks once leg cutting is allowed and the attack has
        /// hit the player. The flag is only ever set to true here; start and end clear it.
        /// </summary>
        private void process_Run_UpdateLegCut()
        {
            if (MyType != Type.LegCut)
            {
                return;
            }

            if (MyAction.Em8000ActionStatus.IsLegCutAble == false)
            {
                return;
            }

            if( MyAction.Em8000ActionStatus.IsAttackHitToPlayer==false )
            {
                return;
            }

            MyAction.Em8000ActionStatus.IsHitLegCutAttack = true;
        }

        /// <summary>
        /// Left empty, so leaving a motion state undoes nothing here; all cleanup happens in end.
        /// </summary>
        private void process_Exit(MotionDelegate.HandlerArg arg)
        {
        }

    }
}
