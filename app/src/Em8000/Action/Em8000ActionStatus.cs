/*
 * Holds the mutable action state of one enemy, which its action code reads and writes. Most
 * members are plain flags, timers, targets and parameters. Status queries such as IsWalkAction do
 * not store anything: they ask the command-action container passed to the constructor whether the
 * action under a fixed key is running. The constructor also looks up two prop managers by object
 * ID through the ObjectManager singleton. destroy drops the container and manager references, so
 * the action queries must not be read after it runs.
 */
using app;
using app.Em3000;

using via;

namespace app.Em8000.Action {
    public class Em8000ActionStatus {
        /// <summary>
        /// Supplied by the constructor and never replaced except by destroy. Every Is*Action query
        /// dereferences it directly, so it must be non-null while those properties are in use.
        /// </summary>
        private CommandActionContainer<int, EnemyCommandActionBase> MyCommandActionContainer;
        private Em3000OverrideActionController MyOverrideActionController;

        /// <summary>
        /// Stays null if the ObjectManager singleton does not exist yet or no prop with the
        /// matching ID is found at construction time. Readers of ActionPointManager have to allow
        /// for null.
        /// </summary>
        private Em8000ActionPointManager MyActionPointManager = null;
        /// <summary>
        /// Resolved the same way as MyActionPointManager and can be null for the same reasons.
        /// </summary>
        private Em8000ActionPointCorpsebagGroupManager MyActionPointCorpsebagGroupManager = null;

        /// <summary>
        /// Starts at None and is changed only through the DebugMode setter.
        /// </summary>
        private DebugModeType MyDebugMode = DebugModeType.None;

        /// <summary>
        /// This and MyIsCloseCoreInActionEnd are the only flags that start as true. Every other
        /// bool field starts as false.
        /// </summary>
        private bool                      MyIsLegCutAble = true;
        private bool                      MyIsCloseCoreInActionEnd = true;
        /// <summary>
        /// Holds a value of the nested Mode enum. None means no mode has been set through
        /// CurrentMode yet.
        /// </summary>
        private Mode                      MyMode = Mode.None;
        private Direction                 MyKneeDownAttackDirection = Direction.None;
        /// <summary>
        /// Has no initializer, so it starts at the zero value of Em8000KneeDown.KneeDownAttackType.
        /// Reads and writes go through LockObj.
        /// </summary>
        private Em8000KneeDown.KneeDownAttackType MyKneeDownAttackType;
        private bool MyIsDownAttackAble = false;
        private bool MyIsAttackAble = false;
        private bool MyIsPlayerInRoom = false;
        private bool MyIsNextExtraLink = false;
        private bool MyIsInClimbArea = false;
        private bool MyIsInDescendArea = false;
        private bool MyIsAppear = false;
        private bool MyIsKeepDelayFrame = false;
        private bool MyIsDead = false;
        private bool MyIsAttackHitToPlayer = false;
        private bool MyIsKneeDownAttackAble = false;
        private bool MyIsRestAble = false;
        private bool MyIsComboAble = false;
        private bool MyIsGrappleAble = false;
        private bool MyIsPlayerDead = false;
        private bool MyIsModeChangeToHand = false;
        private bool MyIsAppearStart = false;
        private bool MyIsInBreakPlatformZone = false;
        private bool MyIsPlayerInBreakPlatformZone = false;
        private bool MyIsCheckAbleBreakPlarform = false;
        private bool MyIsBreakAblePlatform = false;
        /// <summary>
        /// Read and written under LockObj, together with MyDamageCount. This lets a flag change and
        /// the running damage total stay consistent across threads when callers use the properties.
        /// </summary>
        private bool MyIsCountDamage = false;
        private bool MyIsDamageCancelAttackAble = false;
        private bool MyIsCrazyKneeDownAttackAble = false;
        private bool MyIsKneeDownAttack = false;
        private bool MyIsKneeDownDamage = false;
        private bool MyIsDamageInKneeDown = false;
        private bool MyIsGraspAble = false;
        private bool MyIsAttackHitToCorpsebag = false;
        private bool MyIsIgnorePlayerInRoom = false;
        private bool MyIsHittedStretcher = false;
        private bool MyIsHittedCorpsebag = false;
        private bool MyIsHitLegCutAttack = false;
        private bool MyIsInAroundPillarZone = false;
        private bool MyIsCuttingFinal = false;
        private bool MyIsCuttingHead = false;

