/*
 * Holds the state of one Em3000 enemy's action controller, together with the queries that report
 * which action is running. Each "Is<Action>" query asks the inherited command action container
 * whether the slot numbered by an ActFuncIndex value is active. The few members with their own
 * logic are IsDamage, which also checks the override controller's additive blend action;
 * isEnableDie, which is forced false in three chapter 3 think states; and curentGameRank, which
 * falls back from the rank manager to the game manager and then to zero. Nearly everything else is
 * a plain get/set wrapper over a private field, read and written from outside through public
 * setters. Collaborator references start null and have to be assigned before any member that
 * dereferences them without a check is read.
 */
namespace app.Em3000
{
    [via.attribute.MenuCategoryAttribute("Behavior/Enemy/Em3000/")]
    public partial class Em3000ActionController : EnemyActionController
    {
        /// <summary>
        /// Action numbers by the names the controller's queries use: those of Action.ActionNo, with
        /// Die for Dead, DamageFront for Damage and TurnForGetIntoCar for the chapter 3 turn.
        /// TurnWait, RestTornado, DieDown, DieSmall and DamageFrontDown name no action of their own;
        /// they take the number of the action whose form they are (Turn, Rest, Dead, Damage).
        /// </summary>
        public enum ActFuncIndex
        {
            Walk = app.Em3000.Action.ActionNo.Walk,
            Zigzag = app.Em3000.Action.ActionNo.Zigzag,
            StepIn = app.Em3000.Action.ActionNo.StepIn,
            Turn = app.Em3000.Action.ActionNo.Turn,
            Rest = app.Em3000.Action.ActionNo.Rest,
            Attack = app.Em3000.Action.ActionNo.Attack,
            AttackBack = app.Em3000.Action.ActionNo.AttackBack,
            AttackKnock = app.Em3000.Action.ActionNo.AttackKnock,
            AttackRush = app.Em3000.Action.ActionNo.AttackRush,
            AttackToGrapple = app.Em3000.Action.ActionNo.AttackToGrapple,
            OpenDoor = app.Em3000.Action.ActionNo.OpenDoor,
            GetDown = app.Em3000.Action.ActionNo.GetDown,
            Provoke = app.Em3000.Action.ActionNo.Provoke,
            TurnForGetIntoCar = app.Em3000.Action.ActionNo.Chapter3Battle1_TurnForGetIntoCar,
            Die = app.Em3000.Action.ActionNo.Dead,
            DamageFront = app.Em3000.Action.ActionNo.Damage,
            /// <summary>
            /// These members share their numbers with earlier members, so a switch over
            /// ActFuncIndex cannot have separate cases for, say, Turn and TurnWait: duplicate case
            /// labels do not compile. Enum.GetName or ToString on such a value may also return
            /// either name.
            /// </summary>
            TurnWait = app.Em3000.Action.ActionNo.Turn,
            RestTornado = app.Em3000.Action.ActionNo.Rest,
            DieDown = app.Em3000.Action.ActionNo.Dead,
            DieSmall = app.Em3000.Action.ActionNo.Dead,
            DamageFrontDown = app.Em3000.Action.ActionNo.Damage,
        }

        /// <summary>
        /// Variants of the Em3000Action.Command request.
        /// </summary>
        public enum Command
        {
            StabGuard,
        }

        private const float MotionSpeedControlBaseIncreasePerSec = 2;

        /// <summary>
        /// Every collaborator reference below starts null. Members that read one handle null only
        /// where they test for it, as isEnableDie does with MyThink.
        /// </summary>
        protected Em3000Think MyThink = null;
        protected IEm3000Status MyStatus = null;
        protected Em3000Order MyOrder = null;
        protected Em3000Grapple MyGrapple = null;
        protected Em3000OverrideActionController MyOverrideActionController;
        protected Em3000DamageController MyDamageController;
        protected Em3000LookAtController MyLookAtController = null;
        protected EquipManager MyEquipManager = null;
        protected PushbackWeapon MyPushbackWeapon = null;
        protected via.motion.Motion MyMotion = null;
        protected via.physics.RequestSetCollider MyRequestSetCollider = null;
        private app.AI.AILookAtAgent LookAtAgantController;
        /// <summary>
        /// Only this class can assign the object, because the setter is private; callers can only
        /// read it.
        /// </summary>
        public via.GameObject CurrentKnockableObject { get; private set; }

