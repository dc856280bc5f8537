/*
 * Holds FSM actions that read game state: state checks that sample a character's status, a staff
 * roll player, and a position test between two objects. For state checks, start parses the
 * BoolState and IntState strings into enums through the checkType chain, then check runs at start
 * and on every update. The base check handles its own values first, and a subclass switch runs
 * only when the base returns false. Each check sets Flag, which decides when the action ends.
 * PositionCheck runs its enabled distance, direction, ray and camera tests and acts once all of
 * them have passed for long enough.
 */
using via;
using via.behaviortree;
using via.motion;
using via.fsm;
using via.attribute;
using via.render;
using System;

namespace app.fsm
{
    /// <summary>
    /// 状態チェックのベースクラス
    /// </summary>
	public abstract class StateCheck : via.fsm.Action
    {
        /// <summary>
        /// True once setup has fetched status for the current target. It is cleared when the target
        /// disappears, so the next target is set up again.
        /// </summary>
        private bool IsSetuped;
        /// <summary>
        /// Common status of the target, filled in by setup. When it is null, every base getter
        /// returns false and tryGetLife reports failure.
        /// </summary>
        private ICharacterStatus CharStatus;

        /// <summary>
        /// Ends the action after the first check that finds a target, whatever Flag holds;
        /// NoActionEnd overrides it.
        /// </summary>
        [DescriptionAttribute("一回だけ判定するか？")]
        public bool NoWaitActionEnd;
        /// <summary>
        /// Keeps the action running regardless of Flag or NoWaitActionEnd.
        /// </summary>
        [DescriptionAttribute("アクション終わらせない？")]
        public bool NoActionEnd;

        public enum BoolType
        {
            None,
            Grapple,
            Damage,
            Dead,
            Crouch,
        }
        /// <summary>
        /// Text name of the boolean state to test, parsed at start. A name that BoolType does not
        /// know is left for the subclass enums.
        /// </summary>
        [TextEnumSelector("BoolTypeList")]
        [DescriptionAttribute("Bool状態の種類")]
        public string BoolState = "None";
        /// <summary>
        /// Parsed from BoolState. It stays None when the name belongs to a subclass enum, because a
        /// failed Enum.TryParse writes the default value.
        /// </summary>
        private BoolType Bool;


        public enum IntType
        {
            None,
            Life,
        }
        [DescriptionAttribute("Int状態の種類")]
        [TextEnumSelector("IntTypeList")]
        public string IntState = "None";
        /// <summary>
        /// Stays None when BoolState parsed successfully, because checkType returns on the first
        /// successful parse.
        /// </summary>
        private IntType Int;


        /// <summary>
        /// Global user variable that receives the result. When it is Guid.Empty, the checks only
        /// set Flag and write nowhere.
        /// </summary>
        [DescriptionAttribute("状態をセットするフラグ")]
        [GlobalUserDataId]
        public Guid SetFlag;


        protected GameObject TargetObj;
        /// <summary>
        /// Called on every frame; a null result means there is no target for that frame.
        /// </summary>
        protected abstract GameObject getTargetObj();

        protected virtual bool isCrouch()
        {
            return CharStatus != null && CharStatus.isCrouch;
        }

        /// <summary>
        /// Writes the health value, cast to int, into life and reports whether a status was
        /// available; when it returns false, life is untouched.
        /// </summary>
        protected virtual bool tryGetLife(ref int life)
        {
            if (CharStatus != null)
            {
                life = (int)CharStatus.health;
                return true;
            }
            return false;
        }


        /// <summary>
        /// Latest check result. When neither NoActionEnd nor NoWaitActionEnd is set, a true value
        /// ends the action.
        /// </summary>
        protected bool Flag;


        public override void start(via.fsm.ActionArg arg)
        {
            // Parsing must happen before the first check, since check switches on the parsed
            // enums.
            checkType(arg);
            processCore(arg);
        }


        public override void update(via.fsm.ActionArg arg)
        {
            if (arg.DoneAction)
            {
                return;
            }
            processCore(arg);
        }


        protected virtual void setup(via.fsm.ActionArg arg)
        {
            // Reads the status of TargetObj, so processCore must assign TargetObj before calling
            // this.
            this.CharStatus = Util.getCharacterStatus<ICharacterStatus>(this.TargetObj);
        }