        /// <summary>
        /// Only ever set from outside through DamageCount. This class never adds to it or resets
        /// it.
        /// </summary>
        private float MyDamageCount = 0f;

        /// <summary>
        /// Starts at 1, which leaves motion speed unscaled until a caller changes it.
        /// </summary>
        private float MyBaseMotionSpeed = 1f;

        /// <summary>
        /// Nullable, so a missing direction can be told apart from any real vector. It starts as
        /// null and is guarded by LockObj.
        /// </summary>
        private vec3? MyKneeDownDamageDirection = null;

        /// <summary>
        /// This and the other object targets start as null. They are set and cleared only by
        /// callers through their properties.
        /// </summary>
        private GameObject MyGetScissorsTarget = null;
        private GameObject MyBreakPlatformTarget = null;

        private Em8000Corpsebag MyGraspTarget = null;

        /// <summary>
        /// The four timers are created once with the object and exposed through get-only
        /// properties. Callers share and mutate these same instances instead of swapping in new
        /// ones.
        /// </summary>
        private TinyTimer MyAttackAbleTimer = new TinyTimer();
        private TinyTimer MyAngerTimer = new TinyTimer();
        private TinyTimer MyRestTimer = new TinyTimer();
        private TinyTimer MyBreakAblePlatformTimer = new TinyTimer();

        /// <summary>
        /// Unset until AttackParameterUnit is assigned, so it is null before the first assignment.
        /// </summary>
        private Em8000BattleDirective.ScissorsBattleParameter.ActionParameterUnitBase MyAttackParameterUnit;

        /// <summary>
        /// Guards only KneeDownAttackType, IsCountDamage, DamageCount and KneeDownDamageDirection.
        /// All other accessors read and write their fields without locking.
        /// </summary>
        private object LockObj = new object();