        /// <summary>
        /// These two query container slots 0 and 1 by literal index rather than through
        /// ActFuncIndex.
        /// </summary>
        public bool IsIdle { get { return MyCommandActionContainer.isActive(0); } }
        public bool IsIdleBattle { get { return MyCommandActionContainer.isActive(1); } }
        /// <summary>
        /// TurnWait has the same number as Turn, so both calls query the same slot, and the result
        /// is simply whether the Turn slot is active.
        /// </summary>
        public bool IsTurn { get { return MyCommandActionContainer.isActive((int)ActFuncIndex.Turn) || MyCommandActionContainer.isActive((int)ActFuncIndex.TurnWait); } }
        /// <summary>
        /// RestTornado shares Rest's number, so this is true exactly when the Rest slot is active.
        /// </summary>
        public bool IsRest { get { return MyCommandActionContainer.isActive((int)ActFuncIndex.Rest) || MyCommandActionContainer.isActive((int)ActFuncIndex.RestTornado); } }
        public bool IsWalk { get { return MyCommandActionContainer.isActive((int)ActFuncIndex.Walk); } }
        public bool IsZigzag { get { return MyCommandActionContainer.isActive((int)ActFuncIndex.Zigzag); } }
        public bool IsStepIn { get { return MyCommandActionContainer.isActive((int)ActFuncIndex.StepIn); } }
        public bool IsAttack { get { return MyCommandActionContainer.isActive((int)ActFuncIndex.Attack); } }
        public bool IsAttackBack { get { return MyCommandActionContainer.isActive((int)ActFuncIndex.AttackBack); } }
        /// <summary>
        /// This is true while IsAttackToGrappleForStepIn is set, even if the AttackToGrapple slot
        /// is not active; when the flag is false, the container slot decides.
        /// </summary>
        public bool IsAttackToGrapple { get { if (IsAttackToGrappleForStepIn) { return true; } return MyCommandActionContainer.isActive((int)ActFuncIndex.AttackToGrapple); } }
        public bool IsAttackRush { get { return MyCommandActionContainer.isActive((int)ActFuncIndex.AttackRush); } }
        public bool IsAttackKnock { get { return MyCommandActionContainer.isActive((int)ActFuncIndex.AttackKnock); } }
        public bool IsProvoke { get { return MyCommandActionContainer.isActive((int)ActFuncIndex.Provoke); } }
        /// <summary>
        /// This queries the slot numbered by Chapter3Battle1_TurnForGetIntoCar, which is a separate
        /// slot from the ordinary Turn slot.
        /// </summary>
        public bool IsTurnFotGetIntoCar { get { return MyCommandActionContainer.isActive((int)ActFuncIndex.TurnForGetIntoCar); } }
        /// <summary>
        /// The first check covers the Damage slot, because DamageFront and DamageFrontDown both
        /// equal Damage. The second check also counts an additive damage blend on the override
        /// controller, so this can be true while a different command action, such as Walk, runs.
        /// MyOverrideActionController is dereferenced here without a null test, so it must be set
        /// before this is read.
        /// </summary>
        public bool IsDamage { get { if (MyCommandActionContainer.isActive((int)ActFuncIndex.DamageFront) || MyCommandActionContainer.isActive((int)ActFuncIndex.DamageFrontDown)) { return true; } if (MyOverrideActionController.AddBlendAction != null && MyOverrideActionController.AddBlendAction.isActive == true) { return true; } return false; } }
        /// <summary>
        /// This matches the first half of IsDamage only, so it stays false when damage plays solely
        /// as an override blend action.
        /// </summary>
        public bool IsDamageMid { get { if (MyCommandActionContainer.isActive((int)ActFuncIndex.DamageFront) || MyCommandActionContainer.isActive((int)ActFuncIndex.DamageFrontDown)) { return true; } return false; } }
        /// <summary>
        /// Die, DieDown and DieSmall all equal Dead, so all three calls query the single Dead slot.
        /// </summary>
        public bool IsDead { get { if (MyCommandActionContainer.isActive((int)ActFuncIndex.Die) || MyCommandActionContainer.isActive((int)ActFuncIndex.DieDown) || MyCommandActionContainer.isActive((int)ActFuncIndex.DieSmall)) { return true; } return false; } }
        /// <summary>
        /// This maps the base class's property onto the private field below, which starts false, so
        /// damage reactions are not forbidden until something sets it.
        /// </summary>
        public override bool isForbidDamageReaction { get { return IsForbidDamageReaction; } set { IsForbidDamageReaction = value; } }
        private bool IsForbidDamageReaction = false;
        /// <summary>
        /// The getter returns the stored IsEnableDie value, except in the three chapter 3 think
        /// states, where death is always refused.
        /// </summary>
        public bool isEnableDie { 
            get 
            {
                    // When MyThink is null, the state test is skipped and the stored value alone
                    // decides.
                    if (MyThink != null)
                    { 
                        // For example, with the stored value true and the think state
                        // Chapter3Battle2, the getter returns false. In any other state it returns
                        // true.
                        if (MyThink.thinkState.isState<app.Em3000.ThinkState>(Em3000.ThinkState.Chapter3Battle1)
                            || MyThink.thinkState.isState<app.Em3000.ThinkState>(Em3000.ThinkState.Chapter3Battle1_Final)
                            || MyThink.thinkState.isState<app.Em3000.ThinkState>(Em3000.ThinkState.Chapter3Battle2))
                    {
                            return false;
                        }
                    }
                return IsEnableDie;
            } 
            // The setter stores the value even while one of those states holds; the stored value
            // takes effect once the think state leaves them.
            set { IsEnableDie = value; }
        }