        private void processCore(via.fsm.ActionArg arg)
        {
            TargetObj = getTargetObj();
            if (TargetObj == null)
            {
                // Losing a target that was set up runs check once more, using the status objects
                // from the last setup, and forces setup again for the next target. No end is
                // requested on this path.
                if (IsSetuped)
                {
                    IsSetuped = false;
                    check(arg);
                }
                return;
            }
            // Status is fetched only on the first frame that has a target, then reused while the
            // target stays.
            if (!IsSetuped)
            {
                setup(arg);
                IsSetuped = true;
            }
            check(arg);


            // Ending is considered only on frames where a target was found.
            if (isActionEnd())
            {
                arg.notifyActionEnd();
            }

        }


        private bool isActionEnd()
        {
            // Priority order is NoActionEnd, then NoWaitActionEnd, then Flag. Example:
            // NoWaitActionEnd with Flag false still ends after the first check.
            if (NoActionEnd)
            {
                return false;
            }

            if (NoWaitActionEnd)
            {
                return true;
            }

            if (Flag)
            {
                return true;
            }

            return false;
        }


        protected virtual bool isGrapple()
        {
            return CharStatus != null && CharStatus.IsGrapple;
        }


        protected virtual bool isDamage()
        {
            return CharStatus != null && CharStatus.IsDamage;
        }


        protected virtual bool isDead()
        {
            return CharStatus != null && CharStatus.IsDead;
        }


        /// <summary>
        /// Tries BoolState first and returns on success, so IntState is parsed only when BoolState
        /// is None or not a BoolType name. Returns false when neither string names a base value,
        /// which lets an override try its own enums. Example: BoolState "Move" fails here and
        /// leaves Bool at None, and PlayerStateCheck then parses it as PlayerBoolType.Move.
        /// </summary>
        protected virtual bool checkType(via.fsm.ActionArg arg)
        {
            if(BoolState != "None")
            {
                if (Enum.TryParse<BoolType>(BoolState, out Bool))
                {
                    return true;
                }
            }


            if (IntState != "None")
            {
                if (Enum.TryParse<IntType>(IntState, out Int))
                {
                    return true;
                }
            }

            return false;

        }


        protected virtual bool check(via.fsm.ActionArg arg)
        {

            // Each handled case writes Flag, copies it to SetFlag if one is given, and returns
            // true so the subclass switch is skipped. None falls through to the Int switch.
            switch (Bool)
            {
                case BoolType.Grapple:
                    Flag = isGrapple();
                    if (SetFlag != Guid.Empty)
                    {
                        GameManager.setFsmGlobalBoolValueId(SetFlag, Flag, GameManager.getUserVariablesHub(arg));
                    }
                    return true;

                case BoolType.Damage:
                    Flag = isDamage();
                    if (SetFlag != Guid.Empty)
                    {
                        GameManager.setFsmGlobalBoolValueId(SetFlag, Flag, GameManager.getUserVariablesHub(arg));
                    }
                    return true;

                case BoolType.Dead:
                    Flag = isDead();
                    if (SetFlag != Guid.Empty)
                    {
                        GameManager.setFsmGlobalBoolValueId(SetFlag, Flag, GameManager.getUserVariablesHub(arg));
                    }
                    return true;

                case BoolType.Crouch:
                    Flag = isCrouch();
                    if (SetFlag != Guid.Empty)
                    {
                        GameManager.setFsmGlobalBoolValueId(SetFlag, Flag, GameManager.getUserVariablesHub(arg));
                    }
                    return true;
            }


            switch (Int)
            {
                // Flag becomes true as soon as a life value is read, so without end options the
                // action ends on the first frame the status exists. A failed read leaves Flag as
                // it was but still returns true.
                case IntType.Life:
                    {
                        int l = 0;
                        if (tryGetLife(ref l))
                        {
                            Flag = true;
                            if (SetFlag != Guid.Empty)
                            {
                                GameManager.setFsmGlobalIntValueId(SetFlag, l, GameManager.getUserVariablesHub(arg));
                            }
                        }
                    }
                    
                    return true;

            }

            // False means neither base enum matched, so an override may handle the state.
            return false;
        }
    }

    [DisplayName("appFsm.EnemyStateCheck")]
    [DescriptionAttribute("敵の状態をチェックする")]
    public class EnemyStateCheck : StateCheck
    {
        /// <summary>
        /// Parsed only when neither BoolState nor IntState names a base value. For example,
        /// BoolState "Discovery" together with IntState "Life" runs the Life check, and Discovery
        /// is never read.
        /// </summary>
        public enum EnemyBoolType
        {
            None,
            Discovery,
        }
        /// <summary>
        /// Has no value besides None, and check never switches on EnemyInt.
        /// </summary>
        public enum EnemyIntType
        {
            None,
        }