        /// <summary>
        /// Both arguments are stored as given without a null check. The two lookup blocks that
        /// follow each declare their own local go, so each lookup is independent.
        /// </summary>
        public Em8000ActionStatus(CommandActionContainer<int, EnemyCommandActionBase> commandActionContainer, Em3000OverrideActionController overrideActionController) {
            MyCommandActionContainer = commandActionContainer;
            MyOverrideActionController = overrideActionController;
            { GameObject go;
                // The singleton is checked before the call because findObject cannot be reached on
                // a missing instance. In that case go becomes null and the manager field keeps its
                // null default.
                go = (SingletonBehavior<ObjectManager>.Instance != null) ? SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Prop, "Em8000ActionPointManager")) : null;
                if (go != null) {
                    // getComponent runs only when a prop with the matching ID was found.
                    MyActionPointManager = go.getComponent<Em8000ActionPointManager>();
                }
            }
            { GameObject go;
                // Same guarded lookup as above, using a different prop ID.
                go = (SingletonBehavior<ObjectManager>.Instance != null) ? SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Prop, "Em8000ActionPointCorpsebagGroupManager")) : null;
                if (go != null) {
                    MyActionPointCorpsebagGroupManager = go.getComponent<Em8000ActionPointCorpsebagGroupManager>();
                }
            }
        }

        /// <summary>
        /// Returns whatever the constructor resolved, possibly null, or null after destroy.
        /// </summary>
        public Em8000ActionPointManager   ActionPointManager {
            get { return MyActionPointManager; }
        }
        public Em8000ActionPointCorpsebagGroupManager ActionPointCorpsebagGroupManager {
            get { return MyActionPointCorpsebagGroupManager; }
        }
        public DebugModeType DebugMode {
            get { return MyDebugMode; }
            set { MyDebugMode = value; }
        }
        /// <summary>
        /// CurrentMode is a plain, unvalidated field read and write, so any Mode value, including
        /// None, can be assigned.
        /// </summary>
        public Mode                       CurrentMode {
            get { return MyMode; }
            set { MyMode = value; }
        }
        /// <summary>
        /// The lock makes each individual get or set atomic with respect to the other locked
        /// members. It does not make a read followed by a write atomic.
        /// </summary>
        public Em8000KneeDown.KneeDownAttackType KneeDownAttackType {
            get { lock (LockObj) { return MyKneeDownAttackType; } }
            set { lock (LockObj) { MyKneeDownAttackType = value; } }
        }

        /// <summary>
        /// Each Is*Action property calls isActive on the container with a fixed integer key and
        /// returns that result unchanged. It therefore reflects the container's state at the moment
        /// of the call.
        /// </summary>
        public bool                       IsIdleAction {
            get { return MyCommandActionContainer.isActive(0); }
        }
        public bool                       IsAttackAction {
            get { return MyCommandActionContainer.isActive(28); }
        }
        public bool                       IsAppearAction {
            get { return MyCommandActionContainer.isActive(38); }
        }
        public bool                       IsBranchAction {
            get { return MyCommandActionContainer.isActive(29); }
        }
        public bool                       IsClimbAction {
            get { return MyCommandActionContainer.isActive(30); }
        }
        public bool                       IsDamageAction {
            get { return MyCommandActionContainer.isActive(31); }
        }
        public bool                       IsDeadAction {
            get { return MyCommandActionContainer.isActive(32); }
        }
        public bool                       IsDescendAction {
            get { return MyCommandActionContainer.isActive(33); }
        }
        public bool                       IsOpenDoorAction {
            get { return MyCommandActionContainer.isActive(16); }
        }
        /// <summary>
        /// Returns false unconditionally without asking the container, as IsTurnAction does as
        /// well.
        /// </summary>
        public bool                       IsStepInAction {
            get { return false; }
        }
        public bool                       IsTurnAction {
            get { return false; }
        }
        public bool                       IsWalkAction {
            get { return MyCommandActionContainer.isActive(34); }
        }
        public bool                       IsKneeDownAction {
            get { return MyCommandActionContainer.isActive(36); }
        }
        public bool                       IsCuttingCorpsebagAction {
            get { return MyCommandActionContainer.isActive(40); }
        }

        /// <summary>
        /// True when either prop-hit flag is set. Clearing one flag leaves this true as long as the
        /// other flag is still set.
        /// </summary>
        public bool                       IsHittedByProps {
            get { return IsHittedStretcher || IsHittedCorpsebag; }
        }
        /// <summary>
        /// Mirrors IsDamageAction, so it follows the container's state and not a stored flag.
        /// </summary>
        public bool                       IsDamage {
            get { return IsDamageAction; }
        }
        public bool                       IsDownAttackAble {
            get { return MyIsDownAttackAble; }
            set { MyIsDownAttackAble = value; }
        }
        public bool                       IsAttackAble {
            get { return MyIsAttackAble; }
            set { MyIsAttackAble = value; }
        }
        public bool                       IsPlayerInRoom {
            get { return MyIsPlayerInRoom; }
            set { MyIsPlayerInRoom = value; }
        }
        public bool                       IsNextExtraLink {
            get { return MyIsNextExtraLink; }
            set { MyIsNextExtraLink = value; }
        }
        public bool                       IsInClimbArea {
            get { return MyIsInClimbArea; }
            set { MyIsInClimbArea = value; }
        }
        public bool                       IsInDescendArea {
            get { return MyIsInDescendArea; }
            set { MyIsInDescendArea = value; }
        }
        public bool                       IsAppear {
            get { return MyIsAppear; }
            set { MyIsAppear = value; }
        }
        /// <summary>
        /// Because IsStepInAction is always false, the result depends only on the walk, climb and
        /// descend queries. For example, an active climb with no walk makes this true.
        /// </summary>
        public bool                       IsMove {
            get { return IsWalkAction || IsStepInAction || IsClimbAction || IsDescendAction; }
        }
        public bool                       IsKeepDelayFrame {
            get { return MyIsKeepDelayFrame; }
            set { MyIsKeepDelayFrame = value; }
        }
        public bool                       IsDead {
            get { return MyIsDead; }
            set { MyIsDead = value; }
        }
        public bool                       IsAttackHitToPlayer {
            get { return MyIsAttackHitToPlayer; }
            set { MyIsAttackHitToPlayer = value; }
        }
        public bool                       IsKneeDownAttackAble {
            get { return MyIsKneeDownAttackAble; }
            set { MyIsKneeDownAttackAble = value; }
        }
        public bool                       IsRestAble {
            get { return MyIsRestAble; }
            set { MyIsRestAble = value; }
        }
        public bool                       IsComboAble {
            get { return MyIsComboAble; }
            set { MyIsComboAble = value; }
        }
        public bool                       IsGrappleAble {
            get { return MyIsGrappleAble; }
            set { MyIsGrappleAble = value; }
        }
        public bool                       IsPlayerDead {
            get { return MyIsPlayerDead; }
            set { MyIsPlayerDead = value; }
        }
        public bool                       IsModeChangeToHand {
            get { return MyIsModeChangeToHand; }
            set { MyIsModeChangeToHand = value; }
        }
        public bool                       IsAppearStart {
            get { return MyIsAppearStart; }
            set { MyIsAppearStart = value; }
        }
        public bool                       IsInBreakPlatformZone {
            get { return MyIsInBreakPlatformZone; }
            set { MyIsInBreakPlatformZone = value; }
        }
        public bool                       IsPlayerInBreakPlatformZone {
            get { return MyIsPlayerInBreakPlatformZone; }
            set { MyIsPlayerInBreakPlatformZone = value; }
        }
        public bool IsBreakAblePlatform {
            get { return MyIsBreakAblePlatform; }
            set { MyIsBreakAblePlatform = value; }
        }
        public bool                       IsCheckAbleBreakPlarform {
            get { return MyIsCheckAbleBreakPlarform; }
            set { MyIsCheckAbleBreakPlarform = value; }
        }
        /// <summary>
        /// Locked in the same way as DamageCount, so the flag and the total can each be read or
        /// written safely from different threads.
        /// </summary>
        public bool IsCountDamage {
            get { lock (LockObj) { return MyIsCountDamage; } }
            set { lock (LockObj) { MyIsCountDamage = value; } }
        }
        public bool                       IsDamageCancelAttackAble {
            get { return MyIsDamageCancelAttackAble; }
            set { MyIsDamageCancelAttackAble = value; }
        }
        public bool IsCrazyKneeDownAttackAble {
            get { return MyIsCrazyKneeDownAttackAble; }
            set { MyIsCrazyKneeDownAttackAble = value; }
        }
        public bool                       IsKneeDownAttack {
            get { return MyIsKneeDownAttack; }
            set { MyIsKneeDownAttack = value; }
        }
        public bool                       IsKneeDownDamage {
            get { return MyIsKneeDownDamage; }
            set { MyIsKneeDownDamage = value; }
        }
        /// <summary>
        /// Backed by MyIsDamageInKneeDown, whose field name differs from this property's name.
        /// </summary>
        public bool                       IsNeedDamageActionInKneeDown {
            get { return MyIsDamageInKneeDown; }
            set { MyIsDamageInKneeDown = value; }
        }
        public bool                       IsGraspAble {
            get { return MyIsGraspAble; }
            set { MyIsGraspAble = value; }
        }
        public bool IsAttackHitToCorpsebag {
            get { return MyIsAttackHitToCorpsebag; }
            set { MyIsAttackHitToCorpsebag = value; }
        }
        public bool                       IsIgnorePlayerInRoom {
            get { return MyIsIgnorePlayerInRoom; }
            set { MyIsIgnorePlayerInRoom = value; }
        }
        public bool IsLegCutAble {
            get { return MyIsLegCutAble; }
            set { MyIsLegCutAble = value; }
        }
        public bool IsHittedStretcher {
            get { return MyIsHittedStretcher; }
            set { MyIsHittedStretcher = value; }
        }
        public bool IsHittedCorpsebag {
            get { return MyIsHittedCorpsebag; }
            set { MyIsHittedCorpsebag = value; }
        }
        public bool                       IsHitLegCutAttack {
            get { return MyIsHitLegCutAttack; }
            set { MyIsHitLegCutAttack = value; }
        }
        public bool IsInAroundPillarZone {
            get { return MyIsInAroundPillarZone; }
            set { MyIsInAroundPillarZone = value; }
        }
        public bool IsCuttingFinal {
            get { return MyIsCuttingFinal; }
            set { MyIsCuttingFinal = value; }
        }
        public bool IsCuttingHead {
            get { return MyIsCuttingHead; }
            set { MyIsCuttingHead = value; }
        }

        public bool                       IsCloseCoreInActionEnd {
            get { return MyIsCloseCoreInActionEnd; }
            set { MyIsCloseCoreInActionEnd = value; }
        }

        /// <summary>
        /// The value is stored exactly as written, with no clamping. Callers that accumulate damage
        /// do a read, add and write through separate locked calls.
        /// </summary>
        public float                      DamageCount {
            get { lock (LockObj) { return MyDamageCount; } }
            set { lock (LockObj) { MyDamageCount = value; } }
        }
        public float                      BaseMotionSpeed {
            get { return MyBaseMotionSpeed; }
            set { MyBaseMotionSpeed = value; }
        }
        /// <summary>
        /// Assigning null clears the stored direction. Readers should check HasValue before using
        /// it.
        /// </summary>
        public vec3?                      KneeDownDamageDirection {
            get { lock (LockObj) { return MyKneeDownDamageDirection; } }
            set { lock (LockObj) { MyKneeDownDamageDirection = value; } }
        }
        public Direction                  KneeDownAttackDirection {
            get { return MyKneeDownAttackDirection; }
            set { MyKneeDownAttackDirection = value; }
        }
        /// <summary>
        /// Get-only, so the timer reference cannot be replaced. Only the state of the existing
        /// timer can change.
        /// </summary>
        public TinyTimer                  AttackAbleTimer {
            get { return MyAttackAbleTimer; }
        }
        public TinyTimer                  AngerTimer {
            get { return MyAngerTimer; }
        }
        public TinyTimer                  RestTimer {
            get { return MyRestTimer; }
        }
        public TinyTimer                  BreakAblePlatformTimer {
            get { return MyBreakAblePlatformTimer; }
        }
        /// <summary>
        /// Each of these object targets is a plain reference that callers assign or clear. No
        /// validation or lifetime tracking happens here.
        /// </summary>
        public GameObject                 GetScissorsTarget {
            get { return MyGetScissorsTarget; }
            set { MyGetScissorsTarget = value; }
        }
        public GameObject                 BreakPlatformTarget {
            get { return MyBreakPlatformTarget; }
            set { MyBreakPlatformTarget = value; }
        }
        /// <summary>
        /// Typed as Em8000Corpsebag and not GameObject, so callers get the component directly.
        /// </summary>
        public Em8000Corpsebag GraspTarget {
            get { return MyGraspTarget; }
            set { MyGraspTarget = value; }
        }
        public Em8000BattleDirective.ScissorsBattleParameter.ActionParameterUnitBase AttackParameterUnit {
            get { return MyAttackParameterUnit; }
            set { MyAttackParameterUnit = value; }
        }

        /// <summary>
        /// Nulls the container, the controller and both managers. After this, any Is*Action query,
        /// and IsMove or IsDamage, throws a NullReferenceException. Flags, timers and targets keep
        /// their last values.
        /// </summary>
        public void                       destroy() {
            MyCommandActionContainer = null;
            MyOverrideActionController = null;
            MyActionPointManager = null;
            MyActionPointCorpsebagGroupManager = null;
        }

        /// <summary>
        /// Has implicit values: None is 0, Idle is 1, Climb is 2 and Descend is 3.
        /// </summary>
        public enum DebugModeType {
            None = 0,
            Idle,
            Climb,
            Descend
        }

        /// <summary>
        /// Uses uint as its underlying type, with implicit values None 0, Axe 1, Hand 2 and Scissor
        /// 3.
        /// </summary>
        public enum Mode : uint {
            None = 0,
            Axe,
            Hand,
            Scissor,
        }

        /// <summary>
        /// None is 0, followed by Front 1, Back 2, Left 3 and Right 4. KneeDownAttackDirection
        /// starts at None.
        /// </summary>
        public enum Direction {
            None = 0,
            Front,
            Back,
            Left,
            Right,
        }
    }
}
