/*
 * Chooses and plays motions for a character's base layer from requested motion groups. request or
 * requestToLoop stores a group ID. The next update picks, among the group's connection and loop
 * motions, the one whose similarity data best fits the currently dominant motion and frame,
 * preferring matching root speed and direction. It then plays that pick as a motion or FSM state,
 * either at once or when the owner task starts. checkTransition, hooked to the layer's
 * TransitionEvent, accepts only the change it set and writes its start time; outside a motion
 * group scope, any other change ends handling. lateUpdate fades foot locks taken at motion
 * changes, and doStart must run before any of this.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using via.attribute;

namespace app
{

/// <summary>
/// All state lives in instance fields, including many reusable scratch objects such as
/// TempMotionInfo and TempCompMotionIDSet. Helpers and iterators overwrite these shared objects on
/// each call, so a value read from one must be used or copied before the next query runs.
/// </summary>
[UpdateOrder( -5 )]
public class SmoothAnimator : DoomsBehavior
{
    /// <summary>
    /// This is the fade-out time for a foot lock. It is passed to TinyTimer.set when the lock is
    /// released.
    /// </summary>
    private static readonly float FreeLockSec = 0.25f;

    /// <summary>
    /// Speed threshold for the direction check in checkSimilarity. Both the current and the
    /// candidate speed must exceed it before direction is compared. For example, speeds 0.5 and 3.0
    /// skip the direction check and count as matching in direction.
    /// </summary>
    private static readonly float IgnoreDirectionSpeed = 0.75f;

    /// <summary>
    /// ID of the append-data entry that holds MotionExtraData. The same ID is used to read a
    /// target's sample ID, the speed and direction array, and the foot status array.
    /// </summary>
    private static readonly uint MotionExtraDataID = 0;
    private static readonly uint PropNameSimilarityStartFrame = via.str.makeHash( "SimilarityStartFrame" );
    /// <summary>
    /// Property hash of the packed similarity array. checkSimilarity reads it from the playing
    /// node, and getSimilarityFromFrame decodes it.
    /// </summary>
    private static readonly uint PropNameHashSimilarity = via.str.makeHash( "SimilarityValues" );
    /// <summary>
    /// Property hash of the per-frame packed root speed and move direction array.
    /// getSpeedAndDirectionCommon decodes it.
    /// </summary>
    private static readonly uint PropNameHashRootSppedAndMoveDir = via.str.makeHash( "RootSpeedAndMoveDir" );

    /// <summary>
    /// 接続アニメーションで、デフォルトの補間フレーム数
    /// </summary>
    private static readonly float DefaultTransitionDuration = 20f;

    /// <summary>
    /// 方向の近似の際の境界値
    /// </summary>
    private static readonly float DirectionNearBoder = 45f;

    // シリアライズ対象

    [DataMember]
    private List<MotionGroupTable> MotionGroupTables = new List< MotionGroupTable >();

    /// <summary>
    /// Wrapper for each serialized transition table reference. doStart skips entries whose wrapper
    /// or table is null.
    /// </summary>
    private class TransitionTableSetting
    {
        /// <summary>
        /// Null until assigned in the serialized data; doStart skips a null table.
        /// </summary>
        public SmoothAnimatorTransitionTable TransitionTable = null;
    }

    /// <summary>
    /// doStart merges these into TransitionSettings. When the list is empty,
    /// setRequestOptionFromConnectionTable returns before doing any lookup.
    /// </summary>
    [DataMember]
    private List<TransitionTableSetting> TransitionTables = new List<TransitionTableSetting>();

    /// <summary>
    /// Enables the trace output from createDebugText, showConnectionInfo and the End branch of
    /// checkTransition.
    /// </summary>
    [DataMember]
    private bool IsDebugDraw = false;

    /// <summary>
    /// Enables per-candidate trace lines in startTransition, transitToLoop and checkSimilarity.
    /// Each line shows frame, dissimilarity, speed, direction and foot fix status.
    /// </summary>
    [VolatileDataMember]
    private bool IsDebugDetailTrace = false;

    /// <summary>
    /// Component-wide switch, ORed with the group's own flag. When set, startTransition begins the
    /// target at frame 0, raised to minStartFrame.
    /// </summary>
    [DataMember]
    private bool IsDisableAdjustStartFrame = false;

    /// <summary>
    /// Only silences the error from errorNotFoundTarget. The fallback to the first resolved motion
    /// still happens.
    /// </summary>
    [DataMember]
    private bool IsDisableNotFoundSimilarity = false;

    // シリアライズ対象ここまで

    /// <summary>
    /// 取得したテーブルのバージョンの数値が最も低いバージョンを保持し、それに合わせて処理を調整する
    /// </summary>
    private int TableVersion = -1;

    /// <summary>
    /// Reused builder. Each user resets Length to 0 before appending, so its content is only valid
    /// until the next helper writes to it.
    /// </summary>
    private StringBuilder      DebugText  = new StringBuilder();
    /// <summary>
    /// Shared by createDebugText, showConnectionInfo and createTraceDetailCommon. Text built by one
    /// of them is overwritten by the next.
    /// </summary>
    private StringBuilder      LogBuilder = new StringBuilder();

    /// <summary>
    /// Describes the group being played. TargetGroup holds the current group. OldGroup is a copy
    /// taken at the start of every update, and getTransitionSetting uses it as the source side of a
    /// lookup.
    /// </summary>
    public class ExecutingGroup
    {
        /// <summary>
        /// Null means no group is active. Every group-dependent property then reports false.
        /// </summary>
        public MotionGroupTable.Group   Group = null;

        /// <summary>
        /// Set together with Group in startTransition and startLoopTransition. getLoopMotion reads
        /// it whenever Group is non-null.
        /// </summary>
        public MotionGroupID            ID = null;

        public uint                     TagHash = 0u;

        public string                   Tag = null;

        /// <summary>
        /// Called by quitHandling and, while unhandled, at the end of each update.
        /// </summary>
        public void clear()
        {
            Group = null;
            ID = null;
            TagHash = 0u;
            Tag = null;
        }

        /// <summary>
        /// Returns the group's loop motion for the ID's loop type, or null when no group is set.
        /// </summary>
        public MotionGroupTable.MotionInfo getLoopMotion()
        {
            if( Group == null ) return null;

            return Group.getLoopMotion( ID.loopType );
        }


        /// <summary>
        /// Shallow copy: dest shares the same Group and ID references.
        /// </summary>
        public void copyTo( ExecutingGroup dest )
        {
            dest.Group = Group;
            dest.ID = ID;
            dest.TagHash = TagHash;
            dest.Tag = Tag;
        }

        public override string ToString()
        {
            if( Group == null ) return "(None)";

            return Group.ToString();
        }
    }

    // 状態
    enum State
    {
        /// <summary>
        /// Initial state. update does nothing in it, and isHandling reports true because only
        /// Unhandling counts as not handling.
        /// </summary>
        Start,
        Requested,
        RequestedLoop,
        Transiting,
        TransitingLoop,
        EndTransition,
        /// <summary>
        /// Set only by quitHandling. While in this state, update clears TargetGroup every frame,
        /// and only a new request leaves it.
        /// </summary>
        Unhandling,
    }

    /// <summary>
    /// 全てのMotionGroupTableに含まれるデータ
    /// </summary>
    private Dictionary<Guid, MotionGroupTable.Group> MotionGroups = new Dictionary<Guid, MotionGroupTable.Group>();
    /// <summary>
    /// MotionGroupの中でタグが指定されているグループの、MotionGroupIDに対するタグのハッシュ値
    /// </summary>
    private Dictionary<MotionGroupID, uint>          MotionGroupTags = new Dictionary<MotionGroupID, uint>();

    /// <summary>
    /// 全てのSmoothAnimatorTransitionTableに含まれる遷移設定データ
    /// </summary>
    private Dictionary<SmoothAnimatorTransitionTable.Item, SmoothAnimatorTransitionTable.Setting>
    TransitionSettings = new Dictionary<SmoothAnimatorTransitionTable.Item, SmoothAnimatorTransitionTable.Setting>();
    /// <summary>
    /// The single key object that getTransitionSetting mutates for every TransitionSettings lookup.
    /// </summary>
    private SmoothAnimatorTransitionTable.SearchKey SearchKeyForTransition = new SmoothAnimatorTransitionTable.SearchKey();

    /// <summary>
    /// Interpolation settings for one transition. request copies the caller's instance into
    /// SavedRequestOption, so the caller may change or reuse its own object after the call.
    /// </summary>
    public class RequestOption
    {
        public via.motion.InterpolationMode InterpolationMode = via.motion.InterpolationMode.Spherical;
        /// <summary>
        /// Default blend length in frames. setMotion and setState also fall back to it when no
        /// option is pending.
        /// </summary>
        public float InterpolationFrame = SmoothAnimator.DefaultTransitionDuration;

        public void copyTo( RequestOption dest )
        {
            dest.InterpolationMode  = this.InterpolationMode;
            dest.InterpolationFrame = this.InterpolationFrame;
        }

        public void clear()
        {
            InterpolationMode  = via.motion.InterpolationMode.Spherical;
            InterpolationFrame = SmoothAnimator.DefaultTransitionDuration;
        }
    }

    /// <summary>
    /// Owned buffer that RequestedOption points to while an explicit option is pending.
    /// </summary>
    private RequestOption   SavedRequestOption = new RequestOption();
    /// <summary>
    /// Owned buffer filled by setRequestOptionFromConnectionTable. RequestOptionFromTransitionTable
    /// points to it while a table option is pending.
    /// </summary>
    private RequestOption   SavedRequestOptionFromTransitionTable = new RequestOption();

    // リクエスト情報
    private MotionGroupID   RequestedGroupID = null;
    /// <summary>
    /// Non-null only from an accepted request with an option until the next setState or setMotion.
    /// It takes priority over the transition-table option.
    /// </summary>
    private RequestOption   RequestedOption = null;
    /// <summary>
    /// Set from the transition table when the target's motion starts. It is cleared by each new
    /// request, by clear(), and when setState or setMotion uses it.
    /// </summary>
    private RequestOption   RequestOptionFromTransitionTable = null;

    /// <summary>
    /// Drives the switch in update. hasRequest, isInConnection, isInCommonLoop and isHandling are
    /// all derived from it.
    /// </summary>
    private State           CurrentState = State.Start;

    // リクエスト情報の保管用、モーション再生時に参照
    private ExecutingGroup          TargetGroup = new ExecutingGroup();
    /// <summary>
    /// Copied from TargetGroup at the top of update. During startTransition it therefore still
    /// names the group that was playing before.
    /// </summary>
    private ExecutingGroup          OldGroup    = new ExecutingGroup();

    /// <summary>
    /// Reused parameter object passed to changeMotionApp by setMotion.
    /// </summary>
    private ChangeMotionParam       ChangeMotParam = new ChangeMotionParam();

    /// <summary>
    /// Scratch MotionInfo buffers. getMotions writes TempCompMotionInfo, end-frame reads use
    /// TempTargetMotionInfo, and TempMotionInfo serves resolution checks and debug names.
    /// </summary>
    private via.motion.MotionInfo   TempCurrentMotionInfo = new via.motion.MotionInfo();
    private via.motion.MotionInfo   TempCompMotionInfo = new via.motion.MotionInfo();
    private via.motion.MotionInfo   TempTargetMotionInfo = new via.motion.MotionInfo();
    private via.motion.MotionInfo   TempMotionInfo = new via.motion.MotionInfo();

    /// <summary>
    /// TempCompMotionIDSet is the single instance that getMotions yields. TempMotionIDSet is its
    /// internal lookup key.
    /// </summary>
    private MotionIDSet             TempCompMotionIDSet = new MotionIDSet();
    private MotionIDSet             TempMotionIDSet = new MotionIDSet();

    /// <summary>
    /// Buffers for checkSimilarity: the target's extra data, which gives the sample ID, and the
    /// connection table header read from the playing node.
    /// </summary>
    private MotionExtraData         TempMotionExtraData = new MotionExtraData();
    private MotionConnectionTable   TempMotionConnectionTable = new MotionConnectionTable();

    /// <summary>
    /// Holds the similarity array for the target currently being scored.
    /// </summary>
    private via.motion.AppendDataArrayInfo  TempConnectionTableArray = new via.motion.AppendDataArrayInfo();

    /// <summary>
    /// Holds the speed and direction array. It is cleared before each use because both overloads of
    /// getSpeedAndDirection share it.
    /// </summary>
    private via.motion.AppendDataArrayInfo  TempRootSppedAndMoveDirArray = new via.motion.AppendDataArrayInfo();

    /// <summary>
    /// Per-search results. The first is the best candidate that passed the speed rule, the second
    /// is the best by dissimilarity alone, and the third is the first motion that resolved. All
    /// three are cleared at the start of each search.
    /// </summary>
    private SimilarTargetInfo       TempMostSuitableTarget = new SimilarTargetInfo();
    private SimilarTargetInfo       TempSubSimilarTarget   = new SimilarTargetInfo();
    private SimilarTargetInfo       TempFirstTarget        = new SimilarTargetInfo();

    /// <summary>
    /// One candidate result. Its isSet flag tells whether the rest of the fields hold meaningful
    /// data.
    /// </summary>
    private class SimilarTargetInfo
    {
        public bool  isLoop { get; private set; }
        public MotionGroupTable.Candidate candidate { get; private set; }
        public float frame { get; private set; }
        public float dissimilarity { get; private set; }
        public MotionIDSet motionIDSet { get; private set; }
        public bool isSimilarSpeed { get; private set; }
        public bool isSimilarDirection { get; private set; }
        public bool isSet { get; private set; }

        /// <summary>
        /// Owns its own MotionIDSet, so set() copies into it and never keeps the shared instance
        /// yielded by getMotions.
        /// </summary>
        public SimilarTargetInfo()
        {
            motionIDSet = new MotionIDSet();
        }

        /// <summary>
        /// Marks the entry as set and copies the motion IDs, so later changes to the passed set do
        /// not affect it.
        /// </summary>
        public void set( bool _isLoop, MotionGroupTable.Candidate _candidate, float _frame, float _dissimilarity, MotionIDSet set, bool _isSimilarSpeed, bool _isSimilarDirection )
        {
            isSet = true;
            isLoop = _isLoop;
            candidate = _candidate;
            frame = _frame;
            dissimilarity = _dissimilarity;
            this.motionIDSet.copyFrom( set );
            isSimilarSpeed = _isSimilarSpeed;
            isSimilarDirection = _isSimilarDirection;
        }

        /// <summary>
        /// Returns to the unset state. The -1 dissimilarity is never compared while unset, because
        /// every comparison in checkSimilarity tests isSet first.
        /// </summary>
        public void clear()
        {
            isSet = false;
            isLoop = false;
            candidate = null;
            frame = 0f;
            dissimilarity = -1f;
            this.motionIDSet.BankID = 0;
            this.motionIDSet.MotionID = 0;
            this.motionIDSet.BankType = 0;
            isSimilarSpeed = false;
            isSimilarDirection = false;
        }

        /// <summary>
        /// Compares only the set flag and the motion IDs. Frame, dissimilarity and candidate are
        /// ignored, so the same motion reached at different frames counts as the same target.
        /// </summary>
        public bool isSame( SimilarTargetInfo other )
        {
            return isSet == other.isSet
                && motionIDSet.BankID == other.motionIDSet.BankID
                && motionIDSet.MotionID == other.motionIDSet.MotionID
                && motionIDSet.BankType == other.motionIDSet.BankType;
        }
    }

    /// <summary>
    /// 接続先のモーションをセットするのに使用するパラメータ
    /// </summary>
    private MotionIDSet            SetMotionIDSet = new MotionIDSet();
    /// <summary>
    /// Non-null when the pending set is an FSM state rather than a direct motion. checkTransition
    /// uses it to choose how to verify the change and where the start time comes from.
    /// </summary>
    private string                 SetStateName = null;
    /// <summary>
    /// -1 means no set is pending; isSetMotion tests for a value of 0 or more. Otherwise it holds
    /// the normalized start time that checkTransition writes to the layer.
    /// </summary>
    private float SetNormalizedTime = -1f;
    /// <summary>
    /// Filled by playFromNormalizedTime and read by setState, either at once or from a deferred
    /// task-start handler.
    /// </summary>
    private via.fsm.SetStateInfo   SetStateInfo   = new via.fsm.SetStateInfo();

    /// <summary>
    /// Buffers for getFootStatus. createTraceDetail also reuses FootStatusArrayInfo and clears it
    /// first.
    /// </summary>
    private via.motion.MotionInfo          FootStatusMotionInfo  = new via.motion.MotionInfo();
    private via.motion.AppendDataArrayInfo FootStatusArrayInfo   = new via.motion.AppendDataArrayInfo();
    /// <summary>
    /// Fade-out timers for each foot. When a timer is set, that foot's lock is fading and will be
    /// freed when the timer completes.
    /// </summary>
    private TinyTimer LeftLockTimer = new TinyTimer();
    private TinyTimer RightLockTimer = new TinyTimer();
    /// <summary>
    /// Foot contact status read at the start of update. It is null when the playing motion has no
    /// foot data, and then prepareFootLock and requestFootLockForBAC do nothing.
    /// </summary>
    private MotionExtraData.ContactStatus? CurrentFootStatus = null;
    /// <summary>
    /// Rotation weight used when a lock starts. It is also the starting value that updateFootLock
    /// scales down during the fade.
    /// </summary>
    [DataMember]
    public float MaxFootLockRotRatio = 1.0f;

    /// <summary>
    /// モーションごとの次の開始正規化時間の候補
    /// </summary>
    private Dictionary<MotionIDSet, float> NextNormalizeTimeCandidates = new Dictionary<MotionIDSet, float>();

    /// <summary>
    /// Mutable key of bank ID, motion ID and bank type, used in NextNormalizeTimeCandidates. A key
    /// must not change after insertion, so addNextNormalizeTimeCandidate inserts a fresh copy.
    /// </summary>
    private class MotionIDSet
    {
        public uint BankID;
        public uint MotionID;
        public uint BankType;

        public MotionIDSet()
        {

        }

        /// <summary>
        /// Copy constructor used for dictionary keys, so the stored key is independent of the
        /// shared yielded instance.
        /// </summary>
        public MotionIDSet( MotionIDSet src )
        {
            copyFrom( src );
        }

        /// <summary>
        /// Copies the three IDs one field at a time; no reference to src is kept.
        /// </summary>
        public void copyFrom( MotionIDSet src )
        {
            BankID = src.BankID;
            MotionID = src.MotionID;
            BankType = src.BankType;
        }

        /// <summary>
        /// Typed overload; a null argument gives false instead of throwing.
        /// </summary>
        public bool Equals( MotionIDSet src )
        {
            if( src == null ) return false;
            return isSame( src );
        }

        public override bool Equals( object obj )
        {
            if( obj == null ) return false;

            var src = obj as MotionIDSet;
            if( src == null ) return false;

            return isSame( src );
        }

        public override int GetHashCode()
        {
            // XOR makes sets with their IDs swapped hash the same. Equality still compares each
            // field separately.
            return (int)( BankID ^ MotionID ^ BankType );
        }

        private bool isSame( MotionIDSet src )
        {
            return BankID == src.BankID
                && MotionID == src.MotionID
                && BankType == src.BankType;
        }
    }

    // 遷移がされているかどうか
    public bool hasRequest { get { return CurrentState == State.Requested || CurrentState == State.RequestedLoop; } }


    // 遷移が終了したかどうか
    public bool isExecuting
    {
        // True from the moment a group is assigned until its last non-loop motion reaches its end.
        // While the loop motion plays, the group keeps counting as executing.
        get
        {
            if( TargetGroup.Group == null ) return false;

            return !isEndExecuting;
        }
    }

    public bool isEndExecuting
    {
        // Requires the final motion of the group, a non-looping layer, and the layer reporting the
        // end of its motion.
        get
        {
            if( ! isInLastMotionOfGroup ) return false;

            var layer = Motion.Layer[ baseLayer ];
            if( layer.Loop ) return false;

            return layer.StateEndOfMotion;
        }
    }

    public bool isNearlyEndExecuting
    {
        // Example: with EndFrame 100 and Frame 85, 15 frames remain, which is under 20, so this
        // reports true.
        get
        {
            if( ! isInLastMotionOfGroup ) return false;

            var layer = Motion.Layer[ baseLayer ];
            if( layer.Loop ) return false;

            // A motion counts as nearly finished once fewer than the default blend frames remain.
            // In that window, a request for the same group is accepted.
            return layer.EndFrame - layer.Frame < DefaultTransitionDuration;
        }
    }

    /// <summary>
    /// Set in checkTransition on every Before event. It is true only when a pending set exists
    /// while the state is Transiting.
    /// </summary>
    public bool isInFirstMotionOfConnection { get; private set; } = false;
    public bool isInConnection
    {
        // True while connection motions play. For a group without a loop motion, EndTransition
        // also counts, because its connection motion is the final one.
        get
        {
            if( TargetGroup.Group == null ) return false;

            if( CurrentState == State.Transiting ) return true;

            if( !hasTargetGroupLoopMotion() && CurrentState == State.EndTransition ) return true;

            return false;
        }
    }

    /// <summary>
    /// isInCommonLoopで使用するのでupdateの先頭で更新
    /// </summary>
    private bool IsOldInCommonLoop = false;

    public bool isInCommonLoop
    {
        // True once a group that uses a loop motion has started its loop, in TransitingLoop or
        // EndTransition.
        get
        {
            if( !hasTargetGroupLoopMotion() ) return false;

            return CurrentState == State.TransitingLoop || CurrentState == State.EndTransition;
        }
    }

    public bool isInLoopMotion
    {
        // Reads the base layer's loop flag, but only while a group is set.
        get
        {
            if( TargetGroup.Group == null ) return false;
            var layer = Motion.Layer[ baseLayer ];
            return layer.Loop;
        }
    }
    /// <summary>
    /// Any state except Unhandling counts, including the initial Start state.
    /// </summary>
    public bool isHandling { get { return CurrentState != State.Unhandling; } }

    public bool isExecutingCommandForTester { get { return CurrentState == State.EndTransition; } }

    /// <summary>
    /// Null once the group has ended or when no group is set.
    /// </summary>
    public MotionGroupID executingGroupID { get { return isExecuting ? TargetGroup.ID : null; } }

    /// <summary>
    /// Each of these three reports false when no group is set, and otherwise compares the group's
    /// move type.
    /// </summary>
    public bool IsIdle { get { return TargetGroup.Group == null ? false : TargetGroup.Group.moveType == MotionGroupTable.MoveTypeEnum.Idle; } }
    public bool IsWalk { get { return TargetGroup.Group == null ? false : TargetGroup.Group.moveType == MotionGroupTable.MoveTypeEnum.Walk; } }
    public bool IsRun  { get { return TargetGroup.Group == null ? false : TargetGroup.Group.moveType == MotionGroupTable.MoveTypeEnum.Run; } }

    // モーション再生をセットしていたのかどうか
    private bool IsSetMotionAccepted = false;

    // モーション再生のセットができているのかどうか
    private bool isSetMotion { get { return SetNormalizedTime >= 0f; } }

    /// <summary>
    /// Layer index used by every motion and FSM query. It is 0 when no character status component
    /// was found in doStart.
    /// </summary>
    private int baseLayer { get { return CharaStatus == null ? 0 : CharaStatus.baseLayer; } }

    private ICharacterStatus CharaStatus = null;

    /// <summary>
    /// Set by the deferred setState and setMotion handlers. The TaskStarted handler in doStart
    /// quits handling when the flag is still false, and then resets it.
    /// </summary>
    bool IsSetTransitionOnTaskStarted = false;

    /// <summary>
    /// True only while in a connection, once checkTransition has marked the current motion as the
    /// last candidate.
    /// </summary>
    private bool isInLastMotionOfConnection
    {
        get
        {
            if( !this.isInConnection ) return false;
            return IsInLastMotionOfCandidate;
        }
    }

    // 現在の再生がグループの最後のモーションかどうか
    // グループにループモーションがない場合は、isInLastMotionOfConnectionと同じ
    // グループにループモーションがある場合は、厳密にはループモーションの途中でもisInLastMotionOfConnectionがtrueになることがあり得るので、
    // ここで弾く
    private bool isInLastMotionOfGroup
    {
        // Uses the connection rule for groups without a loop motion. For groups with a loop
        // motion, it only counts once the common loop has been entered.
        get
        {
            if( TargetGroup.Group == null ) return false;

            if( hasTargetGroupLoopMotion() )
            {
                if( !isInCommonLoop ) return false;
                return IsInLastMotionOfCandidate;
            }
            else
            {
                return isInLastMotionOfConnection;
            }
        }
    }

    // 候補モーションが最後のモーションかどうか
    // モーションの終了まで再生し切らないと、最後のモーションに移行しない
    // 1フレーム前に最後のモーションに到達することがあったので、そうならないようにするために付加
    private bool IsInLastMotionOfCandidate = false;

    /// <summary>
    /// Set by requestMotionGroupScopeEnd. It is cleared at the start of each update and by
    /// quitHandling, so it lasts only until the next update.
    /// </summary>
    private bool IsRequestMotionGroupScopeEnd = false;
    /// <summary>
    /// FSM state prefix under which motion changes that this component did not set are tolerated.
    /// Null means no scope. startTransition, startLoopTransition and playFromNormalizedTime reset
    /// it.
    /// </summary>
    private string MotionGroupScope = null;

    bool hasMotionGroupScope { get { return MotionGroupScope != null; } }

    // 足を固定化しているかどうか
    private bool IsLeftLock     = false;
    /// <summary>
    /// IsLeftLock and IsRightLock mark a held lock. The FromExternal flags mark locks requested
    /// through requestFootLockForBAC, and they keep updateFootLock active even when
    /// IsFootLockOnTrans is false.
    /// </summary>
    private bool IsRightLock    = false;
    private bool IsLeftLockFromExternal     = false;
    private bool IsRightLockFromExternal    = false;
    /// <summary>
    /// Enables locking feet at each accepted motion change in prepareFootLock.
    /// </summary>
    [DataMember]
    private bool IsFootLockOnTrans = false;


    /// <summary>
    /// Queues a transition into the group; the motion is chosen in the next update by
    /// startTransition. A null ID or a rejection by isAcceptRequest returns false and leaves any
    /// earlier pending request in place. A later accepted call in the same frame replaces the
    /// earlier one.
    /// </summary>
    public bool request( MotionGroupID id, RequestOption option=null )
    {
        if( id == null ) return false;

        if( ! isAcceptRequest( id ) ) return false;

        RequestedGroupID = id;

        if( option != null )
        {
            option.copyTo( SavedRequestOption );
            RequestedOption = SavedRequestOption;
        }
        else
        {
            RequestedOption = null;
        }
        // Drops any table option from an earlier request. The table is looked up again for the new
        // target when its motion is chosen.
        RequestOptionFromTransitionTable = null;

        CurrentState = State.Requested;
        
        return true;
    }

    /// <summary>
    /// Same as request, but the next update goes through startLoopTransition. Connection candidates
    /// are skipped and the loop motion is searched directly.
    /// </summary>
    public bool requestToLoop( MotionGroupID id, RequestOption option=null )
    {
        if( id == null ) return false;

        if( ! isAcceptRequest( id ) ) return false;

        RequestedGroupID = id;

        if( option != null )
        {
            option.copyTo( SavedRequestOption );
            RequestedOption = SavedRequestOption;
        }
        else
        {
            RequestedOption = null;
        }
        RequestOptionFromTransitionTable = null;

        CurrentState = State.RequestedLoop;

        return true;
    }

    /// <summary>
    /// Tags are kept until clear(). startTransition and startLoopTransition copy a tag into
    /// TargetGroup only when the group starts, so tagging later does not affect a group already
    /// running.
    /// </summary>
    public void setTag( uint tagHash, params MotionGroupID[] ids )
    {
        foreach( var id in ids ) {
            if( id != null ) MotionGroupTags[ id ] = tagHash;
        }
    }

    public bool hasTag( MotionGroupID id )
    {
        return MotionGroupTags.ContainsKey( id );
    }

    /// <summary>
    /// Returns null when the ID has no tag, so a stored hash of 0 can be told apart from a missing
    /// tag.
    /// </summary>
    public uint? getTag( MotionGroupID id )
    {
        if( MotionGroupTags.ContainsKey( id ) ) return MotionGroupTags[ id ];

        return null;
    }

    /// <summary>
    /// Ends handling and drops tags and pending requests. The foot locks are freed first, so the
    /// fade-out started inside quitHandling finds no held lock. It needs doStart to have run,
    /// because freeFootLock writes to FootLocker.
    /// </summary>
    public void clear()
    {
        freeFootLock( true );
        freeFootLock( false );

        quitHandling();

        MotionGroupTags.Clear();

        RequestedGroupID = null;
        RequestedOption  = null;
        RequestOptionFromTransitionTable = null;

        OldGroup.clear();
    }

    /// <summary>
    /// When a scope is already set, this only warns and then replaces the scope.
    /// </summary>
    public void requestMotionGroupScopeBegin( string fsmStateName )
    {
        if( hasMotionGroupScope )
        {
            via.debug.warningLine( @"モーショングループのスコープが設定されている状態で設定しようとしました。layerStateName:{0} requestedState:{1}",
                                   MotionGroupScope, fsmStateName );
        }

        // The scope is the parent path of the FSM state. For example, "A.B.C" gives "A.B". A name
        // with no dot gives "", which is a prefix of every state name.
        int lastDotIdx = fsmStateName.LastIndexOf(".");
        if( lastDotIdx >= 0 )
        {
            MotionGroupScope = fsmStateName.Substring( 0, lastDotIdx );
        }
        else
        {
            MotionGroupScope = "";
        }
    }

    /// <summary>
    /// Only raises the flag. The scope is cleared inside checkTransition on the next motion change
    /// that this component did not set, and that change is also marked as the last motion.
    /// </summary>
    public bool requestMotionGroupScopeEnd()
    {
        if( !hasMotionGroupScope )
        {
            via.debug.warningLine( @"既にモーショングループのスコープが解除された状態で解除しようとしました" );
            return false;
        }

        IsRequestMotionGroupScopeEnd = true;
        return true;
    }

    /// <summary>
    /// 再生中のBAC用の足固定化の指示。SmoothAnimator側ではなく、BACのコードから呼ばれる
    /// </summary>
    /// <param name="isLeftLock"></param>
    public void requestFootLockForBAC( bool isLeftLock )
    {
        // Without foot contact data for the current frame, a lock request is ignored.
        if( !CurrentFootStatus.HasValue ) return;

        // If the foot is already locked, the lock is only marked as external, so updateFootLock
        // keeps running. The footprint is not saved again.
        if( isLeftLock )
        {
            if( IsLeftLock )
            {
                IsLeftLockFromExternal = true;
                return;
            }

            // A new lock is taken only when this frame's status shows that foot or toe fixed;
            // otherwise the request is dropped.
            if( MotionExtraData.isFootOrToeFix( CurrentFootStatus.Value, isLeft: true ) )
            {
                // Index 1 of FootLocker is the left foot and index 0 is the right foot. This
                // mapping holds throughout the class.
                FootLocker.IsLock[ 1 ] = true;
                FootLocker.LerpPos[ 1 ] = 1.0f;
                FootLocker.LerpRot[ 1 ] = MaxFootLockRotRatio;
                FootLocker.saveFootPrint( 1 );
                IsLeftLock = true;
                IsLeftLockFromExternal = true;
            }
        }
        else
        {
            if( IsRightLock )
            {
                IsRightLockFromExternal = true;
                return;
            }

            if( MotionExtraData.isFootOrToeFix( CurrentFootStatus.Value, isLeft: false ) )
            {
                FootLocker.IsLock[ 0 ] = true;
                FootLocker.LerpPos[ 0 ] = 1.0f;
                FootLocker.LerpRot[ 0 ] = MaxFootLockRotRatio;
                FootLocker.saveFootPrint( 0 );
                IsRightLock = true;
                IsRightLockFromExternal = true;
            }
        }
    }

    /// <summary>
    /// Releases both locks at once, with no fade. FootLocker is null only before doStart has run.
    /// </summary>
    public void notifyWarp()
    {
        // 足固定化をしていない時には、FootLockerを取得に行かないため面倒だが、
        // BAC側のFootLockに直接アクセスせず、SmoothAnimator側で制御する
        if( FootLocker != null )
        {
            freeFootLock( true );
            freeFootLock( false );
        }
    }

    /// <summary>
    /// Order matters: FootLock, the merged group and transition tables, and the component
    /// references must all exist before update runs. The update steps use Motion and MotManager
    /// without null checks, so both components must be present on the GameObject.
    /// </summary>
    protected override void doStart()
    {
        base.doStart();

        // Reuses an existing FootLock on the GameObject, or adds one with debug drawing turned
        // off.
        FootLocker = GameObject.getComponent<FootLock>();
        if( FootLocker == null )
        {
            FootLocker = GameObject.createComponent<FootLock>();
            FootLocker.IsDebugDraw = false;
        }

        // Null entries in the list are skipped. Each table is checked for a version mismatch and
        // then folded into TableVersion.
        foreach( var table in MotionGroupTables )
        {
            if( table == null ) continue;

            // The lowest table version seen decides the feature checks, for example whether bank
            // types are used.
            if( TableVersion >= 0 && table.version != (uint)TableVersion )
            {
                via.debug.errorLine( GameObject, GameObject.Name + @" に異なるバージョンのMotionGroupTableが混在しています。予期せぬ挙動をするため、出力しなおして下さい" );
            }
            else if( table.version != MotionGroupTable.CurrentVersion )
            {
                via.debug.warningLine( GameObject, GameObject.Name + @" に古いバージョンのMotionGroupTableが使われています。このままでも動作しますが、早めに出力しなおして下さい" );
            }

            if( TableVersion < 0 )
            {
                TableVersion = (int)table.version;
            }
            else
            {
                // Example: tables with versions 3 and 2 leave TableVersion at 2, and
                // isHigherVersion compares every feature against that value.
                TableVersion = (int)System.Math.Min( TableVersion, table.version );
            }

            // Groups are keyed by their group hash, so any ID with the same hash reaches the same
            // group.
            foreach( var group in table )
            {
                Guid key = group.groupID.groupHash;

                // On a duplicate group hash, the first table loaded wins.
                if( MotionGroups.ContainsKey( key ) )
                {
                    via.debug.errorLine( GameObject, @"同じハッシュ値を持つグループが既に登録されています " + group.ToString() );
                    continue;
                }
                else
                {
                    MotionGroups.Add( key, group );
                }
            }
        }

        // Invalid elements are skipped. When the same item appears more than once, the first table
        // in list order wins and an error is logged.
        foreach( var tableSetting in TransitionTables )
        {
            if( tableSetting == null ) continue;
            if( tableSetting.TransitionTable == null ) continue;
            foreach( var element in tableSetting.TransitionTable )
            {
                if( element.isInvalid ) continue;

                if( TransitionSettings.ContainsKey( element.item ) )
                {
                    via.debug.errorLine( GameObject, "SmoothAnimator: {0} で遷移設定が重複しています", GameObject.Name );
                    continue;
                }

                TransitionSettings[ element.item ] = element.setting;
            }
        }

        // The TransitionEvent subscription is removed in doOnDestroy.
        Motion = GameObject.getComponent<via.motion.Motion>();
        if( Motion != null )
        {
            Motion.TransitionEvent += checkTransition;
        }

        MotionFsm = GameObject.getComponent<via.motion.MotionFsm>();
        MotManager = GameObject.getComponent<MotionManager>();
        TagManager = GameObject.getComponent<MotionDelegateTagManager>();

        if( MotManager != null )
        {
            // On every task start this handler drops pending deferred sets. If none of them ran
            // for this task, handling is ended.
            MotManager.TaskStarted += (arg) =>
            {
                // When the started task is not an external one and a tag manager exists, a
                // gather-tag handler for the base layer is registered so updateTag can report the
                // group's tag. The last ID is kept for removal in doOnDestroy.
                if( !MotManager.isSetExternalTask && TagManager != null )
                {
                    GatherTagHandlerID = TagManager.addGatherTagHandler( baseLayer, updateTag );
                }

                removeTaskStartedMethod();
                if( !IsSetTransitionOnTaskStarted ) quitHandling();

                IsSetTransitionOnTaskStarted = false;
            };

            MotManager.prepareForReference();
        }

        // May stay null; baseLayer then uses layer 0.
        CharaStatus = Util.getCharacterStatus<ICharacterStatus>( GameObject );
    }

    /// <summary>
    /// Unregisters deferred set handlers that are still pending, so a stale setState or setMotion
    /// cannot run at a later task start.
    /// </summary>
    private void removeTaskStartedMethod()
    {
        if( IsReserveSetState ) MotManager.removeOwnerTaskStarted( setStateOnTaskStarted );
        if( IsReserveSetMotion ) MotManager.removeOwnerTaskStarted( setMotionOnTaskStarted );
        IsReserveSetState = false;
        IsReserveSetMotion = false;
    }

    /// <summary>
    /// One step of the transition state machine per frame. Pending requests are turned into
    /// playback here, while verification of the actual motion change happens asynchronously in
    /// checkTransition.
    /// </summary>
    public override void update()
    {
        // Foot status is read before the state machine runs, so prepareFootLock sees the status
        // from the start of the frame.
        CurrentFootStatus = MotionAppendDataUtil.getFootStatus( Motion, baseLayer, FootStatusMotionInfo, FootStatusArrayInfo );

        // The scope-end request lasts only until the next update.
        IsRequestMotionGroupScopeEnd = false;

        // The snapshot is taken before the switch, so a transition started this frame still sees
        // the previous group as the source for the transition-table lookup.
        TargetGroup.copyTo( OldGroup );

        switch( CurrentState )
        {
            // The request is dropped after this one attempt even if the start fails; it is not
            // retried next frame.
            case State.Requested:
                startTransition();
                RequestedGroupID = null;
                break;

            case State.RequestedLoop:
                startLoopTransition();
                RequestedGroupID = null;
                break;

            case State.Transiting:
                processTransition();
                break;

            case State.TransitingLoop:
                processTransitionToLoop();
                break;

            case State.EndTransition:
                processEndTransition();
                break;

            default:
                break;
        }

        // Each frame ends with the target cleared while unhandled, so the next frame's OldGroup
        // snapshot copies an empty group.
        if( CurrentState == State.Unhandling ) TargetGroup.clear();

        IsOldInCommonLoop = this.isInCommonLoop;
    }

    public override void lateUpdate()
    {
        updateFootLock();
    }

    /// <summary>
    /// Undoes the subscriptions from doStart: the TransitionEvent handler and the gather-tag
    /// handler registered by the TaskStarted callback.
    /// </summary>
    protected override void doOnDestroy()
    {
        base.doOnDestroy();

        if( Motion != null && Motion.TransitionEvent != null )
        {
            Motion.TransitionEvent -= checkTransition;
        }

        if( TagManager != null )
        {
            TagManager.removeGatherTagHandler( GatherTagHandlerID );
        }
    }

    /// <summary>
    /// Chooses the entry motion for the requested group. It resolves the group, reads the dominant
    /// node's speed and direction, and scores every connection candidate, plus the loop motion when
    /// allowed, through checkSimilarity. It then picks a target by the fallback order, converts its
    /// frame to a normalized time and plays it. The next state is TransitingLoop if a loop entry
    /// won, and Transiting otherwise.
    /// </summary>
    private void startTransition()
    {
        // If another owner's task is next, this component gives up control instead of fighting
        // over the layer.
        if( ! MotManager.isOwnerTaskNext )
        {
            quitHandling();
            return;
        }

        // Only a cleared request reaches this; the group is treated as finished.
        if( RequestedGroupID == null )
        {
            CurrentState = State.EndTransition;
            return;
        }

        MotionGroupScope = null;

        MotionGroupTable.Group requestedGroup = null;
        // An unknown hash leaves TargetGroup as it was and moves to EndTransition.
        if( ! MotionGroups.ContainsKey( RequestedGroupID.groupHash ) )
        {
            via.debug.errorLine( GameObject, @"指定されたグループが見つかりません: GroupHash = " + RequestedGroupID.groupHash );
            CurrentState = State.EndTransition;
            return;
        }

        requestedGroup = MotionGroups[ RequestedGroupID.groupHash ];

        TargetGroup.Group = requestedGroup;
        TargetGroup.ID = RequestedGroupID;

        if( MotionGroupTags.ContainsKey( RequestedGroupID ) )
        {
            TargetGroup.TagHash = MotionGroupTags[ RequestedGroupID ];
        }

        // The highest-weight node stands for the current pose. When it is null, curFrame stays 0
        // and checkSimilarity records nothing, so the first resolved motion is used.
        var curNode = getHighestWeightNodeCtrl(); // motion branch毎の重み(frameCtrlも)は取れる
        float curFrame = 0.0f;
        if( curNode != null ) curFrame = curNode.Frame;
        float curSpeed = 0, curDirRad = -1;
        // When the current node has no speed and direction data, candidates are ranked by
        // dissimilarity alone.
        bool isCheckSpeedAndDirection = getSpeedAndDirection( curNode, curFrame, out curSpeed, out curDirRad );

        if( IsDebugDraw ) via.debug.traceLine( @"* Try Transition to " + requestedGroup.ToString() + " *" );
        if( IsDebugDetailTrace )
        {
            via.debug.traceLine( "[Transition Detail]" );
            via.debug.traceLine( "  from :" );
            var traceStr = createTraceDetail( curNode, curFrame );
            if( !isCheckSpeedAndDirection ) traceStr += " (Skip speed & direction check)";
            via.debug.traceLine( traceStr );
            via.debug.traceLine( "  to :" );
        }

        TempMostSuitableTarget.clear();
        TempSubSimilarTarget.clear();
        TempFirstTarget.clear();

        // 再生させたいターゲットモーションのリアルフレームから正規化したフレームへの
        // テーブルtargetFrame[currentMot][t]とTargetMotionFrameベクタ
        NextNormalizeTimeCandidates.Clear();

        bool isLog = false;

        // Candidates are visited in table order. Each candidate's motion for the ID's connection
        // type may expand to several concrete motions through trees or FSM sub-states.
        foreach( var candidate in TargetGroup.Group.connectionCandidates )
        {
            foreach( var info in getMotions( candidate.getMotion( TargetGroup.ID.connectionType ) ) )
            {
                if( !getMotionInfo( info, TempMotionInfo ) )
                {
                    via.debug.errorLine( GameObject, @"モーション情報の取得に失敗しました。該当モーションがないかモーションのネイティブが壊れています:Group={0} BankId={1} BankType={2} MotionId={3}", TargetGroup.Group, info.BankID, info.BankType, info.MotionID );
                    continue;
                }

                // The first motion that resolves is recorded at frame 0, so a target exists even
                // if no similarity data is found.
                if( !TempFirstTarget.isSet )
                {
                    TempFirstTarget.set( false, candidate, 0f, -1f, info, false, false );
                }

                checkSimilarity( curNode,
                                 info,
                                 curFrame,
                                 false,
                                 candidate,
                                 isCheckSpeedAndDirection,
                                 curSpeed,
                                 curDirRad,
                                 TempMostSuitableTarget,
                                 TempSubSimilarTarget,
                                 ref isLog );

            }
        }

        // The loop motion is also searched as an entry point, unless the group requires starting
        // from a non-loop motion.
        if( hasTargetGroupLoopMotion() && !TargetGroup.Group.isAlwaysStartFromNotLoopMotion )
        {
            foreach( var info in getMotions( TargetGroup.getLoopMotion() ) )
            {
                if( !getMotionInfo( info, TempMotionInfo ) )
                {
                    via.debug.errorLine( GameObject, @"モーション情報の取得に失敗しました。該当モーションがないかモーションのネイティブが壊れています:Group={0} BankId={1} BankType={2} MotionId={3}", TargetGroup.Group, info.BankID, info.BankType, info.MotionID );
                    continue;
                }

                if( !TempFirstTarget.isSet )
                {
                    TempFirstTarget.set( true, null, 0f, -1f, info, false, false );
                }

                checkSimilarity( curNode,
                                 info,
                                 curFrame,
                                 true,
                                 null,
                                 isCheckSpeedAndDirection,
                                 curSpeed,
                                 curDirRad,
                                 TempMostSuitableTarget,
                                 TempSubSimilarTarget,
                                 ref isLog );

            }

        }

        // 類似度が探索できなかった場合で、必須の場合はそれより優先度が低い初めて類似度取得に成功したものを利用する

        SimilarTargetInfo usedTarget = TempMostSuitableTarget;
        // The fallback order is: best with speed and direction, then best by similarity only, then
        // the first motion that could be resolved. If no motion resolved at all, nothing is used.
        if( !TempFirstTarget.isSet )
        {
            usedTarget.clear();
        }
        else if( !TempMostSuitableTarget.isSet && ! TempSubSimilarTarget.isSet )
        {
            errorNotFoundTarget( curNode );
            usedTarget = TempFirstTarget;
        }
        else if( !TempMostSuitableTarget.isSet )
        {
            usedTarget = TempSubSimilarTarget;
        }

        if( !usedTarget.isSet )
        {
            via.debug.errorLine( GameObject, @"指定されたモーショングループ {0} にモーションが登録されていないか、再生するモーションが存在しないか、モーションのネイティブが壊れています", TargetGroup.Group );
            quitHandling();
            CurrentState = State.EndTransition;
            return;
        }

        // This is a frame in the target motion, taken from the similarity table, or 0 for the
        // first-target fallback.
        float nextFrame = usedTarget.frame;

        // Forcing frame 0 also empties the candidates, so a state-based start falls back to
        // SetNormalizedTime in checkTransition.
        if( TargetGroup.Group.isDisableAdjustStartFrame || IsDisableAdjustStartFrame )
        {
            nextFrame = 0f;
            NextNormalizeTimeCandidates.Clear();
        }

        // motInfo is the table entry that will be played. For a loop win it is the group's loop
        // motion, and otherwise the connection-type motion of the winning candidate.
        MotionGroupTable.MotionInfo motInfo = null;
        if( usedTarget.isLoop )
        {
            motInfo = TargetGroup.getLoopMotion();
            CurrentState = State.TransitingLoop;
        }
        else
        {
            motInfo = usedTarget.candidate.getMotion( TargetGroup.ID.connectionType );
            CurrentState = State.Transiting;
        }

        // MotionGroupTableのMotion情報で予め取っておいた開始フレームが
        // 取得した開始フレームより大きければ、開始フレームを更新する
        nextFrame = (float)System.Math.Max( nextFrame, motInfo.minStartFrame );

        foreach( var set in NextNormalizeTimeCandidates.Keys )
        {
            NextNormalizeTimeCandidates[ set ] = (float)System.Math.Max( NextNormalizeTimeCandidates[ set ], motInfo.minStartFrame );
        }

        // 今までは「モーションの再生時にモーション側のフレームで再生される」ようにしていたが、
        // 今後はゲーム側のフレームで再生されることを目指すため
        // 一度モーション側のフレームに戻し、正規化する
        float normalizedTime = nextFrame;

        // 通常の遷移中でなければ、ブレンド率を1にする
        bool isInterporation = true;
        // When a blend is already running, crossfade is reported as false. In this method the flag
        // only affects the debug text passed to createDebugText.
        if( isInterpolating() )
        {
            isInterporation = false;
        }

        // ループ時は最初のフレーム
        float next = 0f;
        // The end frame is read from the concrete motion that won, not from the table entry. For a
        // tree or a state, that is the specific sub-motion that was scored.
        var usedTargetInfo = getMotionInfo( usedTarget.motionIDSet, TempTargetMotionInfo );
        if( !usedTargetInfo )
        {
            via.debug.errorLine( GameObject, @"モーション情報の取得に失敗したため、0フレーム目からの再生を試みます。: BankId= " + usedTarget.motionIDSet.BankID + " BankType= " + usedTarget.motionIDSet.BankType + " MotionId= " + usedTarget.motionIDSet.MotionID );
        }
        else if( TempTargetMotionInfo.MotionEndFrame > 0 )
        {
            // The start frame becomes a normalized time in [0,1] based on the target's end frame.
            // For example, frame 30 of a 120-frame motion gives 0.25. An end frame of 0 leaves 0
            // to avoid dividing by zero.
            next = normalizedTime / TempTargetMotionInfo.MotionEndFrame;
        }

        // The table option is resolved before playback, so setMotion or setState, whether run now
        // or deferred, can use it.
        setRequestOptionFromConnectionTable( motInfo );
        playFromNormalizedTime( motInfo, next, isInterporation, usedTarget.isLoop );

        showConnectionInfo( curNode, curFrame, TargetGroup.Group.isDisableAdjustStartFrame || IsDisableAdjustStartFrame );
    }

    // ループモーションへの遷移を開始する
    private void startLoopTransition()
    {
        // Performs the same checks and group setup as startTransition, then goes straight to the
        // loop search.
        if( !MotManager.isOwnerTaskNext )
        {
            quitHandling();
            return;
        }

        if( RequestedGroupID == null )
        {
            CurrentState = State.EndTransition;
            return;
        }

        MotionGroupScope = null;

        MotionGroupTable.Group requestedGroup = null;
        if( !MotionGroups.ContainsKey( RequestedGroupID.groupHash ) )
        {
            via.debug.errorLine( GameObject, @"指定されたグループが見つかりません: GroupHash = " + RequestedGroupID.groupHash );
            CurrentState = State.EndTransition;
            return;
        }

        requestedGroup = MotionGroups[ RequestedGroupID.groupHash ];

        TargetGroup.Group = requestedGroup;
        TargetGroup.ID = RequestedGroupID;

        if( MotionGroupTags.ContainsKey( RequestedGroupID ) )
        {
            TargetGroup.TagHash = MotionGroupTags[ RequestedGroupID ];
        }

        // false marks a fresh loop request, so transitToLoop also looks up the transition table
        // for it.
        transitToLoop( false );
    }

    /// <summary>
    /// Runs each frame in Transiting. A group with a loop motion waits until its last connection
    /// motion is within the default blend of its end, then starts the loop search from that pose. A
    /// group without one finishes when the blend ends.
    /// </summary>
    private void processTransition()
    {
        // 別のワークのタスクが開始されたら終了する
        if( !MotManager.isOwnerTaskNext )
        {
            quitHandling();
            return;
        }

        if( hasTargetGroupLoopMotion() )
        {
            if( isInLastMotionOfConnection )
            {
                // 遷移終了の補間フレーム分前からループ中のモーションが再生されるように移行する
                float normalizedTime = MotManager.getMotionNormalizedTime( baseLayer );
                // This is the default blend length as a fraction of the current motion. For
                // example, 20 frames of a 100-frame motion gives 0.2, so the switch to the loop
                // starts at normalized time 0.8. The result is clamped so that short motions
                // switch at once.
                float duration = calcTransitionDurationFromFrame( DefaultTransitionDuration );
                float margin = 1.0f - duration;

                margin = MathEx.clamp01( margin );

                if( normalizedTime >= margin )
                {
                    transitToLoop( true );
                    return;
                }
            }
        }
        else
        {
            // A group without a loop motion finishes as soon as the blend into its connection
            // motion ends.
            if( !isInterpolating() )
            {
                CurrentState = State.EndTransition;
            }
        }
    }

    // 類似判定
    private void checkSimilarity(
        via.motion.MotionNodeCtrl node,
        MotionIDSet                         set,
        float                               frame,
        bool                                isLoop,
        MotionGroupTable.Candidate          candidate,
        bool                                isCheckSpeedAndDir,
        float                               currentSpeed,
        float                               currentDir,
        SimilarTargetInfo                   mostSuitable,
        SimilarTargetInfo                   subSimilar,
        ref bool                            isLog )
    {
        // Scores one target motion against the playing node. It reads the target's sample ID,
        // fetches the similarity array and connection table for that sample from the playing node,
        // and maps the current frame to a target frame and dissimilarity. It then updates
        // subSimilar and mostSuitable.
        if( node == null ) return;

        // A start at frame 0 is registered first. If a similarity entry is found later, it
        // overwrites this entry for the same motion.
        addNextNormalizeTimeCandidate( set, 0 );

        // 正規化追加情報MotionExtraData::Idの中から類似度テーブルのIDを探す
        if( !getAppendDataByID( set, MotionExtraDataID, TempMotionExtraData ) ) return;

        // The sample ID names the target's entry inside the playing motion's append data, and the
        // two lookups below use it.
        uint sampleID = TempMotionExtraData.id;

        TempConnectionTableArray.Clear();
        // If the playing motion has no similarity array or connection table for this target, the
        // target keeps only its frame-0 start time and takes no part in the ranking.
        if( !node.getAppendDataArrayByID( sampleID, PropNameHashSimilarity, TempConnectionTableArray ) ) return;

        TempMotionConnectionTable.clear();
        if( !node.getAppendDataByID( sampleID, TempMotionConnectionTable ) ) return;

        // Before similarityStartFrame the table has no entries, so this motion is left out of the
        // similarity search.
        if( frame < TempMotionConnectionTable.similarityStartFrame ) return;

        // 類似フレーム指定と類似フレーム指定開始フレームの差から、指定テーブルのどのindexを使うのかを決める
        float relFrame = frame - TempMotionConnectionTable.similarityStartFrame;
        float targetFrame, dissimilarity;

        if( !getSimilarityFromFrame( relFrame, TempConnectionTableArray, out targetFrame, out dissimilarity ) ) return;

        addNextNormalizeTimeCandidate( set, targetFrame );

        // subSimilar keeps the lowest dissimilarity regardless of speed and direction. It passes
        // its own speed and direction flags back in, so those flags stay false from clear().
        if( !subSimilar.isSet || dissimilarity < subSimilar.dissimilarity )
        {
            subSimilar.set( isLoop, candidate, targetFrame, dissimilarity, set, subSimilar.isSimilarSpeed, subSimilar.isSimilarDirection );
        }

        if( IsDebugDetailTrace )
        {
            string traceStr = createTraceDetail( set, targetFrame, dissimilarity );
            float targetSpeed, targetDirRad;
            bool hasSpeedAndDir = getSpeedAndDirection( set, targetFrame, out targetSpeed, out targetDirRad );
            if( !hasSpeedAndDir ) traceStr += " (not has speed & direction data)";

            if( !isSimilarSpeed( currentSpeed, targetSpeed ) )
                traceStr += " ×speed";

            if( !isSimilarDirection( currentDir, targetDirRad ) )
                traceStr += " ×direction";

            via.debug.traceLine( traceStr );
        }

        // Only a strictly lower dissimilarity can replace the current best, so on ties the earlier
        // candidate in iteration order wins.
        if( mostSuitable.isSet && dissimilarity >= mostSuitable.dissimilarity ) return;

        // Without current speed data, a lower dissimilarity wins outright and both match flags are
        // stored as false.
        if( !isCheckSpeedAndDir )
        {
            mostSuitable.set( isLoop, candidate, targetFrame, dissimilarity, set, false, false );
            return;
        }

        float speed, dirRad;
        // A target that has no speed data at the mapped frame cannot become mostSuitable, although
        // it may already be subSimilar.
        if( !getSpeedAndDirection( set, targetFrame, out speed, out dirRad ) ) return;

        bool isSameSpeed = isSimilarSpeed( currentSpeed, speed );
        bool isSameDirection = true;

        // Direction is compared only when both speeds exceed IgnoreDirectionSpeed. At lower speeds
        // the direction is treated as matching.
        if( currentSpeed > IgnoreDirectionSpeed && speed > IgnoreDirectionSpeed )
        {
            isSameDirection = isSimilarDirection( currentDir, dirRad );
        }

        // A candidate with the same speed but a different direction replaces the current best only
        // when the best is unset or also has a mismatched direction. A direction match therefore
        // always wins over a lower dissimilarity without one.
        bool isChange = false;
        if( isSameSpeed )
        {
            if( isSameDirection )
            {
                isChange = true;
            }
            else if( !mostSuitable.isSet || !mostSuitable.isSimilarDirection )
            {
                isChange = true;
            }
        }

        if( isChange )
        {
            mostSuitable.set( isLoop, candidate, targetFrame, dissimilarity, set, isSameSpeed, isSameDirection );
        }
    }

    /// <summary>
    /// Stores frame / MotionEndFrame under a copy of the set. For example, frame 30 of a 120-frame
    /// motion stores 0.25. A motion that does not resolve or has end frame 0 gets no entry.
    /// </summary>
    private void addNextNormalizeTimeCandidate( MotionIDSet set, float frame )
    {
        if( getMotionInfo( set, TempTargetMotionInfo ) && TempTargetMotionInfo.MotionEndFrame > 0 )
        {
            var candidateNextTime = frame / TempTargetMotionInfo.MotionEndFrame;
            MotionIDSet key = new MotionIDSet( set );
            NextNormalizeTimeCandidates[ key ] = candidateNextTime;
        }
    }

    private bool isSimilarSpeedAndDirection( MotionIDSet set, float frame, float currentSpeed, float currentDir )
    {
        float speed, dirRad;
        if( !getSpeedAndDirection( set, frame, out speed, out dirRad ) ) return false;

        if( !isSimilarSpeed( currentSpeed, speed ) ) return false;
        if( !isSimilarDirection( currentDir, dirRad ) ) return false;

        return true;
    }

    private bool isSimilarSpeed( float speed1, float speed2 )
    {
        // The allowed speed gap grows piecewise with the slower of the two speeds, with one band
        // per unit of speed. Up to speed 1 the step is 0.4, then 0.4, 0.2, 0.1, 0.2, 0.35, 0.5 and
        // 0.6, and the gap stops growing beyond speed 8. For example, speeds 1.5 and 2.5 give a
        // border of 0.5 + 0.4 + 0.5 * 0.4 = 1.1, and their gap of 1.0 counts as similar.
        float overlimit = (float)System.Math.Min( speed1, speed2 );

        // At speed 0 only the base 0.5 applies. From speed 8 upward the border stays at
        // 0.5+0.4+0.4+0.2+0.1+0.2+0.35+0.5+0.6 = 3.25.
        float boder = 0.5f;
        boder += System.Math.Min( overlimit, 1f ) * 0.4f;
        overlimit = (float)System.Math.Max( 0f, overlimit - 1f );

        boder += System.Math.Min( overlimit, 1f ) * 0.4f;
        overlimit = (float)System.Math.Max( 0f, overlimit - 1f );

        boder += System.Math.Min( overlimit, 1f ) * 0.2f;
        overlimit = (float)System.Math.Max( 0f, overlimit - 1f );

        boder += System.Math.Min( overlimit, 1f ) * 0.1f;
        overlimit = (float)System.Math.Max( 0f, overlimit - 1f );

        boder += System.Math.Min( overlimit, 1f ) * 0.2f;
        overlimit = (float)System.Math.Max( 0f, overlimit - 1f );

        boder += System.Math.Min( overlimit, 1f ) * 0.35f;
        overlimit = (float)System.Math.Max( 0f, overlimit - 1f );

        boder += System.Math.Min( overlimit, 1f ) * 0.5f;
        overlimit = (float)System.Math.Max( 0f, overlimit - 1f );

        boder += System.Math.Min( overlimit, 1f ) * 0.6f;
        overlimit = (float)System.Math.Max( 0f, overlimit - 1f );

        // The test uses >, so a gap exactly equal to the border counts as similar.
        if( System.Math.Abs( speed1 - speed2 ) > boder ) return false;

        return true;
    }

    private bool isSimilarDirection( float dir1, float dir2 )
    {
        // A negative direction means the direction is unknown, so a missing direction on either
        // side never rejects the match.
        if( dir1 >= 0 && dir2 >= 0 && !MathEx.isSameDirDeg( dir1, dir2, DirectionNearBoder ) ) return false;
        return true;
    }

    /// <summary>
    /// Reads the target motion's array with its bank type. Success is judged only by the array's
    /// Valid flag and bounds in getSpeedAndDirectionCommon.
    /// </summary>
    private bool getSpeedAndDirection( MotionIDSet set, float frame, out float speed, out float dir )
    {
        TempRootSppedAndMoveDirArray.Clear();
        getAppendDataArrayInfoByID( set, MotionExtraDataID, PropNameHashRootSppedAndMoveDir, TempRootSppedAndMoveDirArray );

        return getSpeedAndDirectionCommon( TempRootSppedAndMoveDirArray, frame, out speed, out dir );
    }

    /// <summary>
    /// Reads the array from the playing node itself. A null node or a missing array gives speed 0
    /// and direction -1 with false.
    /// </summary>
    private bool getSpeedAndDirection( via.motion.MotionNodeCtrl node, float frame, out float speed, out float dir )
    {
        if( node == null )
        {
            speed = 0f;
            dir   = -1f;
            return false;
        }

        TempRootSppedAndMoveDirArray.Clear();
        if( !node.getAppendDataArrayByID( MotionExtraDataID, PropNameHashRootSppedAndMoveDir, TempRootSppedAndMoveDirArray ) )
        {
            speed = 0f;
            dir   = -1f;
            return false;
        }

        return getSpeedAndDirectionCommon( TempRootSppedAndMoveDirArray, frame, out speed, out dir );
    }

    /// <summary>
    /// Shared decoder for both overloads. Any failure sets speed 0 and direction -1, the same
    /// values the callers use for unknown data.
    /// </summary>
    private bool getSpeedAndDirectionCommon( via.motion.AppendDataArrayInfo info, float frame, out float speed, out float dir )
    {
        if( !info.Valid )
        {
            speed = 0f;
            dir   = -1f;
            return false;
        }

        // The frame is truncated, not rounded, so frame 3.9 reads entry 3. Frames outside [0,
        // Count) yield speed 0 and dir -1 with false.
        int relFrame = (int)frame;
        if( relFrame < 0 || relFrame >= info.Count ) {
            speed = 0f;
            dir   = -1f;
            return false;
        }

        uint dat = info.getU32( (uint)relFrame );

        // The 32-bit word packs direction in the low 14 bits and speed in the upper 18. The
        // all-ones direction value 16383 means "no direction", which is reported as -1. For
        // example, dat = (250 << 14) | 2250 gives dir = 2250 / 25 = 90 and speed = 250 / 100 =
        // 2.5.
        int  dirInt = (int)(dat & 0x3fff);
        int  dirUndef = 16383;
        dir = -1f;
        if( dirInt != dirUndef )
        {
            dir = dirInt / 25f;
        }

        uint speedInt = dat >> 14;

        speed = speedInt / 100f;

        return true;
    }

    /// <summary>
    /// Searches only the group's loop motions for the best entry point from the current pose, with
    /// the same fallback order as startTransition, and plays the result. The state becomes
    /// TransitingLoop. It is called from startLoopTransition and from processTransition near the
    /// end of the last connection motion.
    /// </summary>
    private void transitToLoop( bool isFromConnection )
    {
        if( ! hasTargetGroupLoopMotion() )
        {
            CurrentState = State.EndTransition;
            return;
        }

        var curNode = getHighestWeightNodeCtrl(); // motion branch毎の重み(frameCtrlも)は取れる
        float curFrame = 0.0f;
        if( curNode != null ) curFrame = curNode.Frame;

        float curSpeed = 0, curDirRad = -1;
        bool isCheckSpeedAndDirection = getSpeedAndDirection( curNode, curFrame, out curSpeed, out curDirRad );

        if( IsDebugDraw ) via.debug.traceLine( @"* Try Transition to 'Loop' of " + TargetGroup.ToString() + " *" );
        if( IsDebugDetailTrace )
        {
            via.debug.traceLine( "[Transition Detail]" );
            via.debug.traceLine( "  from :" );
            var traceStr = createTraceDetail( curNode, curFrame );
            if( !isCheckSpeedAndDirection ) traceStr += " (Skip speed & direction check)";
            via.debug.traceLine( traceStr );
            via.debug.traceLine( "  to :" );
        }

        TempMostSuitableTarget.clear();
        TempSubSimilarTarget.clear();
        TempFirstTarget.clear();
        NextNormalizeTimeCandidates.Clear();

        bool isLog = false;

        foreach( var info in getMotions( TargetGroup.getLoopMotion() ) ) 
        {
            if( !getMotionInfo( info, TempMotionInfo ) )
            {
                via.debug.errorLine( GameObject, @"モーション情報の取得に失敗しました。該当モーションがないかモーションのネイティブが壊れています:Group={0} BankId={1} BankType={2} MotionId={3}", TargetGroup.Group, info.BankID, info.BankType, info.MotionID );
                continue;
            }

            if( !TempFirstTarget.isSet )
            {
                TempFirstTarget.set( true, null, 0f, -1f, info, false, false );
            }

            checkSimilarity( curNode,
                             info,
                             curFrame,
                             true,
                             null,
                             isCheckSpeedAndDirection,
                             curSpeed,
                             curDirRad,
                             TempMostSuitableTarget,
                             TempSubSimilarTarget,
                             ref isLog );
        }

        // 類似度が探索できなかった場合で、必須の場合はそれより優先度が低い初めて類似度取得に成功したものを利用する

        SimilarTargetInfo usedTarget = TempMostSuitableTarget;
        if( !TempFirstTarget.isSet )
        {
            usedTarget.clear();
        }
        else if( !TempMostSuitableTarget.isSet && !TempSubSimilarTarget.isSet )
        {
            errorNotFoundTarget( curNode );
            usedTarget = TempFirstTarget;
        }
        else if( !TempMostSuitableTarget.isSet )
        {
            usedTarget = TempSubSimilarTarget;
        }

        // Unlike startTransition, a failure here does not quit handling; the state only moves to
        // EndTransition.
        if( !usedTarget.isSet )
        {
            via.debug.errorLine( GameObject, @"指定されたモーショングループ {0} にループモーションが登録されていないか、再生するモーションが存在しないか、モーションのネイティブが壊れています", TargetGroup.Group );
            CurrentState = State.EndTransition;
            return;
        }

        float nextFrame = usedTarget.frame;

        MotionGroupTable.MotionInfo motInfo = null;

        motInfo = TargetGroup.getLoopMotion();
        CurrentState = State.TransitingLoop;

        // MotionGroupTableのMotion情報で予め取っておいた開始フレームが
        // 取得した開始フレームより大きければ、開始フレームを更新する
        nextFrame = (float)System.Math.Max( nextFrame, motInfo.minStartFrame );

        foreach( var set in NextNormalizeTimeCandidates.Keys )
        {
            NextNormalizeTimeCandidates[ set ] = (float)System.Math.Max( NextNormalizeTimeCandidates[ set ], motInfo.minStartFrame );
        }

        float normalizedTime = nextFrame;

        // 通常の遷移中でなければ、ブレンド率を1にする
        bool isInterporation = true;
        if( isInterpolating() )
        {
            isInterporation = false;
        }

        // ループ時は最初のフレーム
        float next = 0f;
        var usedTargetInfo = getMotionInfo( usedTarget.motionIDSet, TempTargetMotionInfo );
        if( !usedTargetInfo )
        {
            via.debug.errorLine( @"モーション情報の取得に失敗したため、0フレーム目からの再生を試みます。: BankId= " + usedTarget.motionIDSet.BankID + " BankType= " + usedTarget.motionIDSet.BankType + " MotionId= " + usedTarget.motionIDSet.MotionID );
        }
        else if( TempTargetMotionInfo.MotionEndFrame > 0 )
        {
            next = normalizedTime / TempTargetMotionInfo.MotionEndFrame;
        }

        // When the loop is entered from a connection motion, any transition-table option set at
        // the start of the connection is not looked up again.
        if( !isFromConnection ) setRequestOptionFromConnectionTable( motInfo );
        playFromNormalizedTime( motInfo, next, isInterporation, true );

        showConnectionInfo( curNode, curFrame, TargetGroup.Group.isDisableAdjustStartFrame || IsDisableAdjustStartFrame );
    }

    /// <summary>
    /// Moves to EndTransition once the base layer stops blending into the loop motion.
    /// </summary>
    private void processTransitionToLoop()
    {
        if( ! isInterpolating() )
        {
            CurrentState = State.EndTransition;
        }
    }

    private void processEndTransition()
    {

    }

    private via.motion.MotionNodeCtrl getHighestWeightNodeCtrl()
    {
        var treeLayer = Motion.Layer[ baseLayer ];
        return treeLayer.HighestWeightMotionNode;
    }

    public bool getSimilarityFromFrame( float frame, via.motion.AppendDataArrayInfo table, out float targetFrame, out float dissimilarity )
    {
        targetFrame = -1;
        dissimilarity = -1;

        // Each table entry covers MotionConnectionTable.FrameInterval source frames, and integer
        // division picks the entry. The word holds the target frame in its top 12 bits and the
        // dissimilarity in its low 20 bits. For example, res = (30 << 20) | 500 gives targetFrame
        // 30 and dissimilarity 500.
        int index = (int)frame / MotionConnectionTable.FrameInterval;
        // A negative frame, or one beyond the table, gives false with both outputs left at -1.
        if( index < 0 || index >= table.Count ) return false;

        uint  res = table.getU32( (uint)index );
        targetFrame = res >> 20;
        dissimilarity = res & ( (1 << 20) - 1 );

        return true;
    }

    /// <summary>
    /// Flattens a list of table entries into concrete motions, in list order. Each yielded set is
    /// the shared instance from the innermost overload.
    /// </summary>
    private IEnumerable<MotionIDSet> getMotions( IEnumerable<MotionGroupTable.MotionInfo> infoList )
    {
        foreach( var info in infoList )
        {
            foreach( var set in getMotions( info ) ) yield return set;
        }
    }

    /// <summary>
    /// Expands one table entry into concrete motions. A Motion entry resolves its bank and motion
    /// IDs. A State entry resolves either the state's own motion or, for a state with sub-layers,
    /// each sub-state's motion. A name with a dot is treated as a full name.
    /// </summary>
    private IEnumerable<MotionIDSet> getMotions( MotionGroupTable.MotionInfo info )
    {
        if( info == null ) yield break;

        switch( info.type )
        {
            case MotionGroupTable.MotionInfo.InfoType.Motion:
                foreach( var subInfo in getMotions( info.bankID, info.bankType, info.motionID ) ) yield return subInfo;
                break;

            case MotionGroupTable.MotionInfo.InfoType.State:
                {
                    if( string.IsNullOrEmpty( info.stateName ) )
                    {
                        via.debug.errorLine( GameObject, @"グループ {0} にステート指定がありますが、ステート名が空か空白です", TargetGroup.Group );
                        break;
                    }

                    if( MotionFsm == null )
                    {
                        via.debug.errorLine( GameObject, @"グループ {0} にステート指定がありますが、MoitonFsmが存在しません", TargetGroup.Group );
                        break;
                    }

                    // A state that owns sub-layers is expanded into its sub-states, while a leaf
                    // state is resolved directly through getMotionInfoFromFsm.
                    bool has = false;
                    if( info.stateName.Contains( "." ) )
                    {
                        has = MotionFsm.hasSubLayerFullName( info.stateName, (uint)baseLayer );
                    }
                    else
                    {
                        has = MotionFsm.hasSubLayer( info.stateName, (uint)baseLayer );
                    }
                    if( has )
                    {
                        // ステートが階層情報を持っている場合、その下のステートから取ってくる
                        uint[] subStates = null;
                        if( info.stateName.Contains( "." ) )
                        {
                            subStates = MotionFsm.querySubStateIDsFullName( info.stateName, via.fsm.StateQueryType.All, (uint)baseLayer );
                        }
                        else
                        {
                            subStates = MotionFsm.querySubStateIDs( info.stateName, via.fsm.StateQueryType.All, (uint)baseLayer );
                        }

                        // A state with sub-layers expands to every sub-state's motion, using the
                        // bank type from the group entry.
                        foreach( var stateID in subStates )
                        {
                            // ステート情報としてはバンクの情報が取得できないので、ステートが基底ステートにセットしたバンクから取る
                            uint bankType = this.Motion.TargetBankType;
                            // TargetBankType is swapped in only for the FSM query and restored
                            // right after, so the layer's bank type is never left changed.
                            if( isEnableBankType() ) this.Motion.TargetBankType = info.bankType;
                            MotionFsm.getMotionInfo( (uint)baseLayer, stateID, TempCompMotionInfo );
                            Motion.TargetBankType = bankType;

                            uint bankID = TempCompMotionInfo.BankID;
                            uint motionID = TempCompMotionInfo.MotionID;

                            foreach( var subInfo in getMotions( bankID, info.bankType, motionID ) ) yield return subInfo;
                        }
                        break;
                    }

                    // Leaf-state path: the state's motion is resolved with the entry's bank type,
                    // and its IDs are expanded like a plain motion.
                    if( !getMotionInfoFromFsm( (uint)baseLayer, info.stateName, info.bankType, TempCompMotionInfo ) )
                    {
                        via.debug.errorLine( GameObject, @"指定されたステートが見つかりませんでした : " + info.stateName );
                        break;
                    }

                    uint bankID2 = TempCompMotionInfo.BankID;
                    uint motionID2 = TempCompMotionInfo.MotionID;

                    foreach( var subInfo in getMotions( bankID2, info.bankType, motionID2 ) ) yield return subInfo;
                }
                break;

            default:
                via.debug.errorLine( GameObject, @"指定されたモーション指定方法は未対応です：" + info.type );
                yield break;
        }
    }

    private IEnumerable<MotionIDSet> getMotions( uint bankID, uint bankType, uint motionID )
    {
        TempMotionIDSet.BankID = bankID;
        TempMotionIDSet.BankType = bankType;
        TempMotionIDSet.MotionID = motionID;

        // The returned set is a shared instance that is overwritten on each yield. Callers must
        // copy it, as set() and addNextNormalizeTimeCandidate do, before advancing.
        if( !getMotionInfo( TempMotionIDSet, TempCompMotionInfo ) )
        {
            via.debug.errorLine( GameObject, @"モーション情報の取得に失敗しました。該当モーションがないかモーションのネイティブが壊れています:Group={0} BankId={1} BankType={2} MotionId={3}", TargetGroup.Group, bankID, bankType, motionID );
            yield break;
        }

        // A plain motion yields itself. A tree is set up through MotManager for reference and
        // yields each weighted node's motion under the caller's bank type. Any other type logs an
        // error and yields nothing.
        switch( TempCompMotionInfo.MotionType )
        {
            case via.motion.MotionType.Motion:// モーションの場合
                TempCompMotionIDSet.BankID = bankID;
                TempCompMotionIDSet.BankType = bankType;
                TempCompMotionIDSet.MotionID = motionID;
                yield return TempCompMotionIDSet;

                yield break;

            case via.motion.MotionType.Tree:
                {
                    // A null reference layer yields nothing, without logging.
                    var tempTreeLayer = MotManager.setupMotionForReference( bankID, bankType, motionID, null );
                    if( tempTreeLayer == null ) yield break;

                    var rawNodeContainer = tempTreeLayer.RawMotionNode;

                    int count = rawNodeContainer.Count;
                    for( int i = 0; i < count; i++ )
                    {
                        via.motion.MotionNodeCtrl node = rawNodeContainer[ i ];

                        // Tree nodes with zero weight are skipped. Only a tree with no nodes at
                        // all reaches the error below.
                        if( node.Weight <= 0 ) continue;

                        TempCompMotionIDSet.BankID = node.MotionBankID;
                        TempCompMotionIDSet.BankType = bankType;
                        TempCompMotionIDSet.MotionID = node.MotionID;

                        yield return TempCompMotionIDSet;
                    }

                    if( count != 0 ) yield break;
                }

                via.debug.errorLine( GameObject, @"次のIDのモーションツリーをセットしてもモーションを再生することができません。該当IDのツリーがあるか、ツリー内に不正なモーションや接続がないか確認してください:Group={0} BankId={1} BankType={2} MotionId={3}", TargetGroup.Group, bankID, bankType, motionID );
                yield break;

            default:
                via.debug.errorLine( GameObject, @"不正なモーションタイプです" );
                yield break;
        }
    }

    /// <summary>
    /// Fills SavedRequestOptionFromTransitionTable from the matching setting. When nothing matches,
    /// RequestOptionFromTransitionTable keeps its current value.
    /// </summary>
    private void setRequestOptionFromConnectionTable( MotionGroupTable.MotionInfo motInfo )
    {
        if( TransitionTables.Count <= 0 ) return; // 設定が存在しないため

        var setting = getTransitionSetting( motInfo );
        if( setting == null ) return;

        SavedRequestOptionFromTransitionTable.InterpolationFrame = setting.interpolationFrame;
        SavedRequestOptionFromTransitionTable.InterpolationMode  = setting.interpolationMode;

        RequestOptionFromTransitionTable = SavedRequestOptionFromTransitionTable;
    }

    private SmoothAnimatorTransitionTable.Setting getTransitionSetting( MotionGroupTable.MotionInfo motInfo )
    {
        SmoothAnimatorTransitionTable.Setting setting = null;

        // Lookup order is exact old-to-new group pair, then the entry with one side set to
        // "everything", then a key with the new group only. SearchKeyForTransition is reused, so
        // each step has to reset the fields it changes.
        if( OldGroup.ID != null )
        {
            // 以前のモーション、現在のモーションが指定できる場合は指定してみる
            SearchKeyForTransition.setMotionGroup( false, OldGroup.ID.groupHash );
            SearchKeyForTransition.setMotionGroup( true, TargetGroup.ID.groupHash );

            if( TransitionSettings.TryGetValue( SearchKeyForTransition, out setting ) ) return setting;

            SearchKeyForTransition.setEveryThing( true );

            if( TransitionSettings.TryGetValue( SearchKeyForTransition, out setting ) ) return setting;
        }


        // This resets the flag set above before the target-only lookup, so a leftover state from a
        // previous search cannot change this key.
        SearchKeyForTransition.setEveryThing( false );
        SearchKeyForTransition.setMotionGroup( true, TargetGroup.ID.groupHash );

        if( TransitionSettings.TryGetValue( SearchKeyForTransition, out setting ) ) return setting;

        return setting;
    }

    /// <summary>
    /// Records what to play in SetMotionIDSet, SetStateName and SetNormalizedTime, which
    /// checkTransition later compares with the actual change. Playback starts at once, or when the
    /// owner task starts if an external task is set.
    /// </summary>
    private void playFromNormalizedTime( MotionGroupTable.MotionInfo info, float normalizedTime, bool isCrossfade, bool isLoop )
    {
        if( info == null ) return;

        MotionGroupScope = null;

        switch( info.type )
        {
            case MotionGroupTable.MotionInfo.InfoType.Motion:
                SetMotionIDSet.BankID   = info.bankID;
                SetMotionIDSet.BankType = info.bankType;
                SetMotionIDSet.MotionID = info.motionID;

                // A null state name marks this as a direct motion set for checkTransition.
                SetStateName = null;

                SetNormalizedTime = normalizedTime;

                if( IsDebugDraw ) createDebugText( SetMotionIDSet, SetStateName, TargetGroup.ToString(), !isLoop, isCrossfade );

                // When an external task owns playback, the actual set is deferred until that task
                // starts.
                if( MotManager.isSetExternalTask )
                {
                    MotManager.addOwnerTaskStarted( setMotionOnTaskStarted );
                    IsReserveSetMotion = true;
                }
                else
                {
                    setMotion();
                }
                break;

            case MotionGroupTable.MotionInfo.InfoType.State:

                // Without an FSM a state entry cannot play, so the transition ends with nothing
                // set.
                if( MotionFsm == null )
                {
                    CurrentState = State.EndTransition;
                    break;
                }

                // An empty state name returns with nothing set and the state left unchanged.
                if( string.IsNullOrEmpty( info.stateName ) )
                {
                    break;
                }

                // Only the bank type of SetMotionIDSet is written here. On the state path,
                // checkTransition and isCurrentState read only that field.
                SetMotionIDSet.BankType = info.bankType;
                SetStateName            = info.stateName;
                SetNormalizedTime       = normalizedTime;

                if( IsDebugDraw ) createDebugText( SetMotionIDSet, SetStateName, TargetGroup.ToString(), !isLoop, isCrossfade );

                SetStateInfo.Name = info.stateName;
                SetStateInfo.CoreID = (uint)baseLayer;
                // PassSelect lets the state transition choose its path.
                SetStateInfo.PassSelect = true; // 状態遷移時にパスを指定できるように
                SetStateInfo.ForceExecute = true;
                SetStateInfo.Immediate = false;

                if( MotManager.isSetExternalTask )
                {
                    MotManager.addOwnerTaskStarted( setStateOnTaskStarted );
                    IsReserveSetState = true;
                }
                else
                {
                    setState();
                }

                break;

            default:
                via.debug.errorLine( GameObject, @"指定されたモーション指定方法は未対応です：" + info.type );
                break;

        }
    }

    private bool getMotionInfo( MotionIDSet set, via.motion.MotionInfo info )
    {
        // Each motion query temporarily switches TargetBankType and then restores it, so lookups
        // never change the bank type used for playback.
        var prevBankType = Motion.TargetBankType;
        if( isEnableBankType() ) Motion.TargetBankType = set.BankType;
        bool hasMotionInfo = Motion.getMotionInfo( set.BankID, set.MotionID, info );
        Motion.TargetBankType = prevBankType;

        return hasMotionInfo;
    }

    /// <summary>
    /// The data object is cleared before the query, so a failed lookup leaves no stale values. The
    /// bank type is swapped and restored as in getMotionInfo.
    /// </summary>
    private bool getAppendDataByID( MotionIDSet set, uint id, MotionAppendDataBase data )
    {
        var prevBankType = Motion.TargetBankType;
        if( isEnableBankType() ) Motion.TargetBankType = set.BankType;

        data.clear();
        bool hasInfo = Motion.getAppendDataByID( set.BankID, set.MotionID, id, data );

        Motion.TargetBankType = prevBankType;

        return hasInfo;
    }

    /// <summary>
    /// Same swap-and-restore as the other lookups. The fetch result is not returned, so callers
    /// judge success from the array itself.
    /// </summary>
    private void getAppendDataArrayInfoByID( MotionIDSet set, uint id, uint propHash, via.motion.AppendDataArrayInfo info )
    {
        var prevBankType = Motion.TargetBankType;
        if( isEnableBankType() ) Motion.TargetBankType = set.BankType;

        info.Clear();
        Motion.getAppendDataArrayInfoByID( set.BankID, set.MotionID, id, propHash, info );

        Motion.TargetBankType = prevBankType;
    }

    /// <summary>
    /// A dotted name is looked up as a full state path, and a plain name as a state on the layer.
    /// The bank type is swapped only for the query.
    /// </summary>
    private bool getMotionInfoFromFsm( uint baseLayer, string stateName, uint bankType, via.motion.MotionInfo info )
    {
        var prevBankType = Motion.TargetBankType;
        if( isEnableBankType() ) Motion.TargetBankType = bankType;

        bool hasMotionInfo = false;
        if( stateName.Contains( "." ) )
        {
            hasMotionInfo = MotionFsm.getMotionInfoByFullName( baseLayer, stateName, info );
        }
        else
        {
            hasMotionInfo = MotionFsm.getMotionInfo( baseLayer, stateName, info );
        }

        Motion.TargetBankType = prevBankType;

        return hasMotionInfo;
    }

    /// <summary>
    /// Returns DefaultTransitionDuration divided by the current motion's end frame, for example 20
    /// / 50 = 0.4. An end frame of 0 returns 0, which makes the margin in processTransition equal
    /// to 1.
    /// </summary>
    private float calcTransitionDurationFromFrame( float frame )
    {
        var motionFrame = MotManager.getMotionEndFrame( baseLayer );

        if( motionFrame == 0 ) return 0;

        return DefaultTransitionDuration / motionFrame;
    }

    private bool hasTargetGroupLoopMotion()
    {
        if( TargetGroup.Group == null ) return false;
        return TargetGroup.Group.isUseLoopMotion;
    }

    /// <summary>
    /// Switches to Unhandling. It cancels deferred sets, clears the scope and target, drops the
    /// pending set data and starts fading any held foot locks. A pending RequestedGroupID is not
    /// cleared here.
    /// </summary>
    private void quitHandling()
    {
        removeTaskStartedMethod();
        IsSetTransitionOnTaskStarted = false;

        IsRequestMotionGroupScopeEnd = false;
        MotionGroupScope = null;

        TargetGroup.clear();

        CurrentState = State.Unhandling;

        IsInLastMotionOfCandidate = false;
        isInFirstMotionOfConnection = false;
        IsOldInCommonLoop = false;

        clearSetMotion();

        // Held locks fade over FreeLockSec instead of releasing at once.
        startFreeFootLock( true );
        startFreeFootLock( false );
    }

    // モーションが切り替わった際に呼ばれる
    private void checkTransition( uint layer, via.motion.TransitionState state )
    {
        // This handler is called for every layer, but only the base layer is tracked.
        if( layer != baseLayer ) return;

        // スマアニでリロードがかかるまで再生していたモーションに戻ったため、一連の動作は繰り返さなくて良い。
        // 対応前は、足固定化の解除のみやっていなかったことと Valid が False のままとなって、
        // request/requestToLoopが受け入れなくなっていた（戻らない）
        if( MotionExtension.getLayerApp( Motion, (int)layer ).Reloaded ) return;

        // モーションが切り替わった
        if( state == via.motion.TransitionState.End )
        {
            if( isHandling && IsDebugDraw )
            {
                DebugText.Append( @"[New " );
                createDetailText( DebugText, true, true );
                DebugText.Append( @"] " );
                via.debug.traceLine( DebugText.ToString() );
            }

            // The End event resets the accepted flag, and the Before event sets it again once a
            // set is consumed.
            IsSetMotionAccepted = false;
        }

        // モーションの切り替えが開始された
        if( state == via.motion.TransitionState.Before )
        {
            // モーション再生をセットされていて、かつ、現在のモードが通常モードなら
            if( isSetMotion && CurrentState == State.Transiting )
            {
                isInFirstMotionOfConnection = true;
            }
            else
            {
                isInFirstMotionOfConnection = false;
            }

            // Layer controller whose actual motion IDs and start time are checked and written
            // below.
            var layerCtrl = Motion.Layer[ baseLayer ];

            // A motion change this component did not set ends handling. Inside a motion group
            // scope, the change is allowed while the FSM state stays under the scope prefix.
            if( !isSetMotion )
            {
                // モーションをセットされていない場合かつ、ハンドリング中だったら切り離す
                if( !hasMotionGroupScope )
                {
                    quitHandling();
                    return;
                }
                else
                {
                    string layerStateName = MotionFsm.getCurrentState( (uint)baseLayer );
                    if( !layerStateName.StartsWith( MotionGroupScope ) )
                    {
                        quitHandling();
                        return;
                    }

                    if( IsRequestMotionGroupScopeEnd ) 
                    {
                        IsInLastMotionOfCandidate = true;
                        // Clearing the scope here makes the next unrequested motion change end
                        // handling.
                        MotionGroupScope = null; // 他に参照する箇所はないので、終了できる
                    }

                    return;
                }
            }

            // Direct motion set: the layer's motion must match the recorded IDs, and also the bank
            // type when the tables support bank types.
            if( string.IsNullOrEmpty( SetStateName ) )
            {
                if( isEnableBankType() )
                {
                    // The motion that actually started must match the one requested. A mismatch
                    // means something else took over the layer, so handling stops.
                    if( layerCtrl.MotionBankID != SetMotionIDSet.BankID
                        || layerCtrl.MotionID != SetMotionIDSet.MotionID
                        || Motion.TargetBankType != SetMotionIDSet.BankType )
                    {
                        quitHandling();
                        return;
                    }
                }
                else
                {
                    if( layerCtrl.MotionBankID != SetMotionIDSet.BankID
                        || layerCtrl.MotionID != SetMotionIDSet.MotionID )
                    {
                        quitHandling();
                        return;
                    }
                }
                IsInLastMotionOfCandidate = true;
            }
            else
            {
                // State set: the FSM's current state must match the requested name under the rules
                // of isCurrentState, along with the bank type when enabled.
                if( !isCurrentState( SetStateName, SetMotionIDSet.BankType ) )
                {
                    quitHandling();
                    return;
                }
                // Inside a scope, the state can still loop, so reaching it does not count as the
                // last motion yet.
                IsInLastMotionOfCandidate = !hasMotionGroupScope; // モーショングループのスコープ内であればまだループするため、falseとする
            }

            if( string.IsNullOrEmpty( SetStateName ) )
            {
                // モーションのセットの場合はここで終了フレームをセット
                layerCtrl.NextStartNormalizeTime = SetNormalizedTime;
            }
            else 
            {
                // ステートからセットした場合は事前に取得したテーブルを利用する
                if( NextNormalizeTimeCandidates.Count > 0 )
                {
                    // For a state start, the start time comes from the candidate for the motion
                    // the FSM actually picked. A miss falls back to the time of the chosen target.
                    MotionIDSet key = new MotionIDSet();
                    // The key is built from the layer's actual motion and the current
                    // TargetBankType. A state that picked a particular sub-state motion therefore
                    // finds that motion's own start time.
                    key.BankID    = layerCtrl.MotionBankID;
                    key.MotionID  = layerCtrl.MotionID;
                    key.BankType  = Motion.TargetBankType;

                    float nextTime;
                    if( NextNormalizeTimeCandidates.TryGetValue( key, out nextTime ) )
                    {
                        // A candidate time that differs from SetNormalizedTime by more than 0.0001
                        // is logged, but the candidate time is still used.
                        if( !MathEx.approximate( nextTime, SetNormalizedTime, 0.0001f ) )
                            via.debug.errorLine( @"Time mismatched!!!!!!!!!!!!!!!!!!!!!!!!!" );

                        layerCtrl.NextStartNormalizeTime = nextTime;
                    }
                    else
                    {
                        via.debug.errorLine( @"No candidate!!!!!!!!!!!!!!!!!!!!!!!!" );
                        layerCtrl.NextStartNormalizeTime = SetNormalizedTime;
                    }
                }
                else
                {
                    layerCtrl.NextStartNormalizeTime = SetNormalizedTime;
                }
            }

            // The set request is consumed here, so isSetMotion becomes false until the next
            // playFromNormalizedTime.
            clearSetMotion();

            IsSetMotionAccepted = true;

            // Locks are taken right at the motion change, using the foot status read at the start
            // of this frame's update.
            prepareFootLock();
        }
    }

    /// <summary>
    /// Sets SetNormalizedTime to -1 so that isSetMotion reports false, and drops the start-time
    /// candidates.
    /// </summary>
    private void clearSetMotion()
    {
        SetMotionIDSet.BankID = 0;
        SetMotionIDSet.BankType = 0;
        SetMotionIDSet.MotionID = 0;
        SetStateName = null;
        SetNormalizedTime = -1;
        NextNormalizeTimeCandidates.Clear();
    }

    private MotionDelegateTagManager.HandlerID GatherTagHandlerID;
    /// <summary>
    /// Gather-tag callback: it adds the group's tag for the base layer only while a group is set.
    /// </summary>
    private void updateTag( int layer )
    {
        if( layer != baseLayer ) return;

        if( TargetGroup.Group == null ) return;

        TagManager.addTag( baseLayer, TargetGroup.TagHash, TargetGroup.Tag, typeof( SmoothAnimator ) );
    }

    private via.motion.Motion Motion = null;
    private via.motion.MotionFsm MotionFsm = null;
    private MotionDelegateTagManager TagManager = null;
    private MotionManager MotManager = null;

    /// <summary>
    /// Created in doStart if missing. clear(), notifyWarp and the lock helpers write to it
    /// directly.
    /// </summary>
    private FootLock FootLocker = null;

    /// <summary>
    /// Reports the base layer's blend flag. The Transiting and TransitingLoop steps use it to
    /// detect the end of a blend.
    /// </summary>
    private bool isInterpolating()
    {
        return Motion.Layer[ baseLayer ].Interpolating;
    }

    // 指定したステート名に現在のレイヤのステートが一致するかどうか
    private bool isCurrentState( string targetState, uint bankType )
    {
        // A full name matches as a substring of the current state path, and a short name must
        // equal one dot-separated segment. For example, current "Move.Run.Loop" matches "Run" and
        // "Move.Run" but not "Ru".
        if( MotionFsm == null ) return false;

        if( string.IsNullOrEmpty( targetState ) ) return false;

        if( isEnableBankType() && Motion.TargetBankType != bankType ) return false;

        string layerState = MotionFsm.getCurrentState( (uint)baseLayer );

        // ステートが階層を持っている場合があるので、それを考慮する
        if( targetState.Contains( "." ) )
        {
            return layerState.Contains( targetState );
        }
        else
        {
            var states = layerState.Split( '.' );
            foreach( var state in states )
            {
                if( state == targetState ) return true;
            }
        }

        return false;
    }

    /// <summary>
    /// True when the lowest loaded table version is at least the given one. With no tables loaded,
    /// TableVersion stays -1 and every feature check is false.
    /// </summary>
    private bool isHigherVersion( MotionGroupTable.VersionNo no )
    {
        return TableVersion >= (int)no;
    }

    private bool isEnableBankType()
    {
        return isHigherVersion( MotionGroupTable.VersionNo.EnableBankType );
    }

    /// <summary>
    /// Applies the pending state set with the chosen interpolation and a linear curve. The start
    /// time itself is written later in checkTransition through NextStartNormalizeTime.
    /// </summary>
    private void setState()
    {
        // TargetBankType is set before the FSM change and left in place, unlike the lookups, which
        // restore it.
        if( isEnableBankType() ) Motion.TargetBankType = SetMotionIDSet.BankType;

        float useInterp = SmoothAnimator.DefaultTransitionDuration;
        via.motion.InterpolationMode useMode = via.motion.InterpolationMode.Spherical;
        // An option passed explicitly with a request takes priority over the transition table, and
        // the default is used only when neither is set. Both options are consumed here, so a later
        // change does not reuse them.
        if( RequestedOption != null )
        {
            useMode = RequestedOption.InterpolationMode;
            useInterp = RequestedOption.InterpolationFrame;
        }
        else if( RequestOptionFromTransitionTable != null )
        {
            useMode = RequestOptionFromTransitionTable.InterpolationMode;
            useInterp = RequestOptionFromTransitionTable.InterpolationFrame;
        }

        // フルネームでステートにいるかどうかを確認できるようにしたので、フルネームで渡されるようになったので、フルネームで判定
        if( SetStateInfo.Name.Contains( "." ) )
        {
            MotionFsm.setCurrentStateFullName( SetStateInfo,
                                           0f,
                                           useInterp,
                                           useMode,
                                           via.motion.InterpolationCurve.Linear );
        }
        else
        {
            MotionFsm.setCurrentState( SetStateInfo,
                                       0f,
                                       useInterp,
                                       useMode,
                                       via.motion.InterpolationCurve.Linear );
        }

        RequestedOption = null;
        RequestOptionFromTransitionTable = null;
    }

    /// <summary>
    /// Applies the pending direct motion set through changeMotionApp. The interpolation comes from
    /// the request option, then from the table option, then from the default frames.
    /// </summary>
    private void setMotion()
    {
        if( isEnableBankType() ) Motion.TargetBankType = SetMotionIDSet.BankType;

        ChangeMotParam.BankID = SetMotionIDSet.BankID;
        ChangeMotParam.MotionID = SetMotionIDSet.MotionID;

        // InterpMode is only assigned when an option exists. Otherwise the value left from the
        // previous call, or the parameter default, stays in place.
        ChangeMotParam.InterpFrame = SmoothAnimator.DefaultTransitionDuration;
        if( RequestedOption != null )
        {
            ChangeMotParam.InterpMode = RequestedOption.InterpolationMode;
            ChangeMotParam.InterpFrame = RequestedOption.InterpolationFrame;
        }
        else if( RequestOptionFromTransitionTable != null )
        {
            ChangeMotParam.InterpMode = RequestOptionFromTransitionTable.InterpolationMode;
            ChangeMotParam.InterpFrame = RequestOptionFromTransitionTable.InterpolationFrame;
        }

        RequestedOption = null;
        RequestOptionFromTransitionTable = null;

        MotionExtension.changeMotionApp( Motion, baseLayer, ChangeMotParam );
    }
    /// <summary>
    /// True while a deferred set handler is registered with MotManager. removeTaskStartedMethod
    /// uses these flags to unregister it.
    /// </summary>
    private bool IsReserveSetState  = false;
    private bool IsReserveSetMotion = false;

    /// <summary>
    /// Deferred handler registered by playFromNormalizedTime. It sets the flag that the TaskStarted
    /// handler in doStart checks before deciding whether to quit handling.
    /// </summary>
    private void setStateOnTaskStarted( MotionManager.TaskChangeArg arg )
    {
        setState();
        IsSetTransitionOnTaskStarted = true;
    }

    private void setMotionOnTaskStarted( MotionManager.TaskChangeArg arg )
    {
        setMotion();
        IsSetTransitionOnTaskStarted = true;
    }

    /// <summary>
    /// A request for the group already running is accepted only near its end, or when the group
    /// allows the same request again.
    /// </summary>
    private bool isAcceptRequest( MotionGroupID id )
    {
        if( !isExecuting ) return true; // 実行中ではない

        // 実行中だが次に遷移するIDと異なるなら受け入れる
        if( id != TargetGroup.ID ) return true;

        if( isNearlyEndExecuting ) return true;

        return TargetGroup.Group.isAcceptSameRequest;
    }

    /// <summary>
    /// Locks each foot whose contact data shows it fixed at the moment of a motion change, with
    /// full position weight. Unlike requestFootLockForBAC, it saves the footprint again even when
    /// that foot is already locked.
    /// </summary>
    private void prepareFootLock()
    {
        if( !IsFootLockOnTrans ) return;
        if( !CurrentFootStatus.HasValue ) return;

        if( MotionExtraData.isFootOrToeFix( CurrentFootStatus.Value, isLeft: false ) )
        {
            FootLocker.IsLock[ 0 ] = true;
            FootLocker.LerpPos[ 0 ] = 1.0f;
            FootLocker.LerpRot[ 0 ] = MaxFootLockRotRatio;
            FootLocker.saveFootPrint( 0 );
            IsRightLock = true;
        }

        if( MotionExtraData.isFootOrToeFix( CurrentFootStatus.Value, isLeft: true ) )
        {
            FootLocker.IsLock[ 1 ] = true;
            FootLocker.LerpPos[ 1 ] = 1.0f;
            FootLocker.LerpRot[ 1 ] = MaxFootLockRotRatio;
            FootLocker.saveFootPrint( 1 );
            IsLeftLock = true;
        }
    }

    /// <summary>
    /// Runs in lateUpdate. It starts a fade for each held lock whose foot is no longer fixed,
    /// lowers the weights while a fade runs, and frees the lock when its timer finishes.
    /// </summary>
    private void updateFootLock()
    {
        // When no lock source is active, any remaining lock is released at once, without fading.
        if( !IsFootLockOnTrans && !IsLeftLockFromExternal && !IsRightLockFromExternal )
        {
            if( IsLeftLock ) freeFootLock( true );
            if( IsRightLock ) freeFootLock( false );
            return;
        }

        // Status is read again here instead of reusing CurrentFootStatus from the start of update.
        var footStatus = MotionAppendDataUtil.getFootStatus( Motion, baseLayer, FootStatusMotionInfo, FootStatusArrayInfo );

        // A lock begins fading out once that foot is no longer fixed in the playing motion. Lost
        // foot data counts as not fixed.
        if( IsRightLock && !RightLockTimer.isSet )
        {
            if( !footStatus.HasValue || !MotionExtraData.isFootOrToeFix( footStatus.Value, isLeft: false ) )
            {
                startFreeFootLock( false );
            }
        }

        if( IsLeftLock && !LeftLockTimer.isSet )
        {
            if( !footStatus.HasValue || !MotionExtraData.isFootOrToeFix( footStatus.Value, isLeft: true ) )
            {
                startFreeFootLock( true );
            }
        }

        // When checkUpdate reports completion, the fade is over and the lock is fully freed along
        // with its flags.
        if( RightLockTimer.isSet )
        {
            if( RightLockTimer.checkUpdate( false ) )
            {
                freeFootLock( false );
            }
            else
            {
                // Over FreeLockSec, position and rotation weights fall linearly from 1 and from
                // MaxFootLockRotRatio. For example, at timer ratio 0.4 the position weight is 0.6.
                FootLocker.LerpPos[ 0 ] = 1.0f - RightLockTimer.timerRatio;
                FootLocker.LerpRot[ 0 ] = (1.0f - RightLockTimer.timerRatio) * MaxFootLockRotRatio;
            }
        }

        if( LeftLockTimer.isSet )
        {
            if( LeftLockTimer.checkUpdate( false ) )
            {
                freeFootLock( true );
            }
            else
            {
                FootLocker.LerpPos[ 1 ] = 1.0f - LeftLockTimer.timerRatio;
                FootLocker.LerpRot[ 1 ] = (1.0f - LeftLockTimer.timerRatio) * MaxFootLockRotRatio;
            }
        }
    }

    /// <summary>
    /// The fade starts only for a held lock with no fade already running, so repeated calls do not
    /// restart the timer.
    /// </summary>
    private void startFreeFootLock( bool isLeft )
    {
        if( isLeft )
        {
            if( IsLeftLock && !LeftLockTimer.isSet ) LeftLockTimer.set( FreeLockSec, false, TinyTimer.Mode.Up );
        }
        else
        {
            if( IsRightLock && !RightLockTimer.isSet ) RightLockTimer.set( FreeLockSec, false, TinyTimer.Mode.Up );
        }
    }

    /// <summary>
    /// Immediate release: clears the FootLock flag, the held and external flags and the fade timer
    /// for that foot.
    /// </summary>
    private void freeFootLock( bool isLeft )
    {
        if( isLeft )
        {
            FootLocker.IsLock[ 1 ] = false;
            IsLeftLock = false;
            IsLeftLockFromExternal = false;
            LeftLockTimer.clear();
        }
        else
        {
            FootLocker.IsLock[ 0 ] = false;
            IsRightLock = false;
            IsRightLockFromExternal = false;
            RightLockTimer.clear();
        }
    }

    /// <summary>
    /// isCandidate false labels the line as a loop target. The second line lists the motions now on
    /// the layer and whether it is blending.
    /// </summary>
    private void createDebugText( MotionIDSet set, string stateName, string groupStr, bool isCandidate, bool isCrossfade )
    {
        DebugText.Length = 0;

        if( isCandidate )
        {
            DebugText.Append( @"[[ Next  " );
        }
        else
        {
            DebugText.Append( @"[[ Next Loop " );
        }

        if( !string.IsNullOrEmpty( stateName ) )
        {
            DebugText.Append( @" (State: " );
            DebugText.Append( stateName );
            DebugText.Append( @" BankType: " );
            DebugText.Append( set.BankType );
            DebugText.Append( @" ) *  " );
        }
        else
        {
            DebugText.Append( @" (BankID: " );
            DebugText.Append( set.BankID );
            DebugText.Append( @" BankType: " );
            DebugText.Append( set.BankType );
            DebugText.Append( @" MotionID: " );
            DebugText.Append( set.MotionID );
            DebugText.Append( @" ) ]]  " );
        }

        via.debug.traceLine( DebugText.ToString() );
        DebugText.Length = 0;

        StringBuilder desc = LogBuilder;
        desc.Length = 0;

        desc.Append( @"[Old " );
        createDetailText( desc, true, true );
        desc.Append( " ]" );
        desc.Append( @" Transition : " );
        desc.Append( isInterpolating() );

        via.debug.traceLine( desc.ToString() );
    }

    // どのモーションが再生されているか
    private void createDetailText( StringBuilder builder, bool isCurrent, bool isDispWeight )
    {
        // Appends the name, frame and, optionally, the weight of every motion node on the base
        // layer. With isCurrent false, nothing is appended.
        via.motion.TreeLayer layer = Motion.Layer[ this.baseLayer ];

        if( !isCurrent ) return;

        var motions = layer.MotionNode;// motion branch毎の重み(frameCtrlも)は取れる

        int searchCount = motions.Count;
        for( int item = 0; item < searchCount; item++ )
        {
            via.motion.MotionNodeCtrl node = motions[ item ];

            node.getMotionInfo( TempMotionInfo );

            builder.Append( @" : " );
            builder.Append( TempMotionInfo.MotionName );

            builder.Append( @"  " );
            builder.Append( node.Frame ); //現在のフレーム
            builder.Append( @" frame  " );

            if( isDispWeight == true )
            {
                builder.Append( node.Weight );
                builder.Append( @" weight" );
            }
        }
    }

    /// <summary>
    /// Traces which similarity result the transition from the given node and frame used. When the
    /// speed-matched best differs from the pure best, both are printed.
    /// </summary>
    private void showConnectionInfo( via.motion.MotionNodeCtrl node, float frame, bool isDisableAdjust )
    {
        if( node == null ) return;

        if( !IsDebugDraw ) return;

        var builder = LogBuilder;

        builder.Length = 0;

        builder.Append( "   " );
        if( isDisableAdjust ) builder.Append( "-Force StartFrame 0-" );

        // True when any similarity data was found. The first-target fallback alone counts as not
        // found.
        var isFind = TempMostSuitableTarget.isSet || TempSubSimilarTarget.isSet;
        if( isFind )
        {
            builder.Append( @" Used Connection Table : " );
        }
        else
        {
            builder.Append( @" Connection Table Not Found : " );
        }

        node.getMotionInfo( TempMotionInfo );
        builder.Append( TempMotionInfo.MotionName );
        builder.Append( " " );
        builder.Append( frame );
        builder.Append( @" frame " );

        if( isFind )
        {
            builder.Append( @" -> " );

            System.Action<SimilarTargetInfo> appendInfo = ( info ) =>
            {
                getMotionInfo( info.motionIDSet, TempMotionInfo );
                builder.Append( TempMotionInfo.MotionName );
                builder.Append( " " );
                builder.Append( info.frame );
                builder.Append( @" frame " );

                builder.Append( " " );
                builder.Append( info.dissimilarity );
                builder.Append( " dissimilarity" );
            };

            if( TempMostSuitableTarget.isSet )
            {
                appendInfo( TempMostSuitableTarget );
                builder.Append( " (MostSuitable)" );

                via.debug.traceLine( builder.ToString() );

                // Prints the best match by dissimilarity as well, when it is a different motion
                // from the one chosen with the speed rule.
                if( ! TempMostSuitableTarget.isSame( TempSubSimilarTarget ) )
                {
                    builder.Length = 0;
                    builder.Append( "          But Most Similarity: " );
                    appendInfo( TempSubSimilarTarget );
                }
            }
            else
            {
                appendInfo( TempSubSimilarTarget );
                builder.Append( " (from Similarity Only)" );
            }
        }

        via.debug.traceLine( builder.ToString() );
    }

    /// <summary>
    /// Logs that the playing motion has no similarity data for any candidate. When the name is
    /// blank, bank and motion IDs are printed instead.
    /// </summary>
    private void errorNotFoundTarget( via.motion.MotionNodeCtrl node )
    {
        if( node == null ) return;

        if( IsDisableNotFoundSimilarity ) return;

        // モーション名取れてない場合あるので、IDから掘る
        if( !string.IsNullOrWhiteSpace( node.MotionName ) )
        {
            via.debug.errorLine( GameObject, @"再生中のモーション" + node.MotionName + @"から候補のモーションへの類似度情報がありません" );
        }
        else
        {
            via.debug.errorLine( GameObject, @"再生中のモーション( Bank:" + node.MotionBankID + @" BankType: ?? MotID:" + node.MotionID + @" )から候補のモーションへの類似度情報がありません" );
        }
    }

    private string createTraceDetail( via.motion.MotionNodeCtrl node, float frame, float? dissimilarity = null )
    {
        if( node == null ) return "    None";

        node.getMotionInfo( TempMotionInfo );

        float speed = -1f;
        // The value 99999 only marks the direction as unset for tracing. The call below overwrites
        // it.
        float dir = 99999f;
        bool hasSpeedAndDir = getSpeedAndDirection( node, frame, out speed, out dir );

        FootStatusArrayInfo.Clear();
        node.getAppendDataArrayByID( MotionExtraDataID, MotionAppendDataUtil.PropNameFootStatusList, FootStatusArrayInfo );

        // Foot status is stored per untrimmed frame, so the trim offset is added to the frame
        // before indexing.
        int absFrame = (int)(frame + TempMotionInfo.TrimStartFrame);
        MotionExtraData.ContactStatus? footStatus = null;
        // Frames beyond the foot status array leave footStatus null, so the fix markers are left
        // out of the line.
        if( absFrame < FootStatusArrayInfo.Count )
        {
            uint d = FootStatusArrayInfo.getU32( (uint)absFrame );
            footStatus = (MotionExtraData.ContactStatus)d;
        }

        return createTraceDetailCommon( TempMotionInfo.MotionName, frame, dissimilarity, hasSpeedAndDir, speed, dir, footStatus );
    }

    /// <summary>
    /// Same trace as the node overload, but every lookup is made on the target motion with its bank
    /// type.
    /// </summary>
    private string createTraceDetail( MotionIDSet set, float frame, float? dissimilarity = null )
    {
        getMotionInfo( set, TempMotionInfo );

        float speed = -1f;
        float dir = 99999f;
        bool hasSpeedAndDir = getSpeedAndDirection( set, frame, out speed, out dir );

        FootStatusArrayInfo.Clear();
        getAppendDataArrayInfoByID( set, MotionExtraDataID, MotionAppendDataUtil.PropNameFootStatusList, FootStatusArrayInfo );

        int absFrame = (int)(frame + TempMotionInfo.TrimStartFrame);
        MotionExtraData.ContactStatus? footStatus = null;
        if( absFrame < FootStatusArrayInfo.Count )
        {
            uint d = FootStatusArrayInfo.getU32( (uint)absFrame );
            footStatus = (MotionExtraData.ContactStatus)d;
        }

        return createTraceDetailCommon( TempMotionInfo.MotionName, frame, dissimilarity, hasSpeedAndDir, speed, dir, footStatus );
    }

    /// <summary>
    /// Builds one trace line in the shared LogBuilder and returns it as a string, so callers may
    /// reuse the builder afterwards.
    /// </summary>
    private string createTraceDetailCommon( string motionName, float frame, float? dissimilarity, bool hasSpeedAndDir, float speed, float dir, MotionExtraData.ContactStatus? footStatus )
    {
        var builder = LogBuilder;
        builder.Length = 0;
        builder.Append( "    " );
        builder.Append( motionName );
        builder.Append( " " );
        builder.Append( frame );
        builder.Append( @" frame " );
        builder.Append( " " );

        if( dissimilarity.HasValue )
        {
            builder.Append( dissimilarity.Value );
            builder.Append( @" dissimilarity " );
        }

        if( hasSpeedAndDir )
        {
            builder.Append( " speed " );
            builder.Append( speed );
            builder.Append( " dir " );
            builder.Append( dir );
        }
        else
        {
            builder.Append( " No speed & dir " );
        }


        if( footStatus.HasValue )
        {
            bool isLeftFixed = MotionExtraData.isFootOrToeFix( footStatus.Value, isLeft: true );
            bool isRightFixed = MotionExtraData.isFootOrToeFix( footStatus.Value, isLeft: false );

            builder.Append( " LeftFix" );
            if( isLeftFixed ) builder.Append( "○ " );
            else builder.Append( "× " );

            builder.Append( " RightFix" );
            if( isRightFixed ) builder.Append( "○ " );
            else builder.Append( "× " );
        }

        return builder.ToString();
    }
}

} //app