        /// <summary>
        /// Enemy status of the same target, fetched in setup after the base status.
        /// </summary>
        private IEnemyStatus EnemyStatus;


        /// <summary>
        /// Selects the enemy to test; getTargetObj returns its object only when update reports
        /// success.
        /// </summary>
        [DataMember]
        private ObjectSet TargetSet = new ObjectSet();


        private EnemyBoolType EnemyBool;
        private EnemyIntType EnemyInt;


        protected override void setup(via.fsm.ActionArg arg)
        {
            base.setup(arg);
            this.EnemyStatus = Util.getCharacterStatus<IEnemyStatus>(this.TargetObj);
        }
        

        protected override GameObject getTargetObj()
        {
            // processCore calls this on every frame, so the selection is evaluated again each
            // time.
            if (this.TargetSet.update())
            {
                return this.TargetSet.obj;
            }

            return null;
        }


        protected override bool checkType(via.fsm.ActionArg arg)
        {
            if (base.checkType(arg))
            {
                return true;
            }


            // Same order as the base: BoolState is tried first, and IntState only when BoolState
            // does not parse.
            if (BoolState != "None")
            {
                if (Enum.TryParse<EnemyBoolType>(BoolState, out EnemyBool))
                {
                    return true;
                }
            }


            if (IntState != "None")
            {
                if (Enum.TryParse<EnemyIntType>(IntState, out EnemyInt))
                {
                    return true;
                }
            }

            return false;
        }


        protected override bool check(via.fsm.ActionArg arg)
        {
            // A state the base handled returns here before EnemyBool is read.
            if (base.check(arg))
            {
                return true;
            }


            switch (EnemyBool)
            {
                case EnemyBoolType.Discovery:
                    // Reset to false first, so a missing status and an undiscovered state both
                    // report false.
                    Flag = false;
                    if (this.EnemyStatus != null)
                    {
                        if (this.EnemyStatus.isDiscovery)
                        {
                            Flag = true;
                        }
                    }
                    if (SetFlag != Guid.Empty)
                    {
                        GameManager.setFsmGlobalBoolValueId(SetFlag, Flag, GameManager.getUserVariablesHub(arg));
                    }
                    return true;
            }

            return false;

        }
    }



    [DisplayName("appFsm.PlayerStateCheck")]
    [DescriptionAttribute("プレイヤーの状態をチェックする")]
    public class PlayerStateCheck : StateCheck
    {
        /// <summary>
        /// Player status, fetched in setup alongside the base status.
        /// </summary>
        private IPlayerStatus PlayerStatus;


        /// <summary>
        /// A name that also existed in BoolType would be claimed by the base parse first; only None
        /// is shared, and None is skipped.
        /// </summary>
        public enum PlayerBoolType
        {
            None,
            FullyOperatable,
            Move,
            Jog,
            Reloadable,
            ModeChangeable,
            CameraOperated,
            GlassesScopeEnabled,
            UseRemedy,
            LArmHemostasis,
            Reload,
            StandUpAccepted,
            GuardAccepted,
            UseRemedyAccepted
        }

        public enum PlayerIntType
        {
            None,
            LoadNum,
            NoGuardDamageChain
        }


        private PlayerBoolType PlayerBool;
        private PlayerIntType PlayerInt;


        protected override void setup(via.fsm.ActionArg arg)
        {
            base.setup(arg);
            this.PlayerStatus = Util.getCharacterStatus<IPlayerStatus>(this.TargetObj);
        }
        


        protected override GameObject getTargetObj()
        {
            // Always the player from the object manager; when it is null, the check is suspended
            // for that frame.
            return ObjectManager.Instance.getPlayer();
        }


        protected override bool checkType(via.fsm.ActionArg arg)
        {
            if (base.checkType(arg))
            {
                return true;
            }

            if (BoolState != "None")
            {
                if (Enum.TryParse<PlayerBoolType>(BoolState, out PlayerBool))
                {
                    return true;
                }
            }


            if (IntState != "None")
            {
                if (Enum.TryParse<PlayerIntType>(IntState, out PlayerInt))
                {
                    return true;
                }
            }

            return false;
        }