        /// <summary>
        /// From here on, most "Is…" flags are plain stored values. Their accessors only read and
        /// write the backing field, so setting one starts no action and nothing in these accessors
        /// clears it again.
        /// </summary>
        public bool IsWalkSlow { get { return _IsWalkSlow; } set { _IsWalkSlow = value; } }
        private bool _IsWalkSlow;
        public bool IsSearch { get { return _IsSearch; } set { _IsSearch = value; } }
        private bool _IsSearch;
        public bool IsSearchEnd { get { return _IsSearchEnd; } set { _IsSearchEnd = value; } }
        private bool _IsSearchEnd;

        public bool IsWander { get { return _IsWander; } set { _IsWander = value; } }
        private bool _IsWander;
        public bool IsWanderEnd { get { return _IsWanderEnd; } set { _IsWanderEnd = value; } }
        private bool _IsWanderEnd;
        public bool IsWanderBranch { get { return _IsWanderBranch; } set { _IsWanderBranch = value; } }
        private bool _IsWanderBranch;
        public bool IsWanderTurn { get { return _IsWanderTurn; } set { _IsWanderTurn = value; } }
        private bool _IsWanderTurn;

        public bool IsOpenDoor { get { return MyCommandActionContainer.isActive((int)ActFuncIndex.OpenDoor); } }
        public bool IsGetDown { get { return MyCommandActionContainer.isActive((int)ActFuncIndex.GetDown); } }
        /// <summary>
        /// This is a stored flag, unlike IsAttackToGrapple, which reads the container.
        /// </summary>
        public bool IsHitAttackToGrapple { get { return _IsHitAttackToGrapple; } set { _IsHitAttackToGrapple = value; } }
        private bool _IsHitAttackToGrapple;
        public bool IsNonHPAttack { get { return _IsNonHPAttack; } set { _IsNonHPAttack = value; } }
        private bool _IsNonHPAttack;
        public bool IsFinishMove { get { return _IsFinishMove; } set { _IsFinishMove = value; } }
        private bool _IsFinishMove;
        /// <summary>
        /// Setting this flag makes IsAttackToGrapple report true regardless of the container slot.
        /// </summary>
        public bool IsAttackToGrappleForStepIn { get { return _IsAttackToGrappleForStepIn; } set { _IsAttackToGrappleForStepIn = value; } }
        private bool _IsAttackToGrappleForStepIn;