        protected override bool check(via.fsm.ActionArg arg)
        {
            if (base.check(arg))
            {
                return true;
            }

            // Every case follows one pattern: Flag starts false, becomes true only when the status
            // exists and the condition holds, is copied to SetFlag, and the method returns true.
            switch (PlayerBool)
            {
                case PlayerBoolType.FullyOperatable:
                    Flag = false;
                    if (this.PlayerStatus != null)
                    {
                        if (this.PlayerStatus.IsFullyOperatable)
                        {
                            Flag = true;
                        }
                    }
                    if(SetFlag != Guid.Empty)
                    {
                        GameManager.setFsmGlobalBoolValueId(SetFlag, Flag, GameManager.getUserVariablesHub(arg));
                    }
                    return true;

                case PlayerBoolType.Move:
                    Flag = false;
                    if (this.PlayerStatus != null)
                    {
                        if (this.PlayerStatus.IsMove)
                        {
                            Flag = true;
                        }
                    }
                    if (SetFlag != Guid.Empty)
                    {
                        GameManager.setFsmGlobalBoolValueId(SetFlag, Flag, GameManager.getUserVariablesHub(arg));
                    }
                    return true;

                // Jog reads the run-movement flag of the status.
                case PlayerBoolType.Jog:
                    Flag = false;
                    if (this.PlayerStatus != null)
                    {
                        if (this.PlayerStatus.IsMoveRun)
                        {
                            Flag = true;
                        }
                    }
                    if (SetFlag != Guid.Empty)
                    {
                        GameManager.setFsmGlobalBoolValueId(SetFlag, Flag, GameManager.getUserVariablesHub(arg));
                    }
                    return true;

                case PlayerBoolType.Reloadable:
                    Flag = false;
                    if (this.PlayerStatus != null)
                    {
                        if (this.PlayerStatus.isReloadable)
                        {
                            // Reloadable needs reload permission plus either no external motion
                            // task or grapple aiming enabled. Example: reloadable with an external
                            // task and no grapple aim gives false.
                            if(!this.PlayerStatus.isSetMotionExternalTask || this.PlayerStatus.isGrappleAimEnable)
                            {
                                Flag = true;
                            }
                        }
                    }
                    if (SetFlag != Guid.Empty)
                    {
                        GameManager.setFsmGlobalBoolValueId(SetFlag, Flag, GameManager.getUserVariablesHub(arg));
                    }
                    return true;
                case PlayerBoolType.ModeChangeable:
                    Flag = false;
                    if (this.PlayerStatus != null)
                    {
                        if (this.PlayerStatus.isModeChangeable)
                        {
                            Flag = true;
                        }
                    }
                    if (SetFlag != Guid.Empty)
                    {
                        GameManager.setFsmGlobalBoolValueId(SetFlag, Flag, GameManager.getUserVariablesHub(arg));
                    }
                    return true;
                case PlayerBoolType.CameraOperated:
                    Flag = false;
                    if (this.PlayerStatus != null)
                    {
                        if (this.PlayerStatus.isCameraOperated)
                        {
                            Flag = true;
                        }
                    }
                    if (SetFlag != Guid.Empty)
                    {
                        GameManager.setFsmGlobalBoolValueId(SetFlag, Flag, GameManager.getUserVariablesHub(arg));
                    }
                    return true;
                case PlayerBoolType.GlassesScopeEnabled:
                    Flag = false;
                    if (this.PlayerStatus != null)
                    {
                        if (this.PlayerStatus.isGlassesScopeEnabled)
                        {
                            Flag = true;
                        }
                    }
                    if (SetFlag != Guid.Empty)
                    {
                        GameManager.setFsmGlobalBoolValueId(SetFlag, Flag, GameManager.getUserVariablesHub(arg));
                    }
                    return true;
                // True only while the upper-body action is the common remedy use.
                case PlayerBoolType.UseRemedy:
                    Flag = false;
                    if (this.PlayerStatus != null)
                    {
                        if (this.PlayerStatus.upperActionID == PlayerDefine.UpperActionID.CommonUseRemedy)
                        {
                            Flag = true;
                        }
                    }
                    if (SetFlag != Guid.Empty)
                    {
                        GameManager.setFsmGlobalBoolValueId(SetFlag, Flag, GameManager.getUserVariablesHub(arg));
                    }
                    return true;
                // Compares the left-arm condition against the hemostasis value.
                case PlayerBoolType.LArmHemostasis:
                    Flag = false;
                    if (this.PlayerStatus != null)
                    {
                        if (this.PlayerStatus.lArmCondition == PlayerDefine.LArmCondition.Hemostasis)
                        {
                            Flag = true;
                        }
                    }
                    if (SetFlag != Guid.Empty)
                    {
                        GameManager.setFsmGlobalBoolValueId(SetFlag, Flag, GameManager.getUserVariablesHub(arg));
                    }
                    return true;
                case PlayerBoolType.Reload:
                    Flag = false;
                    if (this.PlayerStatus != null)
                    {
                        if (this.PlayerStatus.isReload)
                        {
                            Flag = true;
                        }
                    }
                    if (SetFlag != Guid.Empty)
                    {
                        GameManager.setFsmGlobalBoolValueId(SetFlag, Flag, GameManager.getUserVariablesHub(arg));
                    }
                    return true;

                case PlayerBoolType.StandUpAccepted:
                    Flag = false;
                    if (this.PlayerStatus != null)
                    {
                        if (this.PlayerStatus.isStandUpAccepted)
                        {
                            Flag = true;
                        }
                    }
                    if (SetFlag != Guid.Empty)
                    {
                        GameManager.setFsmGlobalBoolValueId(SetFlag, Flag, GameManager.getUserVariablesHub(arg));
                    }
                    return true;

                case PlayerBoolType.GuardAccepted:
                    Flag = false;
                    if (this.PlayerStatus != null)
                    {
                        if (this.PlayerStatus.isGuardAccepted)
                        {
                            Flag = true;
                        }
                    }
                    if (SetFlag != Guid.Empty)
                    {
                        GameManager.setFsmGlobalBoolValueId(SetFlag, Flag, GameManager.getUserVariablesHub(arg));
                    }
                    return true;

                case PlayerBoolType.UseRemedyAccepted:
                    Flag = false;
                    if (this.PlayerStatus != null)
                    {
                        if (this.PlayerStatus.isUseRemedyAccepted)
                        {
                            Flag = true;
                        }
                    }
                    if (SetFlag != Guid.Empty)
                    {
                        GameManager.setFsmGlobalBoolValueId(SetFlag, Flag, GameManager.getUserVariablesHub(arg));
                    }
                    return true;
            }


            switch (PlayerInt)
            {
                // Flag means the count was read. With no status, 0 is still written to SetFlag and
                // Flag stays false.
                case PlayerIntType.LoadNum:
                    {
                        int l = 0;
                        Flag = false;
                        if (this.PlayerStatus != null)
                        {
                            Flag = true;
                            l = this.PlayerStatus.loadNum;
                        }
                        if (SetFlag != Guid.Empty)
                        {
                            GameManager.setFsmGlobalIntValueId(SetFlag, l, GameManager.getUserVariablesHub(arg));
                        }
                    }
                    return true;

                // Same pattern as LoadNum, applied to the no-guard damage chain count.
                case PlayerIntType.NoGuardDamageChain:
                    {
                        int l = 0;
                        Flag = false;
                        if (this.PlayerStatus != null)
                        {
                            Flag = true;
                            l = this.PlayerStatus.noGuardDamageChain;
                        }
                        if (SetFlag != Guid.Empty)
                        {
                            GameManager.setFsmGlobalIntValueId(SetFlag, l, GameManager.getUserVariablesHub(arg));
                        }
                    }
                    return true;
            }

            // False only when no enum at any level matched, so nothing was checked.
            return false;
        }

    }

    /// <summary>
    /// Opens the staff roll menu on start, ends the action when the menu manager reports the roll
    /// finished, and closes the menu in end.
    /// </summary>
    [DisplayName("appFsm.PlayStaffRoll")]
    public class PlayStaffRoll : via.fsm.Action
    {

        /// <summary>
        /// Kept from opening the menu; closing goes through the manager rather than this handle.
        /// </summary>
        private MenuHandle StaffRollMenuHandle;

        public override void start(via.fsm.ActionArg arg)
        {
            this.StaffRollMenuHandle = MenuManager.Instance.openStaffRollGUI();
        }


        public override void update(via.fsm.ActionArg arg)
        {
            if (MenuManager.Instance.isStaffRollFinished())
            {
                arg.notifyActionEnd();
                return;
            }
        }

        public override void end(via.fsm.ActionArg arg)
        {
            base.end(arg);
            MenuManager.Instance.closeStaffRollGUI();
        }

    }

    /// <summary>
    /// Tests where a target object lies relative to an owner object. When all enabled tests have
    /// passed for long enough, it sets a global flag and can end the action.
    /// </summary>
    [DisplayName("appFsm.PositionCheck")]
    [DescriptionAttribute("位置関係をチェックする")]
    public class PositionCheck : via.fsm.Action
    {
        [DataMember]
        [DescriptionAttribute("チェック元")]
        public ObjectID OwnerObjID = new ObjectID();