        /// <summary>
        /// These "…End" and state flags default to false and stay at whatever value was last
        /// written.
        /// </summary>
        public bool IsAttackEnd { get { return _IsAttackEnd; } set { _IsAttackEnd = value; } }
        private bool _IsAttackEnd;
        public bool IsAttackGuard { get { return _IsAttackGuard; } set { _IsAttackGuard = value; } }
        private bool _IsAttackGuard;
        public bool IsDamageEnd { get { return _IsDamageEnd; } set { _IsDamageEnd = value; } }
        private bool _IsDamageEnd;
        public bool IsDamageDown { get { return _IsDamageDown; } set { _IsDamageDown = value; } }
        private bool _IsDamageDown;
        public bool IsCanDamageRun { get { return _IsCanDamageRun; } set { _IsCanDamageRun = value; } }
        private bool _IsCanDamageRun;
        public bool IsFastWalk { get { return _IsFastWalk; } set { _IsFastWalk = value; } }
        private bool _IsFastWalk;
        public bool IsWalkEnd { get { return _IsWalkEnd; } set { _IsWalkEnd = value; } }
        private bool _IsWalkEnd;
        public bool IsStepInEnd { get { return _IsStepInEnd; } set { _IsStepInEnd = value; } }
        private bool _IsStepInEnd;
        public bool IsCommonTurnEnd { get { return _IsCommonTurnEnd; } set { _IsCommonTurnEnd = value; } }
        private bool _IsCommonTurnEnd;
        public bool IsPreCombo { get { return _IsPreCombo; } set { _IsPreCombo = value; } }
        private bool _IsPreCombo;
        public bool IsCombo { get { return _IsCombo; } set { _IsCombo = value; } }
        private bool _IsCombo;
        public bool IsInsight { get { return _IsInsight; } set { _IsInsight = value; } }
        private bool _IsInsight;
        public bool IsInCamera { get { return _IsInCamera; } set { _IsInCamera = value; } }
        private bool _IsInCamera;
        public bool IsBattleStart { get { return _IsBattleStart; } set { _IsBattleStart = value; } }
        private bool _IsBattleStart;
        /// <summary>
        /// This private total has no accessor in this class, unlike DamageTotalPL below, which is
        /// public.
        /// </summary>
        private float _DamageTotal;
        public float DamageTotalPL { get { return _DamageTotalPL; } set { _DamageTotalPL = value; } }
        private float _DamageTotalPL;
        public float MoveSpeed { get { return _MoveSpeed; } set { _MoveSpeed = value; } }
        private float _MoveSpeed;
        /// <summary>
        /// This is a float accumulator with a public setter, so callers both add to it and reset it
        /// through the same property.
        /// </summary>
        public float TotalElapsedForAnger { get { return _TotalElapsedForAnger; } set { _TotalElapsedForAnger = value; } }
        private float _TotalElapsedForAnger;
        public DoorPush DoorObj { get { return _DoorObj; } set { _DoorObj = value; } }
        private DoorPush _DoorObj;
        public bool IsNearLinkUpDown { get { return _IsNearLinkUpDown; } set { _IsNearLinkUpDown = value; } }
        private bool _IsNearLinkUpDown;
        public via.vec3 NavDirection { get { return _NavDirection; } set { _NavDirection = value; } }
        private via.vec3 _NavDirection;
        public app.AI.VisionNode VisionNode { get { return _VisionNode; } set { _VisionNode = value; } }
        private app.AI.VisionNode _VisionNode;
        public app.AI.HearingNode HearingNode { get { return _HearingNode; } set { _HearingNode = value; } }
        private app.AI.HearingNode _HearingNode;
        public via.GameObject SearchPos { get { return _SearchPos; } set { _SearchPos = value; } }
        private via.GameObject _SearchPos;
        public int SearchType { get { return _SearchType; } set { _SearchType = value; } }
        private int _SearchType;
        /// <summary>
        /// As a string field, this starts null until assigned.
        /// </summary>
        public string GrappleType { get { return _GrappleType; } set { _GrappleType = value; } }
        private string _GrappleType;
        /// <summary>
        /// These default to 0 until assigned.
        /// </summary>
        public int ActionShortType { get { return _ActionShortType; } set { _ActionShortType = value; } }
        private int _ActionShortType;
        public int ActionMidType { get { return _ActionMidType; } set { _ActionMidType = value; } }
        private int _ActionMidType;
        private int _DamageType;
        /// <summary>
        /// The rank comes from the rank manager when one is set. Otherwise it comes from the
        /// GameManager singleton's getGameRank.
        /// </summary>
        public int curentGameRank
        {
            get
            {
                if (MyEnemyRankManager != null)
                {
                    return MyEnemyRankManager.currentRank;
                }
                else if (SingletonBehavior<GameManager>.Instance != null)
                {
                    return SingletonBehavior<GameManager>.Instance.getGameRank();
                }
                // The result is 0 when neither a rank manager nor a GameManager instance exists.
                return 0;
            }
        }
        /// <summary>
        /// These lists and timers have public setters, so callers can replace the whole instance as
        /// well as change its contents.
        /// </summary>
        public System.Collections.Generic.List<app.Em3000.Action.ActionType> ActionShortList { get { return _ActionShortList; } set { _ActionShortList = value; } }
        public System.Collections.Generic.List<app.Em3000.Action.ActionType> ActionMidList { get { return _ActionMidList; } set { _ActionMidList = value; } }
        public TinyTimer ActionDelayTimer { get { return _ActionDelayTimer; } set { _ActionDelayTimer = value; } }
        public TinyTimer RestDelayTimer { get { return _RestDelayTimer; } set { _RestDelayTimer = value; } }
        public TinyTimer DamageTotalPLClearTimer { get { return _DamageTotalPLClearTimer; } set { _DamageTotalPLClearTimer = value; } }
        /// <summary>
        /// This flag is paired with DamageTotalPLClearTimer above and is stored independently of
        /// it; nothing here sets it when the timer is assigned.
        /// </summary>
        public bool IsDamageTotalPLClearTimerSetEnd { get { return _IsDamageTotalPLClearTimerSetEnd; } set { _IsDamageTotalPLClearTimerSetEnd = value; } }
        private bool _IsDamageTotalPLClearTimerSetEnd;
        /// <summary>
        /// MessageList, its delay timer and the flags below are independent stored values, and none
        /// of these accessors keeps them consistent with each other.
        /// </summary>
        public System.Collections.Generic.List<MessageType> MessageList { get { return _MessageList; } set { _MessageList = value; } }
        public TinyTimer MessageDelayTimer { get { return _MessageDelayTimer; } set { _MessageDelayTimer = value; } }
        public TinyTimer MansionAIForceDiscoveryTimer { get { return _MansionAIForceDiscoveryTimer; } set { _MansionAIForceDiscoveryTimer = value; } }
        /// <summary>
        /// Each message status uses the Message type of its own goal class, so the three fields
        /// cannot hold each other's values.
        /// </summary>
        public app.Em3000.Goal.Chapter3Battle1Final.Message MessageStatus1Final { get { return _MessageStatus1Final; } set { _MessageStatus1Final = value; } }
        private app.Em3000.Goal.Chapter3Battle1Final.Message _MessageStatus1Final;
        public app.Em3000.Goal.Chapter3Battle2.Message MessageStatus2 { get { return _MessageStatus2; } set { _MessageStatus2 = value; } }
        private app.Em3000.Goal.Chapter3Battle2.Message _MessageStatus2;
        public app.Em8000.Message.Tag MessageStatusEm8000 { get { return _MessageStatusEm8000; } set { _MessageStatusEm8000 = value; } }
        private app.Em8000.Message.Tag _MessageStatusEm8000;
        public float MessageDelay { get { return _MessageDelay; } set { _MessageDelay = value; } }
        private float _MessageDelay;
        public bool IsMessageEnd { get { return _IsMessageEnd; } set { _IsMessageEnd = value; } }
        private bool _IsMessageEnd;
        public bool IsMessageKnifeDamageEnd { get { return _IsMessageKnifeDamageEnd; } set { _IsMessageKnifeDamageEnd = value; } }
        private bool _IsMessageKnifeDamageEnd;
        public bool IsMessageGotoCarEnd { get { return _IsMessageGotoCarEnd; } set { _IsMessageGotoCarEnd = value; } }
        private bool _IsMessageGotoCarEnd;
        /// <summary>
        /// This is the counterpart of MessageDelayTimer. Like the other "SetEnd" flags, it is only
        /// what was last written.
        /// </summary>
        public bool IsMessageDelayTimerSetEnd { get { return _IsMessageDelayTimerSetEnd; } set { _IsMessageDelayTimerSetEnd = value; } }
        private bool _IsMessageDelayTimerSetEnd;
        public MessageSystem.Handle MessageHandle { get { return _MessageHandle; } set { _MessageHandle = value; } }
        private MessageSystem.Handle _MessageHandle;
        private app.Collision.HitController.DamageInfo _DamageInfo;