        [DataMember]
        private ObjectManager.SelectableContainerObjectName OwnerObjContainer = new ObjectManager.SelectableContainerObjectName();

        /// <summary>
        /// When false, the check runs once inside start and update does nothing; when true, it runs
        /// on every update.
        /// </summary>
        [DescriptionAttribute("毎フレチェックするか？")]
        public bool IsLoopCheck;

        public GameObjectRef OwnerObj;
        /// <summary>
        /// Resolved owner, cached after the first successful lookup, so later runs skip the search.
        /// </summary>
        protected GameObject OwnerObjObj;

        [TextEnumSelector("JointNames")]
        public string OwnerJointName;


        [DescriptionAttribute("チェック対象")]
        [DataMember]
        public ObjectID TargetObjID = new ObjectID();

        [DataMember]
        private ObjectManager.SelectableContainerObjectName TargetObjContainer = new ObjectManager.SelectableContainerObjectName();


        public GameObjectRef TargetObj;
        protected GameObject TargetObjObj;


        [TextEnumSelector("JointNames")]
        public string TargetJointName;


        /// <summary>
        /// Joint name list for the joint selectors; it is excluded from serialization and hidden in
        /// the editor.
        /// </summary>
        [IgnoreDataMemberAttribute]
        [BrowsableAttribute(false)]
        public string[] JointNames = HumanJoint.Name.All;



        [DescriptionAttribute("判定時間タイプTime:(条件から外れたらリセット)TotalTime:(条件からはずれてもリセットしない)")]
        public CheckTimeTypeEnum CheckTimeType;

        [DescriptionAttribute("判定時間")]
        public float CheckTime;


        [DescriptionAttribute("距離チェック")]
        [DataMember]
        public DistanceParam DistanceCheck = new DistanceParam();

        [DataMember]
        [DescriptionAttribute("方向チェック")]
        public DirectionParam DirectionCheck = new DirectionParam();

        [DescriptionAttribute("レイチェック")]
        [DataMember]
        public RayCheckParam RayCheck = new RayCheckParam();

        [DataMember]
        [DescriptionAttribute("カメラチェック")]
        public CameraParam CameraCheck = new CameraParam();



        [DescriptionAttribute("状態をセットするフラグ")]
        [GlobalUserDataId]
        public Guid SetFlag;



        [DescriptionAttribute("チェック結果がtrueの時にアクションエンドするか？")]
        public bool IsTrueSetActionEnd;


        /// <summary>
        /// Seconds of passing time still needed. It starts at CheckTime and counts down only on
        /// runs where every enabled test passes.
        /// </summary>
        private float CheckTimer;


        /// <summary>
        /// Looked up again from the joint name on every run; not reused between runs.
        /// </summary>
        private Joint OwnerJoint;
        private Joint TargetJoint;


        public enum DistCompareType
        {
            Equal,
            LessThan,
            GreaterThan,
        }


        [Serializable]
        public class BaseParam
        {
            public bool IsEnable;
        }

        [Serializable]
        public class DistanceParam : BaseParam
        {
            [DescriptionAttribute("距離比較タイプ")]
            public DistCompareType Operator;
            [DescriptionAttribute("距離")]
            public float Distance;
        }


        public enum DirectionTypeEnum
        {
            Front,
            Back,
            Left,
            Right,
        }

        [Serializable]
        public class DirectionParam : BaseParam
        {
            [DescriptionAttribute("方向タイプ")]
            public DirectionTypeEnum DirectionType;
            /// <summary>
            /// Angle in degrees, passed to the MathEx side tests together with the owner heading.
            /// </summary>
            [DescriptionAttribute("範囲角度")]
            public float Range = 180.0f;
        }

        public class RayCheckParam : BaseParam
        {
            [DescriptionAttribute("レイが通っていなかったら成功にする")]
            public bool FailureToMatch;
        }