        /// <summary>
        /// These delay flags are plain booleans, and nothing in them reads ActionDelayTimer or
        /// RestDelayTimer.
        /// </summary>
        public bool IsActionDelayEnd { get { return _IsActionDelayEnd; } set { _IsActionDelayEnd = value; } }
        private bool _IsActionDelayEnd;
        public bool IsRestDelayEnd { get { return _IsRestDelayEnd; } set { _IsRestDelayEnd = value; } }
        private bool _IsRestDelayEnd;
        public bool IsLeaveDelayEnd { get { return _IsLeaveDelayEnd; } set { _IsLeaveDelayEnd = value; } }
        private bool _IsLeaveDelayEnd;
        public bool IsMansionAI { get { return _IsMansionAI; } set { _IsMansionAI = value; } }
        private bool _IsMansionAI;
        /// <summary>
        /// This is private, with no accessor here, unlike IsMansionAI above.
        /// </summary>
        private bool _IsMansionAISetEnd;
        public bool IsDestroyWall { get { return _IsDestroyWall; } set { _IsDestroyWall = value; } }
        private bool _IsDestroyWall;
        public bool IsCutLeg { get { return _IsCutLeg; } set { _IsCutLeg = value; } }
        private bool _IsCutLeg;
        public bool IsRestOrder { get { return _IsRestOrder; } set { _IsRestOrder = value; } }
        private bool _IsRestOrder;
        public bool IsAttackDave { get { return _IsAttackDave; } set { _IsAttackDave = value; } }
        private bool _IsAttackDave;
        public bool IsMoveDaveEnd { get { return _IsMoveDaveEnd; } set { _IsMoveDaveEnd = value; } }
        private bool _IsMoveDaveEnd;
        public bool IsDrivePL { get { return _IsDrivePL; } set { _IsDrivePL = value; } }
        private bool _IsDrivePL;
        public bool IsClimax { get { return _IsClimax; } set { _IsClimax = value; } }
        private bool _IsClimax;
        public bool IsDestroyTable { get { return _IsDestroyTable; } set { _IsDestroyTable = value; } }
        private bool _IsDestroyTable;
        /// <summary>
        /// These zone references start null until assigned.
        /// </summary>
        public EnemyExistZone EnemyExistZone { get { return _EnemyExistZone; } set { _EnemyExistZone = value; } }
        private EnemyExistZone _EnemyExistZone;
        public EnemyExistZoneGroup EnemyExistZoneGroup { get { return _EnemyExistZoneGroup; } set { _EnemyExistZoneGroup = value; } }
        private EnemyExistZoneGroup _EnemyExistZoneGroup;
        public PlayerExistZone PlayerExistZone { get { return _PlayerExistZone; } set { _PlayerExistZone = value; } }
        private PlayerExistZone _PlayerExistZone;
        /// <summary>
        /// These distances and the path limit are plain float stores with no computation in their
        /// accessors.
        /// </summary>
        public float DistanceEMPL { get { return _DistanceEMPL; } set { _DistanceEMPL = value; } }
        public float DistanceEMCar { get { return _DistanceEMCar; } set { _DistanceEMCar = value; } }
        public float QueryPathMax { get { return _QueryPathMax; } set { _QueryPathMax = value; } }
        /// <summary>
        /// Each status field is typed by the goal class that defines it.
        /// </summary>
        public app.Em3000.Goal.Chapter3Battle1DestroyTable.DestroyTableStatus DestroyTableStatus { get { return _DestroyTableStatus; } set { _DestroyTableStatus = value; } }
        private app.Em3000.Goal.Chapter3Battle1DestroyTable.DestroyTableStatus _DestroyTableStatus;
        public bool IsCancelDamage { get { return _IsCancelDamage; } set { _IsCancelDamage = value; } }
        private bool _IsCancelDamage;
        public app.Em3000.Goal.Base.GetWeaponStatus GetWeaponStatus { get { return _GetWeaponStatus; } set { _GetWeaponStatus = value; } }
        private app.Em3000.Goal.Base.GetWeaponStatus _GetWeaponStatus;
        public app.Em3000.Goal.Chapter3Battle1Rest.LeaveStatus LeaveStatus { get { return _LeaveStatus; } set { _LeaveStatus = value; } }
        private app.Em3000.Goal.Chapter3Battle1Rest.LeaveStatus _LeaveStatus;
        public app.Em3000.Goal.Chapter3Battle1FinalDrivePL.PLDriveStatus PLDriveStatus { get { return _PLDriveStatus; } set { _PLDriveStatus = value; } }
        private app.Em3000.Goal.Chapter3Battle1FinalDrivePL.PLDriveStatus _PLDriveStatus;
        private via.GameObject _GetWeaponObj;
        public via.GameObject GetWeaponObj { get { return _GetWeaponObj; } set { _GetWeaponObj = value; } }
        public app.Em3000.Goal.Chapter3Battle1Final.GetOffCarStatus GetOffCarStatus { get { return _GetOffCarStatus; } set { _GetOffCarStatus = value; } }
        private app.Em3000.Goal.Chapter3Battle1Final.GetOffCarStatus _GetOffCarStatus;
        public app.Em3000.Goal.Chapter3Battle1Final.RideCarStatus RideCarStatus { get { return _RideCarStatus; } set { _RideCarStatus = value; } }
        private app.Em3000.Goal.Chapter3Battle1Final.RideCarStatus _RideCarStatus;
        /// <summary>
        /// This is an auto-property, unlike its neighbours, but it behaves the same: a plain stored
        /// value.
        /// </summary>
        public app.Em3000.Goal.Chapter3Battle1Final.DriveCarStatus DriveStatus { get; set; }
        public bool IsGetIntoCar { get { return _IsGetIntoCar; } set { _IsGetIntoCar = value; } }
        private bool _IsGetIntoCar;
        public bool IsEnemyGetPlayerOut { get { return _IsEnemyGetPlayerOut; } set { _IsEnemyGetPlayerOut = value; } }
        private bool _IsEnemyGetPlayerOut;
        public bool IsPlayerGetInOutCar { get { return _IsPlayerGetInOutCar; } set { _IsPlayerGetInOutCar = value; } }
        private bool _IsPlayerGetInOutCar;
        public bool IsPlayerGetInCar { get { return _IsPlayerGetInCar; } set { _IsPlayerGetInCar = value; } }
        private bool _IsPlayerGetInCar;
        public bool IsPlayerGetInCarWithKey { get { return _IsPlayerGetInCarWithKey; } set { _IsPlayerGetInCarWithKey = value; } }
        private bool _IsPlayerGetInCarWithKey;
        public bool IsFirstExplosionEnd { get { return _IsFirstExplosionEnd; } set { _IsFirstExplosionEnd = value; } }
        private bool _IsFirstExplosionEnd;
        public bool IsForceGotoCarEnd { get { return _IsForceGotoCarEnd; } set { _IsForceGotoCarEnd = value; } }
        private bool _IsForceGotoCarEnd;
        public bool IsForceLookAtEnableOnDriving { get { return _IsForceLookAtEnableOnDriving; } set { _IsForceLookAtEnableOnDriving = value; } }
        private bool _IsForceLookAtEnableOnDriving;
        /// <summary>
        /// These car-related objects start null until assigned.
        /// </summary>
        public via.GameObject CarObj { get { return _CarObj; } set { _CarObj = value; } }
        private via.GameObject _CarObj;
        public via.GameObject CarEnemyGetIntoPos { get { return _CarEnemyGetIntoPos; } set { _CarEnemyGetIntoPos = value; } }
        private via.GameObject _CarEnemyGetIntoPos;
        public via.GameObject CarEnemyRidePos { get { return _CarEnemyRidePos; } set { _CarEnemyRidePos = value; } }
        private via.GameObject _CarEnemyRidePos;
        public via.GameObject CarEnemyRideFrontPos { get { return _CarEnemyRideFrontPos; } set { _CarEnemyRideFrontPos = value; } }
        private via.GameObject _CarEnemyRideFrontPos;
        public via.GameObject CarProvokeFrontPos { get { return _CarProvokeFrontPos; } set { _CarProvokeFrontPos = value; } }
        private via.GameObject _CarProvokeFrontPos;
        public via.Prefab ThrowAttackPrefab { get { return _ThrowAttackPrefab; } set { _ThrowAttackPrefab = value; } }

        /// <summary>
        /// These appearance and safety flags default to false.
        /// </summary>
        public bool IsArriveTableEnd { get { return _IsArriveTableEnd; } set { _IsArriveTableEnd = value; } }
        private bool _IsArriveTableEnd;
        public bool IsAppearLookWindow { get { return _IsAppearLookWindow; } set { _IsAppearLookWindow = value; } }
        private bool _IsAppearLookWindow;
        public bool IsAppearF { get { return _IsAppearF; } set { _IsAppearF = value; } }
        private bool _IsAppearF;
        public bool IsAppearR { get { return _IsAppearR; } set { _IsAppearR = value; } }
        private bool _IsAppearR;
        public bool IsAppearL { get { return _IsAppearL; } set { _IsAppearL = value; } }
        private bool _IsAppearL;
        public bool IsPLSafety { get { return _IsPLSafety; } set { _IsPLSafety = value; } }
        private bool _IsPLSafety;
        public bool IsPLSafeZone { get { return _IsPLSafeZone; } set { _IsPLSafeZone = value; } }
        private bool _IsPLSafeZone;

        // Em8000固有の部品達のプロパティ
        public app.Em8000.Em8000RoutineClass Em8000Routine { get { return MyEm8000Routine; } set { MyEm8000Routine = value; } }
        /// <summary>
        /// Of these component accessors, Em8000Routine and WpScissors can be replaced from outside.
        /// The others are getter-only or have private setters, so only this class can assign the
        /// fields behind them.
        /// </summary>
        public app.Em8000.Action.Em8000ActionStatus Em8000ActionStatus { get { return MyEm8000ActionStatus; } private set { MyEm8000ActionStatus = value; } }
        public app.Em8000.Lost.Em8000LostController Em8000LostController { get { return MyEm8000LostController; } }
        public app.Em3000.IK.Em8000HandIKController Em8000HandIKController { get { return MyEm8000HandIKController; } }
        public app.Em3000.IK.Em8000FBIKController Em8000FBIKController { get { return MyEm8000FBIKController; } }
        public app.Em8000.Override.Em8000OverrideController Em8000OverrideController { get { return MyEm8000OverrideController; } }
        /// <summary>
        /// This starts false through MyIsOnLostEm8000Leg, and only this class can change it.
        /// </summary>
        public bool IsOnLostEm8000Leg { get { return MyIsOnLostEm8000Leg; } private set { MyIsOnLostEm8000Leg = value; } }
        public Em8000ItemHolder Em8000ItemHolder { get { return MyEm8000ItemHolder; } }
        public app.Em8010.Em8010Core Em8010Core { get { return MyEm8010Core; } }
        public WpScissors WpScissors { get { return MyWpScissors; } set { MyWpScissors = value; } }
        public app.Em8000.Em8000AroundTargetAgent Em8000AroundTargetAgent { get { return MyEm8000AroundTargetAgent; } private set { MyEm8000AroundTargetAgent = value; } }
        public app.Em8000.Em8000ChainsawDamageSensor Em8000ChainsawDamageSensor { get { return MyEm8000ChainsawDamageSensor; } private set { MyEm8000ChainsawDamageSensor = value; } }