        public class CameraParam : BaseParam
        {
            [DescriptionAttribute("当たりチェックもするか")]
            public bool IsCheckIntersect;
            [DescriptionAttribute("カメラに映っていなければ成功")]
            public bool FailureToMatch;
            /// <summary>
            /// The x and y values are passed as the two range arguments of the camera view test.
            /// </summary>
            [DescriptionAttribute("チェックする範囲")]
            public vec2 CheckRange = new vec2(1, 1);
        }

        public enum CheckTimeTypeEnum
        {
            Time,
            TotalTime,
        }


        public override void start(via.fsm.ActionArg arg)
        {
            // The timer is reset on every start, so passing time from an earlier run does not
            // carry over.
            CheckTimer = CheckTime;
            if (!IsLoopCheck)
            {
                // A single check at start: if either object cannot be resolved now, nothing is
                // set, and update does not try again.
                PositionCheckSub(arg);
            }
        }


        public override void update(via.fsm.ActionArg arg)
        {
            if (IsLoopCheck)
            {
                PositionCheckSub(arg);
            }
        }


        private void PositionCheckSub(via.fsm.ActionArg arg)
        {
            // Lookup order is the GameObjectRef, then ID and container. A null owner or target
            // after both lookups skips the whole check for this call.
            if (OwnerObjObj == null)
            {
                GameManager.getGameObject(OwnerObj, ref OwnerObjObj);

            }
            if (OwnerObjObj == null)
            {
                GameManager.getCharacter(OwnerObjID, OwnerObjContainer, ref OwnerObjObj);
            }
            if (OwnerObjObj == null)
            {
                return;
            }

            if (TargetObjObj == null)
            {
                GameManager.getGameObject(TargetObj, ref TargetObjObj);
            }
            if (TargetObjObj == null)
            {
                GameManager.getCharacter(TargetObjID, TargetObjContainer, ref TargetObjObj);
            }
            if (TargetObjObj == null)
            {
                return;
            }


            // Owner position and heading come from the named joint when it exists, otherwise from
            // the object's transform. The heading is the xz-plane angle of the Z axis in degrees.
            // The target uses a joint only for its position.
            vec3 ownerPos = OwnerObjObj.Transform.Position;
            float OwnerAngle = MathEx.xzAngleDeg(OwnerObjObj.Transform.AxisZ);
            if (!string.IsNullOrEmpty(OwnerJointName))
            {
                OwnerJoint = OwnerObjObj.Transform.getJointByName(OwnerJointName);
                if (OwnerJoint != null)
                {
                    ownerPos = OwnerJoint.Position;
                    OwnerAngle = MathEx.xzAngleDeg(OwnerJoint.AxisZ);
                }
            }

            vec3 targetPos = TargetObjObj.Transform.Position;
            if (!string.IsNullOrEmpty(TargetJointName))
            {
                TargetJoint = TargetObjObj.Transform.getJointByName(TargetJointName);
                if (TargetJoint != null)
                {
                    targetPos = TargetJoint.Position;
                }
            }


            // Starts true, so with no test enabled every run counts as passing.
            bool allPassed = true;


            /// <summary>
            /// 距離チェック
            /// </summary>
            if (DistanceCheck.IsEnable)
            {
                bool FlagCheck = false;
                var Param = this.DistanceCheck;

                // Squared lengths are compared, so no square root is taken. Example: Distance 3
                // gives Length 9, and objects 2 apart give DistSqr 4, so LessThan passes and
                // GreaterThan fails. Both comparisons are inclusive, and Equal needs an exact
                // float match. A negative Distance squares to the same value as its positive.
                float DistSqr = MathEx.lengthSq(targetPos - ownerPos);
                float Length = Param.Distance * Param.Distance;
                switch (Param.Operator)
                {
                    // 指定した距離と同じ
                    case DistCompareType.Equal:
                        FlagCheck = DistSqr == Length;
                        break;

                    // 指定した距離未満
                    case DistCompareType.LessThan:
                        FlagCheck = DistSqr <= Length;
                        break;

                    // 指定した距離以上
                    case DistCompareType.GreaterThan:
                        FlagCheck = DistSqr >= Length;
                        break;
                }
                if (!FlagCheck)
                {
                    allPassed = false;
                }
            }


            /// <summary>
            /// 方向チェック
            /// </summary>
            if (DirectionCheck.IsEnable)
            {
                // FlagCheck stays false for any direction value not listed in the switch.
                bool FlagCheck = false;
                var Param = this.DirectionCheck;

                switch (Param.DirectionType)
                {
                    // 前
                    case DirectionTypeEnum.Front:
                        if (MathEx.isFrontDeg(ownerPos, targetPos, OwnerAngle, Param.Range))
                        {
                            FlagCheck = true;
                        }
                        break;
                    // 後ろ
                    case DirectionTypeEnum.Back:
                        if (MathEx.isBackDeg(ownerPos, targetPos, OwnerAngle, Param.Range))
                        {
                            FlagCheck = true;
                        }
                        break;
                    // 左
                    case DirectionTypeEnum.Left:
                        if (MathEx.isLeftDeg(ownerPos, targetPos, OwnerAngle, Param.Range))
                        {
                            FlagCheck = true;
                        }
                        break;
                    // 右
                    case DirectionTypeEnum.Right:
                        if (MathEx.isRightDeg(ownerPos, targetPos, OwnerAngle, Param.Range))
                        {
                            FlagCheck = true;
                        }
                        break;
                }
                if (!FlagCheck)
                {
                    allPassed = false;
                }
            }


            /// <summary>
            /// レイチェック
            /// </summary>
            if(RayCheck.IsEnable)
            {
                // The ray runs from the owner position to the target position, so the chosen
                // joints decide where it starts and ends.
                bool FlagCheck = rayCastCheck(ownerPos, targetPos);
                if (!FlagCheck)
                {
                    allPassed = false;
                }
            }


            /// <summary>
            /// カメラチェック
            /// </summary>
            if (CameraCheck.IsEnable)
            {
                // Only the target position is tested against the camera; the owner plays no part.
                bool FlagCheck = cameraCheck(targetPos);
                if (!FlagCheck)
                {
                    allPassed = false;
                }
            }
            if (allPassed)
            {
                // Time is subtracted only on passing runs. Example: CheckTime 1.0 with 0.25-second
                // frames needs four passing frames in a row in Time mode; in TotalTime mode a
                // failing frame pauses the countdown instead of restarting it.
                CheckTimer -= Application.ElapsedSecond;
                // A single check acts at once, while a loop check waits until the timer drops to a
                // small positive threshold. The timer is not restored afterwards, so every later
                // passing frame acts again.
                if(!IsLoopCheck || CheckTimer <= 0.0000001192092896f)
                {
                    if (SetFlag != Guid.Empty)
                    {
                        // Only true is written here; a failing run never writes false to the flag.
                        GameManager.setFsmGlobalBoolValueId(SetFlag, true, GameManager.getUserVariablesHub(arg));
                    }

                    // アクションエンドさせる
                    if (IsTrueSetActionEnd)
                    {
                        arg.notifyActionEnd();
                        return;
                    }
                }
            }
            else
            {
                // Time mode restarts the countdown on any failing run; TotalTime keeps what has
                // built up.
                if (CheckTimeType == CheckTimeTypeEnum.Time)
                {
                    CheckTimer = CheckTime;
                }
            }

        }