        /// <summary>
        /// This starts null, meaning no turn process is held.
        /// </summary>
        private ProgramableTurnProcess CurrentProgramableTurnProcess = null;
        /// <summary>
        /// Subscribers receive an EnemyActionController.ResistResultSet. Only this class can raise
        /// the event, as with any C# event.
        /// </summary>
        public event System.Action<EnemyActionController.ResistResultSet> OnGrapplePullAheadHandler;

        /// <summary>
        /// The walk list and index are stored separately, and no accessor checks the index against
        /// the list's count.
        /// </summary>
        public System.Collections.Generic.List<via.GameObject> DebugWalkList { get { return _DebugWalkList; } set { _DebugWalkList = value; } }
        public int DebugWalkIndex { get { return _DebugWalkIndex; } set { _DebugWalkIndex = value; } }
        private int _DebugWalkIndex;
        /// <summary>
        /// This exposes the private MyWeapon field with a public setter.
        /// </summary>
        public Weapon EquipWeapon { get { return MyWeapon; } set { MyWeapon = value; } }
        private Weapon MyWeapon = null;
        public WwiseContainerApp WeaponWwiseContainerApp { get { return MyWeaponWwiseContainerApp; } set { MyWeaponWwiseContainerApp = value; } }
        private WwiseContainerApp MyWeaponWwiseContainerApp = null;
        private app.Em8000.Action.Em8000ActionStatus MyEm8000ActionStatus = null;
        private app.Em8000.Em8000RoutineClass MyEm8000Routine = null;
        private Em8000Zone MyEm8000Zone = null;
        private app.Em8000.Lost.Em8000LostController MyEm8000LostController = null;
        private app.Em3000.IK.Em8000HandIKController MyEm8000HandIKController = null;
        private app.Em3000.IK.Em8000FBIKController MyEm8000FBIKController = null;
        private app.Em8000.Override.Em8000OverrideController MyEm8000OverrideController = null;
        private bool MyIsOnLostEm8000Leg = false;
        private Em8000ItemHolder MyEm8000ItemHolder = null;
        /// <summary>
        /// This list has no initializer here, so it is null until assigned.
        /// </summary>
        private System.Collections.Generic.List<Em8000BreakablePratformController> MyBreakablePlatformList;
        private app.Em8010.Em8010Core MyEm8010Core = null;
        private System.Collections.Generic.List<app.AI.AIMapDynamicExtraLinkController> MyEm8000AlwaysActiveDynamicLinkList = null;
        private WpScissors MyWpScissors = null;
        private Em3000ActionController.Dev_AddBlendDamageDraw Dev_AddBlendDamageDrawProcess = null;
        private EnemyRankManager MyEnemyRankManager = null;
        private GameEventActionController MyGameEventActionController = null;
        private app.Em8000.Em8000AroundTargetAgent MyEm8000AroundTargetAgent = null;
        private app.Em8000.Em8000ChainsawDamageSensor MyEm8000ChainsawDamageSensor = null;

        /// <summary>
        /// Because this handler is static, it is shared by every Em3000ActionController instance
        /// rather than held per enemy.
        /// </summary>
        private static System.Action<EnemyActionController.ResistResultSet> ResistResultSetHandler = null;
    }
}