        private bool rayCastCheck(vec3 ownerPos, vec3 targetPos)
        {
            bool ret = false;
            // CheckHit reports whether the ray from owner to target hit something under the vision
            // filter.
            bool CheckHit = Collision.CollisionSystem.Instance.castRay(ownerPos, targetPos, Collision.CollisionSystem.Filter.EffectCheckVision, false);

            // The result equals CheckHit == FailureToMatch. By default a clear line passes and a
            // blocked one fails; setting FailureToMatch inverts this.
            if (CheckHit)
            {
                // レイが当たったら失敗させるフラグが立っているなら
                if (RayCheck.FailureToMatch)
                {
                    ret = true;
                }
                // 立っていないなら
                else
                {
                    ret = false;
                }
            }
            else
            {
                // 当たっていないのに、失敗させるフラグが立っているなら
                if (RayCheck.FailureToMatch)
                {
                    ret = false;
                }
                else
                {
                    ret = true;
                }
            }
            return ret;
        }

        private bool cameraCheck(vec3 targetPos)
        {
            bool ret = false;

            // The result is in-view XOR FailureToMatch. By default the target must be in the
            // camera view; with FailureToMatch set, it must be outside it.
            if (CameraManager.Instance.isInCameraView(targetPos, CameraCheck.CheckRange.x, CameraCheck.CheckRange.y, CameraCheck.IsCheckIntersect))
            {
                if (CameraCheck.FailureToMatch)
                {
                    ret = false;
                }
                else
                {
                    ret = true;
                }
            }
            else
            {
                if (CameraCheck.FailureToMatch)
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            return ret;
        }


    }


}
