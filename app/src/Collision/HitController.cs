/*
 * Gathers one game object's collision results into per-frame hit, press, wall and damage data.
 * onOverlapping sorts overlapping pairs into per-worker damage and press pools. update registers
 * collider request sets from two sequence slots and from manual requests, ages the damage history
 * and collects query attack data. Two handlers on the physics after-late-update phase then cast
 * wall rays and Havok destruction spheres for the registered shapes. sumupDamage folds accepted
 * hits into one DamageInfo, and lateUpdate clears pools, lists, strikes and that summary. doAwake
 * must run first, since it builds the pools and shape index lists the later passes read.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.physics;
using app.Havok;

namespace app.Collision
{
    /// <summary>
    /// The collision interface is met through onContact, onOverlapping and onSeparate. Only
    /// onOverlapping does any work: it sorts each overlap into press and damage pools for the
    /// current frame.
    /// </summary>
    [UpdateOrder(-70)]
    [MenuCategory("Behavior/DoomsBehavior/Collision/")]
    public class HitController : DoomsBehavior, IColliders
    {
        /// <summary>
        /// This is the frame's accumulated damage summary. sumupDamage fills it, doAwake and
        /// lateClear reset it, and the Damage property exposes it only while IsActive is set.
        /// </summary>
        private DamageInfo _Damage = new DamageInfo();
        /// <summary>
        /// This is false at the start of each update. It becomes true as soon as requestCollider
        /// registers any request set during that update, from a sequence track or a manual request.
        /// </summary>
        public bool IsRequest { get; private set; }

        private const int NEW = 0;
        private const int OLD = 1;
        /// <summary>
        /// SELF and EXT index the two SequenceController slots. doAwake fills slot SELF from this
        /// object, and setExtSequenceController fills slot EXT. update reads RequestId from slot
        /// SELF tracks and ExtRequestId from slot EXT tracks.
        /// </summary>
        private const int SELF = 0;
        private const int EXT = 1;

        /// <summary>
        /// These are component references cached in doAwake. Each stays null when the object lacks
        /// that component, and most methods below test RequestSetCollider for null before using it.
        /// </summary>
        RequestSetCollider RequestSetCollider = null;
        Colliders Colliders = null;
        /// <summary>
        /// The three managers are fetched from their singletons in doStart, not doAwake.
        /// doOnDestroy reuses the cached references to unregister.
        /// </summary>
        AttackManager AttackManager = null;
        DamageManager DamageManager = null;
        PressManager PressManager = null;
        /// <summary>
        /// This array has two fixed slots, addressed only through SELF and EXT. A null slot is
        /// skipped in update.
        /// </summary>
        SequenceController[] SequenceController = new SequenceController[2];
        CalculateAttack CalculateAttack;
        CalculatePress CalculatePress;
        /// <summary>
        /// The extra priorities are copied into every pooled contact. For damage hits, the attack
        /// side takes the attacker's ExtraAttackPriority and the damage side takes this object's
        /// ExtraDamagePriority. For press contacts, both sides take ExtraPressPriority. The clr
        /// methods restore SystemDefault.
        /// </summary>
        ContactBaseUserData.PriorityLevel ExtraAttackPriority = ContactBaseUserData.PriorityLevel.SystemDefault;
        ContactBaseUserData.PriorityLevel ExtraDamagePriority = ContactBaseUserData.PriorityLevel.SystemDefault;
        ContactBaseUserData.PriorityLevel ExtraPressPriority = ContactBaseUserData.PriorityLevel.SystemDefault;
        /// <summary>
        /// This holds a bit set of PressSkipAxis values. Bits are added by setExtraPressSkipAxis
        /// and cleared together by clrExtraPressSkipAxis.
        /// </summary>
        int ExtraPressSkipAxis = 0;

        public bool IsCancelSequenceRequest = false;
        public int BulletHitNum = 0;

        /// <summary>
        /// Sets the object up in a fixed order. Components are looked up first. checkHitType then
        /// decides which roles the object plays, and a missing calculator is created only for a
        /// role in use. Pools are then allocated and every per-frame container reset. Finally the
        /// physics handlers are subscribed and the shape index lists for each request set are
        /// built.
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();

            // checkHitType reads RequestSetCollider and Colliders, so both must be fetched before
            // it is called.
            RequestSetCollider = GameObject.getComponent<RequestSetCollider>();
            Colliders = GameObject.getComponent<Colliders>();
            SequenceController[SELF] = GameObject.getComponent<SequenceController>();
            // This must run before the IsUseAttack, IsUseDamage and IsUsePress tests below,
            // because those flags start false and only checkHitType sets them.
            checkHitType();

            // An existing calculator is kept even when its role is unused. A new one is created
            // only when the role is used and none exists yet.
            CalculateAttack = GameObject.getComponent<CalculateAttack>();
            if (IsUseAttack)
            {
                if (CalculateAttack == null)
                {
                    CalculateAttack = GameObject.createComponent<CalculateAttack>();
                }
            }
            CalculateDamage = GameObject.getComponent<CalculateDamage>();
            if (IsUseDamage)
            {
                if (CalculateDamage == null)
                {
                    CalculateDamage = GameObject.createComponent<CalculateDamage>();
                }
            }
            CalculatePress = GameObject.getComponent<CalculatePress>();
            if (IsUsePress)
            {
                if(CalculatePress == null)
                {
                    CalculatePress = GameObject.createComponent<CalculatePress>();
                }
            }

            // The pools must exist before clearPool runs; clearPool skips null entries, so their
            // order only matters for later adds.
            for (int i = 0; i < 8; ++i)
            {
                DamagePools[i] = new ContactPool<HitInfo>();
                PressPools[i] = new ContactPool<PressInfo>();
            }

            // The 32-slot user data arrays start empty. Their live length is tracked by
            // AttackListCount and DamageListCount, not by null entries.
            for (int i = 0; i < AttackUserDataList.Length; ++i)
            {
                AttackUserDataList[i] = null;
            }
            for (int i = 0; i < DamageUserDataList.Length; ++i)
            {
                DamageUserDataList[i] = null;
            }

            // This is the same reset lateClear performs, plus the press list that clear() normally
            // empties, so the first frame starts with nothing left over.
            clearPool();
            clearList();
            _Damage.clear();
            StrikeList.Clear();
            AttackList.Clear();
            PressList.Clear();

            // 関数ポインタ設定(レイ用コリジョンチェック作成関数）
            via.physics.System.AfterLateUpdatePhaseFinished += checkHitWall;
            // Multicast handlers run in subscription order, so checkHitWall runs before
            // createHavokCast after each physics late-update phase. Both return early while
            // GameObject.Update is false. doOnDestroy removes both subscriptions, so additions and
            // removals must stay paired.
            via.physics.System.AfterLateUpdatePhaseFinished += createHavokCast;

            // By default this object owns its own attacks until setAttackOwner names another
            // object.
            AttackOwner = GameObject;

            if (RequestSetCollider != null)
            {
                // WithAttackList records the request sets whose data is HitBaseUserData with
                // IsWithAttack. requestCollider registers all of them whenever an attack request
                // set is registered.
                uint numRequestSets = RequestSetCollider.NumRequestSets;
                for (uint rs = 0; rs < numRequestSets; ++rs)
                {
                    var userData = RequestSetCollider.getRequestSetUserData(rs) as HitBaseUserData;
                    if (userData != null && userData.IsWithAttack)
                    {
                        WithAttackList.Add(rs);
                    }
                }

                // 複数種類のShapeがある前提でusedListを作成
                AttackIndex = new List<uint>[numRequestSets];
                // Both arrays are indexed by request set. Each list holds the shape indices of
                // that set whose parent AttackUserData has SystemQuery priority (QueryIndex) or
                // any other priority (AttackIndex). Shapes without AttackUserData go into neither
                // list. Example: a set whose shape 0 is a query and shape 1 an attack gives
                // QueryIndex [0] and AttackIndex [1].
                QueryIndex = new List<uint>[numRequestSets];
                for (uint r = 0; r < numRequestSets; ++r)
                {
                    AttackIndex[r] = new List<uint>();
                    QueryIndex[r] = new List<uint>();
                    // Shape indices are read once here, so the lists reflect the colliders present
                    // at awake.
                    uint numShapes = RequestSetCollider.getNumCollidables(r);
                    for (uint s = 0; s < numShapes; ++s)
                    {
                        var shape = RequestSetCollider.getCollidable(r, s);
                        if (shape != null)
                        {
                            var hitUserData = shape.UserData as RequestSetColliderUserData;
                            if (hitUserData != null)
                            {
                                var attackUserData = hitUserData.ParentUserData as AttackUserData;
                                if (attackUserData != null)
                                {
                                    if (attackUserData.Priority == ContactBaseUserData.PriorityLevel.SystemQuery)
                                    {
                                        QueryIndex[r].Add(s);
                                    }
                                    else
                                    {
                                        AttackIndex[r].Add(s);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets IsUseAttack, IsUseDamage and IsUsePress by scanning the user data of request sets
        /// and of plain colliders. A flag once true stays true. Because of the !IsUse tests, after
        /// the first match each later entry of the same type falls through to the next branch.
        /// </summary>
        private void checkHitType()
        {
            if (RequestSetCollider)
            {
                uint numRequestSets = RequestSetCollider.NumRequestSets;
                for (uint rs = 0; rs < numRequestSets; ++rs)
                {
                    var userData = RequestSetCollider.getRequestSetUserData(rs);
                    if (userData != null)
                    {
                        // These are else-if branches, so one user data object sets at most one
                        // flag.
                        if (!IsUseAttack && userData is AttackUserData)
                        {
                            IsUseAttack = true;
                        }
                        else if (!IsUseDamage && userData is DamageUserData)
                        {
                            IsUseDamage = true;
                        }
                        else if (!IsUsePress && userData is PressUserData)
                        {
                            IsUsePress = true;
                        }
                    }
                }
            }
            // Plain colliders are checked on their own UserData directly, with no parent lookup,
            // unlike request-set shapes.
            if (Colliders)
            {
                uint numColliders = Colliders.getCollidersCount();
                for (uint i = 0; i < numColliders; ++i)
                {
                    var collider = Colliders.getCollider(i);
                    var userData = collider.UserData;
                    if (userData != null)
                    {
                        if (!IsUseAttack && userData is AttackUserData)
                        {
                            IsUseAttack = true;
                        }
                        else if (!IsUseDamage && userData is DamageUserData)
                        {
                            IsUseDamage = true;
                        }
                        else if (!IsUsePress && userData is PressUserData)
                        {
                            IsUsePress = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Registers this object with the attack, damage and press managers, only for the roles
        /// checkHitType found. A missing manager singleton is skipped without error.
        /// </summary>
        protected override void doStart()
        {
            base.doStart();

            AttackManager = SingletonBehavior<AttackManager>.Instance;
            DamageManager = SingletonBehavior<DamageManager>.Instance;
            PressManager = SingletonBehavior<PressManager>.Instance;

            // doOnDestroy checks the same flags, so registration and unregistration match role for
            // role.
            if (IsUseAttack)
            {
                if (AttackManager != null)
                {
                    AttackManager.registerGameObject(GameObject);
                }
            }
            if (IsUseDamage)
            {
                if (DamageManager != null)
                {
                    DamageManager.registerGameObject(GameObject);
                }
            }
            if (IsUsePress)
            {
                if (PressManager != null)
                {
                    PressManager.registerGameObject(GameObject);
                }
            }
        }

        /// <summary>
        /// Runs once per frame. It resets per-update state, ages the damage history, and turns
        /// sequence tracks and manual requests into registered request sets. It then raises
        /// BeforeCheckHitWallHandler, rolls the query lists forward and advances Counter.
        /// </summary>
        public override void update()
        {
            // Press and only-character lists are cleared here, at the start of update, while
            // damage, attack and strike data are cleared in lateUpdate, so press results and the
            // only-character filter last from update to update.
            clear();
            // updateDamageHistory copies generation 0 into generation 1 here, so
            // isExistDamageHistory afterwards sees entries registered before this update.
            if (IsUseDamage)
            {
                updateDamageHistory();
            }

            // This is reset before any request is processed, so it reports only this update's
            // requests.
            IsRequest = false;
            if (!IsCancelSequenceRequest)
            {
                // IsCancelSequenceRequest suppresses only sequence-driven requests; manual
                // requests below are still applied.
                for (int i = 0; i < SequenceController.Length; ++i)
                {
                    // Slot EXT stays null unless setExtSequenceController has set it, so usually
                    // only slot SELF is walked.
                    if (SequenceController[i] != null)
                    {
                        // Slot SELF uses each track's RequestId and slot EXT uses ExtRequestId;
                        // tracks with zero or negative weight are ignored, as are negative IDs.
                        SequenceController[i].foreachTrackObjAtAllLayers<ColliderTrack>(Track, (obj) =>
                        {
                            if (obj.Weight <= 0f)
                            {
                                return;
                            }
                            // This stays -1, and so no request is made, for a slot index that
                            // matches neither case.
                            int requestId = -1;
                            switch (i)
                            {
                            case SELF:
                                requestId = obj.RequestId;
                                break;
                            case EXT:
                                requestId = obj.ExtRequestId;
                                break;
                            }
                            if (requestId >= 0)
                            {
                                // The value is non-negative at this point, so the cast to uint
                                // keeps it unchanged.
                                requestCollider((uint)requestId);
                            }
                        });
                    }
                }
            }

            // Manual requests run after sequence requests. An ID already registered by a track is
            // simply registered again.
            foreach (var request in ManualRequestList)
            {
                requestCollider(request);
            }
            // Manual requests last for one update only.
            ManualRequestList.Clear();

            // This runs after this frame's collider requests are registered, so handlers see the
            // requests that are current.
            BeforeCheckHitWallHandler();

            // The query list used by this frame's wall check is the one collected on the previous
            // update, and QueryListNext is then refilled from the request sets registered now.
            QueryList = new List<AttackUserData>(QueryListNext);
            // QueryListNext is cleared in place after the copy above, so QueryList keeps its own
            // list.
            QueryListNext.Clear();
            if (RequestSetCollider != null)
            {
                uint numRequestSets = RequestSetCollider.NumRequestSets;
                for (uint rs = 0; rs < numRequestSets; ++rs)
                {
                    bool isRegistered = RequestSetCollider.isRegisteredRequestSet(rs);
                    if (isRegistered)
                    {
                        // QueryIndex exists only when doAwake found a RequestSetCollider. That is
                        // the same condition as the guard above.
                        for (int s = 0; s < QueryIndex[rs].Count; ++s)
                        {
                            var shape = RequestSetCollider.getCollidable(rs, QueryIndex[rs][s]);
                            RequestSetColliderUserData hitUserData = shape.UserData as RequestSetColliderUserData;
                            // Every index in QueryIndex came from a shape whose parent was
                            // AttackUserData in doAwake, so this cast yields that data.
                            var attackUserData = hitUserData.ParentUserData as AttackUserData;
                            QueryListNext.Add(attackUserData);
                        }
                    }
                }
            }

            // Counter rises by one per update. Its parity chooses the zig-zag ray offset in
            // checkHitWall.
            ++Counter;
        }

        /// <summary>
        /// Clears the damage-side results at frame end, so pools, attack and damage lists, strikes
        /// and the damage summary live for a single frame.
        /// </summary>
        public override void lateUpdate()
        {
            lateClear();
        }

        /// <summary>
        /// Undoes doStart and doAwake. Manager registrations are removed for the same roles that
        /// were registered, and both physics phase handlers are unsubscribed.
        /// </summary>
        protected override void doOnDestroy()
        {
            base.doOnDestroy();

            if (IsUseAttack)
            {
                if (AttackManager != null)
                {
                    AttackManager.unregisterGameObject(GameObject);
                }
            }
            if (IsUseDamage)
            {
                if (DamageManager != null)
                {
                    DamageManager.unregisterGameObject(GameObject);
                }
            }
            if (IsUsePress)
            {
                if (PressManager != null)
                {
                    PressManager.unregisterGameObject(GameObject);
                }
            }

            // 関数ポインタ削除
            via.physics.System.AfterLateUpdatePhaseFinished -= checkHitWall;
            via.physics.System.AfterLateUpdatePhaseFinished -= createHavokCast;
        }

        /// <summary>
        /// This is the update-time half of the per-frame reset. It runs before any requests are
        /// processed.
        /// </summary>
        private void clear()
        {
            PressList.Clear();
            OnlyCharacterList.Clear();
        }

        /// <summary>
        /// clearList empties each recorded user data's hit list before dropping the counts. The
        /// DamageInfo clear resets totals and priority tracking.
        /// </summary>
        private void lateClear()
        {
            clearPool();
            clearList();
            _Damage.clear();
            StrikeList.Clear();
            AttackList.Clear();
        }

        public void enableLayer(uint layer)
        {
            if (RequestSetCollider == null)
            {
                return;
            }

            // The layer bit is cleared in DisableLayerBits to enable the layer and set to disable
            // it; the shift is valid only for layers 0 to 31.
            uint mask = ~(1u << (int)layer);
            RequestSetCollider.DisableLayerBits &= mask;
        }

        /// <summary>
        /// Setting the bit disables the layer. Example: layer 3 sets bit value 8. As with
        /// enableLayer, only layers 0 to 31 map to a bit.
        /// </summary>
        public void disableLayer(uint layer)
        {
            if (RequestSetCollider == null)
            {
                return;
            }

            uint bit = 1u << (int)layer;
            RequestSetCollider.DisableLayerBits |= bit;
        }

        /// <summary>
        /// The three Action events start with empty lambdas, so they can be invoked without
        /// subscribers. CalcDamageValueHandler has no default, which is why calcDamageValue checks
        /// it for null.
        /// </summary>
        public event Action<HitController, HitInfo, bool> SumupDamageHandler = (HitController caller, HitInfo hitInfo, bool updated) => { };
        public event Action<uint> OnRequestedAttackHandler = (uint id) => { };
        public event Action BeforeCheckHitWallHandler = () => { };
        public event Func<HitInfo, float> CalcDamageValueHandler;

        /// <summary>
        /// This value is read from the attacker's HitController when another object pools a damage
        /// hit from this object's attack.
        /// </summary>
        public void setExtraAttackPriority(ContactBaseUserData.PriorityLevel priority)
        {
            ExtraAttackPriority = priority;
        }

        public void clrExtraAttackPriority()
        {
            ExtraAttackPriority = ContactBaseUserData.PriorityLevel.SystemDefault;
        }

        /// <summary>
        /// This value is copied into every damage hit this object pools as the damaged side.
        /// </summary>
        public void setExtraDamagePriority(ContactBaseUserData.PriorityLevel priority)
        {
            ExtraDamagePriority = priority;
        }

        public void clrExtraDamagePriority()
        {
            ExtraDamagePriority = ContactBaseUserData.PriorityLevel.SystemDefault;
        }

        /// <summary>
        /// This one value is used for both sides of press contacts: the other object's value for
        /// the attack side and this object's for the damage side.
        /// </summary>
        public void setExtraPressPriority(ContactBaseUserData.PriorityLevel priority)
        {
            ExtraPressPriority = priority;
        }

        public void clrExtraPressPriority()
        {
            ExtraPressPriority = ContactBaseUserData.PriorityLevel.SystemDefault;
        }

        /// <summary>
        /// The values are distinct powers of two, so several axes can be combined in
        /// ExtraPressSkipAxis.
        /// </summary>
        public enum PressSkipAxis
        {
            X = 1,
            Y = 2,
            Z = 4,
        }

        public void setExtraPressSkipAxis(PressSkipAxis axis)
        {
            // Axes accumulate as bit flags until clrExtraPressSkipAxis is called. Example: setting
            // X and then Z leaves the value 5.
            ExtraPressSkipAxis |= (int)axis;
        }

        public void clrExtraPressSkipAxis()
        {
            ExtraPressSkipAxis = 0;
        }

        /// <summary>
        /// Returns true when any bit of the given value is set. Example: with X and Z set (value
        /// 5), asking for Y gives false and asking for Z gives true.
        /// </summary>
        public bool isExtraPressSkipAxis(PressSkipAxis axis)
        {
            return ((ExtraPressSkipAxis & (int)axis) != 0);
        }

        /// <summary>
        /// Once set, update also reads ExtRequestId from this controller's collider tracks every
        /// update, until clrExtSequenceController clears the slot.
        /// </summary>
        public void setExtSequenceController(SequenceController sequenceController)
        {
            SequenceController[EXT] = sequenceController;
        }

        public void clrExtSequenceController()
        {
            SequenceController[EXT] = null;
        }

        /// <summary>
        /// This is the object reported as the source of this controller's attacks. doAwake sets it
        /// to this object and setAttackOwner replaces it.
        /// </summary>
        private GameObject AttackOwner;
        public bool IsSelfAttack = false;

        public void setAttackOwner(GameObject attackOwner)
        {
            AttackOwner = attackOwner;
        }

        /// <summary>
        /// Returns null for a null controller or a null owner. Otherwise it returns the stored
        /// AttackOwner.
        /// </summary>
        public static GameObject getAttackOwner(HitController hit)
        {
            if (hit == null)
            {
                return null;
            }

            if (hit.AttackOwner == null)
            {
                return null;
            }

            // The group checks have no effect, so the owner returned is always AttackOwner, which
            // doAwake sets to this object.
            if (!hit.IsSelfAttack)
            {
                ObjectLabel ol = hit.AttackOwner.getComponent<ObjectLabel>();
                if (ol != null)
                {
                    if (ol.hasSameGroupObjectID(Group.Player))
                    {
                    }
                    else if (ol.hasSameGroupObjectID(Group.Enemy))
                    {
                    }
                }
            }

            return hit.AttackOwner;
        }

        /// <summary>
        /// An object with no HitController, or one whose owner is null, is treated as its own
        /// owner.
        /// </summary>
        public static GameObject getAttackOwner(GameObject attackObj)
        {
            if (attackObj == null)
            {
                return null;
            }

            // An object without a HitController is its own owner. For one with a controller, a
            // null owner falls back to the object itself.
            var hit = attackObj.getComponent<HitController>();
            if (hit == null)
            {
                return attackObj;
            }

            var owner = getAttackOwner(hit);
            if (owner != null)
            {
                return owner;
            }

            return attackObj;
        }

        /// <summary>
        /// Entries last only until the next update clears the list, so a filter must be
        /// re-registered each update before sumupDamage runs. Duplicates do not change the
        /// membership test.
        /// </summary>
        public void registerOnlyCharacter(GameObject character)
        {
            OnlyCharacterList.Add(character);
        }

        /// <summary>
        /// Returns the first non-null entry of QueryList. That list was collected during the
        /// previous update, and the result is null when it holds none.
        /// </summary>
        public AttackUserData getQueryData()
        {
            AttackUserData queryData = null;
            foreach (var data in QueryList)
            {
                if (data != null)
                {
                    queryData = data;
                    break;
                }
            }
            return queryData;
        }

        /// <summary>
        /// This per-update counter only drives the zig-zag ray alternation.
        /// </summary>
        private uint Counter = 0;
        public bool IsDebugDraw = false;
        bool IsUseAttack = false;
        bool IsUseDamage = false;
        bool IsUsePress = false;
        /// <summary>
        /// There are eight pools per contact type, one per physics worker ID. poolDamage and
        /// poolPress drop contacts from worker IDs of 8 or more.
        /// </summary>
        [Hide]
        public ContactPool<HitInfo>[] DamagePools = new ContactPool<HitInfo>[8];
        [Hide]
        public ContactPool<PressInfo>[] PressPools = new ContactPool<PressInfo>[8];
        /// <summary>
        /// These hold user data recorded this frame through addAttackList and addDamageList. Only
        /// the first AttackListCount or DamageListCount slots are live.
        /// </summary>
        private AttackUserData[] AttackUserDataList = new AttackUserData[32];
        private DamageUserData[] DamageUserDataList = new DamageUserData[32];
        int DamageListCount = 0;
        int AttackListCount = 0;
        /// <summary>
        /// AttackList is emptied in lateClear. PressList is emptied at the start of update.
        /// </summary>
        public List<HitInfo> AttackList = new List<HitInfo>();
        public List<PressInfo> PressList = new List<PressInfo>();
        /// <summary>
        /// QueryList is this frame's query attack data, used by checkHitWall and getQueryData.
        /// QueryListNext is being filled for the next update.
        /// </summary>
        List<AttackUserData> QueryList = new List<AttackUserData>();
        List<AttackUserData> QueryListNext = new List<AttackUserData>();
        List<uint>[] AttackIndex;
        List<uint>[] QueryIndex;
        CalculateDamage CalculateDamage;

        const int HistorySize = 16;
        /// <summary>
        /// The first index is the generation. Generation 0 receives new hits and generation 1 is
        /// the copy that isExistDamageHistory reads. Each generation has 16 slots, packed from
        /// index 0.
        /// </summary>
        DamageHistory[,] DamageHistories = new DamageHistory[2, HistorySize];

        public bool IsDebugHistoryOff = false;

        [Hide]
        public List<StrikeInfo> StrikeList = new List<StrikeInfo>();
        private ColliderTrack Track = new ColliderTrack();
        [Hide]
        public WallInfo Wall = new WallInfo();
        [Hide]
        public WallInfo ExtWall = new WallInfo();
        [Hide]
        private List<uint> ManualRequestList = new List<uint>();
        /// <summary>
        /// These are the request set indices tagged IsWithAttack, collected once in doAwake.
        /// </summary>
        private List<uint> WithAttackList = new List<uint>();
        private List<GameObject> OnlyCharacterList = new List<GameObject>();

        public void onContact(CollisionInfo collisionInfo)
        {

        }

        /// <summary>
        /// WorkerSize matches the eight pools per contact type allocated in doAwake.
        /// </summary>
        const int WorkerSize = 8;
        const int ListSize = 32;

        /// <summary>
        /// Sorts one overlapping pair. First each side's request-shape data is swapped for its
        /// parent when that parent is request-set data. The pair is then pooled as a press contact,
        /// a damage hit, or both, depending on the resulting user data types.
        /// </summary>
        public void onOverlapping(CollisionInfo collisionInfo)
        {
            via.physics.UserData userDataA = collisionInfo.CollidableA.UserData;
            via.physics.UserData userDataB = collisionInfo.CollidableB.UserData;

            RequestSetColliderUserData requestA = userDataA as RequestSetColliderUserData;
            // The parent user data is used only when it is itself request-set data; otherwise the
            // shape's own data is kept.
            if (requestA != null && requestA.ParentUserData is RequestSetColliderUserData)
            {
                userDataA = requestA.ParentUserData;
            }
            RequestSetColliderUserData requestB = userDataB as RequestSetColliderUserData;
            if (requestB != null && requestB.ParentUserData is RequestSetColliderUserData)
            {
                userDataB = requestB.ParentUserData;
            }

            // Collidable A is this object's side and B the other object's: A is read as press or
            // damage data, B as press or attack data.
            PressUserData selfPressData = userDataA as PressUserData;
            PressUserData targetPressData = userDataB as PressUserData;
            if (selfPressData != null && targetPressData != null)
            {
                poolPress(collisionInfo, selfPressData, targetPressData);
            }
            // Press and damage are checked separately, so one overlap can feed both pools.
            DamageUserData damageData = userDataA as DamageUserData;
            AttackUserData attackData = userDataB as AttackUserData;
            if (damageData != null && attackData != null)
            {
                poolDamage(collisionInfo, attackData, damageData);
            }
        }

        public void onSeparate(CollisionInfo collisionInfo)
        {

        }

        /// <summary>
        /// Records one attack-on-this-object hit in the calling worker's pool. The record holds the
        /// contact point, both collidables and objects, both user data objects, both HitControllers
        /// and their extra priorities.
        /// </summary>
        private void poolDamage(CollisionInfo collisionInfo, AttackUserData attackData, DamageUserData damageData)
        {
            // Each physics worker writes only to its own pool, so overlaps reported in parallel do
            // not share a buffer; worker IDs of 8 or more are dropped.
            uint workerId = collisionInfo.WorkerID;
            if (workerId >= WorkerSize)
            {
                return;
            }

            ContactPool<HitInfo> pool = DamagePools[workerId];
            Collidable attackCollidable = collisionInfo.CollidableB;
            Collidable damageCollidable = collisionInfo.CollidableA;
            GameObject attackObject = attackCollidable.GameObject;
            GameObject damageObject = damageCollidable.GameObject;
            // The attacker's HitController supplies the owner test just below and
            // ExtraAttackPriority further down.
            HitController attackHit = attackObject.getComponent<HitController>();
            // A hit on the attack's own owner counts only when the damage collider's mask includes
            // AttackPlayer; otherwise it is skipped.
            if (getAttackOwner(attackHit) == damageObject)
            {
                // MaskBits is a flag set, so AND with AttackPlayer is non-zero only when that bit
                // is present.
                if ((damageCollidable.FilterInfo.MaskBits & CollisionSystem.MaskBits.AttackPlayer) == 0)
                {
                    return;
                }
            }

            // The damaged side is always this controller, because collidable A is this object's
            // own shape.
            HitController damageHit = this;

            HitInfo info = new HitInfo();
            info.Position = collisionInfo.ContactPoint.Position;
            info.Normal = collisionInfo.ContactPoint.Normal;
            info.Distance = collisionInfo.ContactPoint.Distance;
            info.AttackCollidable = attackCollidable;
            info.DamageCollidable = damageCollidable;
            info.AttackGameObject = attackObject;
            info.DamageGameObject = damageObject;
            info.AttackUserData = attackData;
            info.DamageUserData = damageData;
            info.AttackHit = attackHit;
            info.DamageHit = damageHit;
            info.ExtraAttackPriority = attackHit.ExtraAttackPriority;
            info.ExtraDamagePriority = damageHit.ExtraDamagePriority;
            // pool.add caps the pool at 16 entries per worker per frame, as ContactPool describes.
            pool.add(info);
        }

        /// <summary>
        /// Mirrors poolDamage for press shapes, but without the owner test. The other object
        /// (collidable B) is stored as the attack side and this object as the damage side.
        /// </summary>
        private void poolPress(CollisionInfo collisionInfo, PressUserData selfPressData, PressUserData targetPressData)
        {
            uint workerId = collisionInfo.WorkerID;
            if (workerId >= WorkerSize)
            {
                return;
            }

            ContactPool<PressInfo> pool = PressPools[workerId];
            PressInfo newInfo = new PressInfo();
            newInfo.Position = collisionInfo.ContactPoint.Position;
            newInfo.Normal = collisionInfo.ContactPoint.Normal;
            newInfo.Distance = collisionInfo.ContactPoint.Distance;
            newInfo.AttackCollidable = collisionInfo.CollidableB;
            newInfo.DamageCollidable = collisionInfo.CollidableA;
            newInfo.AttackGameObject = collisionInfo.CollidableB.GameObject;
            newInfo.DamageGameObject = collisionInfo.CollidableA.GameObject;
            newInfo.AttackUserData = targetPressData;
            newInfo.DamageUserData = selfPressData;
            HitController attackHit = newInfo.AttackGameObject.getComponent<HitController>();
            HitController damageHit = this;
            newInfo.AttackHit = attackHit;
            newInfo.DamageHit = damageHit;
            newInfo.ExtraAttackPriority = attackHit.ExtraPressPriority;
            newInfo.ExtraDamagePriority = damageHit.ExtraPressPriority;
            pool.add(newInfo);
        }

        /// <summary>
        /// This is a fixed 16-entry buffer that is reused every frame. clear only resets the count,
        /// so older references stay in the array until overwritten, and readers must stop at Count.
        /// </summary>
        public class ContactPool<Info> where Info : ContactInfo
        {
            const int BufferSize = 16;
            public Info[] ContactInfos = new Info[BufferSize];
            int _Count = 0;
            public int Count { get { return _Count; } }

            /// <summary>
            /// A null contact is ignored and the count does not change.
            /// </summary>
            public void add(Info info)
            {
                if (info == null)
                {
                    return;
                }

                if (_Count >= BufferSize)
                {
                    // When the pool is full, the last slot is overwritten, so a pool of 16 keeps
                    // the first 15 contacts plus the most recent one; extra contacts in a frame
                    // never grow the array.
                    _Count = BufferSize - 1;
                }

                ContactInfos[_Count] = info;
                ++_Count;
            }

            public void clear()
            {
                _Count = 0;
            }
        }

        #region // ヒット判定情報

        /// <summary>
        /// Example: skipId 2 sets mask value 4. Adding the same ID twice leaves the mask unchanged.
        /// </summary>
        public void addRequestSkipId(int skipId)
        {
            if (RequestSetCollider == null)
            {
                return;
            }
            // skipId must be in 0 to 31 for the shift to give a single mask bit.
            RequestSetCollider.SkipIdsMask |= (1u << skipId);
        }

        /// <summary>
        /// Clears only the bit for this ID and leaves the other skip IDs as they are. The same 0 to
        /// 31 range applies.
        /// </summary>
        public void delRequestSkipId(int skipId)
        {
            if (RequestSetCollider == null)
            {
                return;
            }
            RequestSetCollider.SkipIdsMask &= ~(1u << skipId);
        }

        public void clrRequestSkipId()
        {
            if (RequestSetCollider == null)
            {
                return;
            }
            RequestSetCollider.SkipIdsMask = 0;
        }

        // 通常のヒットはListに入る。物として残る。
        // スイープなどの判定情報を1フレームしか残したくない時は専用リストを使用する。
        public float MovementLength { get; set; }
        /// <summary>
        /// This is true when any registered request set currently holds a shape whose parent
        /// AttackUserData has SystemQuery priority. It is the same test that built QueryIndex, but
        /// it rescans the colliders live on each read.
        /// </summary>
        public bool isHitStoppable
        {
            get
            {
                if (RequestSetCollider != null)
                {
                    var count = RequestSetCollider.NumRequestSets;
                    for (uint rs = 0; rs < count; ++rs)
                    {
                        bool isRegistered = RequestSetCollider.isRegisteredRequestSet(rs);
                        if (isRegistered)
                        {
                            var count2 = RequestSetCollider.getNumCollidables(rs);

                            for (uint col = 0; col < count2; ++col)
                            {
                                var s = RequestSetCollider.getCollidable(rs, col);
                                if (s != null)
                                {
                                    RequestSetColliderUserData hitUserData = s.UserData as RequestSetColliderUserData;
                                    if (hitUserData != null)
                                    {
                                        var attackUserData = hitUserData.ParentUserData as AttackUserData;
                                        if (attackUserData != null)
                                        {
                                            if (attackUserData.Priority == ContactBaseUserData.PriorityLevel.SystemQuery)
                                            {
                                                return true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return false;
            }
        }

        // リクエスト中でないと使用できない
        public DamageInfo Damage
        {
            get
            {
                // Damage returns null until sumupDamage has accepted at least one hit; lateClear
                // resets it every frame.
                if (!_Damage.IsActive)
                {
                    return null;
                }

                return _Damage;
            }
        }

        /// <summary>
        /// The getter reports false when there is no RequestSetCollider, and the setter then does
        /// nothing.
        /// </summary>
        public bool RequestEnabled
        {
            get
            {
                return RequestSetCollider != null && RequestSetCollider.Enabled;
            }
            set
            {
                if (RequestSetCollider != null)
                {
                    RequestSetCollider.Enabled = value;
                }
            }
        }

        /// <summary>
        /// Returns null for a missing RequestSetCollider, an out-of-range request set or shape
        /// index, or a null collidable, so the resize methods below can just test for null.
        /// </summary>
        private Collidable getCollidable(uint requestIndex, uint shapeIndex)
        {
            if (RequestSetCollider == null)
            {
                return null;
            }

            var count = RequestSetCollider.NumRequestSets;
            if (requestIndex >= count)
            {
                return null;
            }

            uint count2 = RequestSetCollider.getNumCollidables(requestIndex);

            if (shapeIndex >= count2)
            {
                return null;
            }

            Collidable raw = RequestSetCollider.getCollidable(requestIndex, shapeIndex);
            if (raw == null)
            {
                return null;
            }

            return raw;
        }

        /// <summary>
        /// Invalid indices are ignored. The new radius is written straight to the raw collidable
        /// shape.
        /// </summary>
        public void changeColliderRadius(uint requestIndex, uint shapeIndex, float radius)
        {
            Collidable raw = getCollidable(requestIndex, shapeIndex);
            if (raw == null)
            {
                return;
            }
            Shape.setRadiusRaw(raw, radius);
        }

        // Capsuleの高さを変える。高さ調整前半分、高さ調整後半分に当たり判定を変化させたい時などに用いる。
        public void changeCapsuleHeight(uint requestIndex, uint shapeIndex, float height)
        {
            Collidable raw = getCollidable(requestIndex, shapeIndex);
            if (raw == null)
            {
                return;
            }
            Capsule rawCapsule = new Capsule();
            // The capsule is read, edited and written back whole, because Shape works on a copy
            // passed by ref.
            Shape.getCapsuleRaw(raw, ref rawCapsule);
            var fromPoint = rawCapsule.p0;
            var toPoint = rawCapsule.p1;
            var direction = MathEx.normalize(toPoint - fromPoint);
            // p0 stays fixed and p1 is moved along the existing axis. Example: with p0 at 0 and p1
            // at 2 on Y, a height of 1 puts p1 at Y=1. A capsule whose ends coincide gives no
            // usable direction.
            rawCapsule.p1 = fromPoint + direction * height;
            Shape.setCapsuleRaw(raw, rawCapsule);
        }

        /// <summary>
        /// offsetXZ.y is ignored. Example: ends (1,0,2) and (1,1.5,2) with offset (3,9,4) become
        /// (3,0,4) and (3,1.5,4), so the capsule moves sideways and keeps its height.
        /// </summary>
        public void changePressOffset(vec3 offsetXZ)
        {
            if (RequestSetCollider == null)
            {
                return;
            }

            var count = RequestSetCollider.NumRequestSets;
            for (uint rs = 0; rs < count; ++rs)
            {
                PressUserData pressUserData = RequestSetCollider.getRequestSetUserData(rs) as PressUserData;
                if (pressUserData != null)
                {
                    uint numShapes = RequestSetCollider.getNumCollidables(rs);
                    if (numShapes > 0)
                    {
                        // Only the first shape of the first press request set that has one is
                        // moved; x and z of both ends are replaced and y is kept.
                        var pressShape = RequestSetCollider.getCollidable(rs, 0);
                        if (pressShape != null)
                        {
                            Capsule capsule = new Capsule();
                            Shape.getCapsuleRaw(pressShape, ref capsule);
                            var fromPoint = capsule.p0;
                            var toPoint = capsule.p1;
                            fromPoint.x = offsetXZ.x;
                            fromPoint.z = offsetXZ.z;
                            toPoint.x = offsetXZ.x;
                            toPoint.z = offsetXZ.z;
                            capsule.p0 = fromPoint;
                            capsule.p1 = toPoint;
                            Shape.setCapsuleRaw(pressShape, capsule);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scans the damage user data recorded this frame and each one's hit list. The result is
        /// only meaningful before lateUpdate clears those lists.
        /// </summary>
        public bool isForecastDamage()
        {
            int count = getDamageListCount();
            for (int i = 0; i < count; ++i)
            {
                var damageData = getDamageList(i);
                for (int j = 0; j < damageData.getHitListCount(); ++j)
                {
                    var hit = damageData.getHitList(j);
                    if (hit != null)
                    {
                        // A forecast is a hit where the damage side is a query shape and the
                        // attack side is a real attack.
                        if (hit.DamageUserData.Priority == ContactBaseUserData.PriorityLevel.SystemQuery &&
                            hit.AttackUserData.Priority != ContactBaseUserData.PriorityLevel.SystemQuery)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The ID is applied on the next update, after that update's sequence requests, and is then
        /// discarded.
        /// </summary>
        public void addManualRequest(uint requestId)
        {
            ManualRequestList.Add(requestId);
        }

        /// <summary>
        /// Unregisters every request set, whoever requested it. IsRequest is not changed here.
        /// </summary>
        public void cancelRequest()
        {
            if (RequestSetCollider == null)
            {
                return;
            }

            uint count = RequestSetCollider.NumRequestSets;
            for (uint i = 0; i < count; ++i)
            {
                RequestSetCollider.unregisterRequestSet(i);
            }
        }

        #region // ダメージ情報リスト
        public int getDamageListCount()
        {
            return DamageListCount;
        }

        /// <summary>
        /// Valid indices run from 0 to getDamageListCount()-1. Slots past the count can still hold
        /// entries from earlier frames.
        /// </summary>
        public DamageUserData getDamageList(int no)
        {
            return DamageUserDataList[no];
        }

        /// <summary>
        /// Each recorded entry's hit list is cleared before the count drops to zero, so hits do not
        /// carry into the next frame.
        /// </summary>
        public void clearDamageList()
        {
            for (int i = 0; i < DamageListCount; ++i)
            {
                DamageUserData damageData = DamageUserDataList[i];
                damageData.clearHitList();
            }
            DamageListCount = 0;
        }

        /// <summary>
        /// The duplicate test compares references across the live entries only.
        /// </summary>
        public void addDamageList(DamageUserData data)
        {
            for (int i = 0; i < DamageListCount; ++i)
            {
                if (DamageUserDataList[i] == data)
                {
                    return;
                }
            }

            // Duplicates are ignored and entries beyond the 32 slots are dropped without notice.
            if (DamageListCount >= DamageUserDataList.Length)
            {
                return;
            }
            DamageUserDataList[DamageListCount] = data;
            ++DamageListCount;
        }

        #endregion

        #region // 攻撃情報リスト
        public int getAttackListCount()
        {
            return AttackListCount;
        }

        /// <summary>
        /// Valid indices run from 0 to getAttackListCount()-1. As with the damage list, slots past
        /// the count may still hold entries from earlier frames.
        /// </summary>
        public AttackUserData getAttackList(int no)
        {
            return AttackUserDataList[no];
        }

        public void clearAttackList()
        {
            for (int i = 0; i < AttackListCount; ++i)
            {
                AttackUserData damageData = AttackUserDataList[i];
                damageData.clearHitList();
            }
            AttackListCount = 0;
        }

        /// <summary>
        /// Follows the same rules as addDamageList: duplicates by reference are ignored, and
        /// entries beyond the 32 slots are dropped.
        /// </summary>
        public void addAttackList(AttackUserData data)
        {
            for (int i = 0; i < AttackListCount; ++i)
            {
                if (AttackUserDataList[i] == data)
                {
                    return;
                }
            }

            if (AttackListCount >= AttackUserDataList.Length)
            {
                return;
            }
            AttackUserDataList[AttackListCount] = data;
            ++AttackListCount;
        }
        #endregion

        #region // ダメージ履歴
        // ダメージ履歴
        // 0はダメージ解析中のAttackUserData
        // 1はダメージ解析済みのAttackUserData
        // 0を1に渡して、消えるものは1から消去する。
        // 0以上をチェックする時は1だけ見ればいい。同じFrameの a,b がある場合でも aがHitした時には、間に合わないからだ。
        public struct DamageHistory
        {
            /// <summary>
            /// A null AttackGameObject marks an empty slot, and both generations stop scanning at
            /// the first one.
            /// </summary>
            [Hide]
            public GameObject AttackGameObject;
            public AttackUserData AttackUserData;
            /// <summary>
            /// After clear, AttackUniqueID is -1 and Timer is 0. Timer is seeded from the attack
            /// data's Timer and counts down in seconds in updateDamageHistory.
            /// </summary>
            public int AttackUniqueID;
            public float Timer;
            public void clear()
            {
                AttackGameObject = null;
                AttackUserData = null;
                AttackUniqueID = -1;
                Timer = 0f;
            }
        }
        /// <summary>
        /// An entry matches on the same attacking object plus the same UniqueID when the incoming
        /// ID is non-negative, and otherwise on the same AttackUserData instance. A new entry
        /// becomes visible to isExistDamageHistory only after the next updateDamageHistory copies
        /// it to generation 1.
        /// </summary>
        public void registerDamageHistory(GameObject attackGameObject, AttackUserData attackUserData)
        {
            // A new entry goes into the first empty slot of generation 0; when all 16 slots are
            // taken and none match, the hit is not recorded.
            for (int i = 0; i < HistorySize; ++i)
            {
                if (DamageHistories[0, i].AttackGameObject == attackGameObject)
                {
                    if (attackUserData.UniqueID >= 0)
                    {
                        if (DamageHistories[0, i].AttackUniqueID == attackUserData.UniqueID)
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (DamageHistories[0, i].AttackUserData == attackUserData)
                        {
                            return;
                        }
                    }
                }
                // This check runs after the duplicate test for the same slot, and since slots are
                // packed, the first empty slot is reached only after every filled slot has been
                // compared.
                if (DamageHistories[0, i].AttackGameObject == null)
                {
                    DamageHistories[0, i].AttackGameObject = attackGameObject;
                    DamageHistories[0, i].AttackUserData = attackUserData;
                    DamageHistories[0, i].AttackUniqueID = attackUserData.UniqueID;
                    DamageHistories[0, i].Timer = attackUserData.Timer;
                    return;
                }
            }
        }

        /// <summary>
        /// Answers whether this attack already hit, using generation 1 only. With IsDebugHistoryOff
        /// set it always reports false, so repeated hits are never filtered.
        /// </summary>
        public bool isExistDamageHistory(GameObject attackGameObject, AttackUserData attackUserData)
        {
            if (IsDebugHistoryOff)
            {
                return false;
            }

            for (int i = 0; i < HistorySize; ++i)
            {
                // Generation 1 is packed by updateDamageHistory, so the first empty slot means no
                // later match exists.
                if (DamageHistories[1, i].AttackGameObject == null)
                {
                    return false;
                }

                if (DamageHistories[1, i].AttackGameObject == attackGameObject)
                {
                    // A non-negative UniqueID matches any AttackUserData with that ID from the
                    // same object; a negative ID falls back to matching the same AttackUserData
                    // instance.
                    if (attackUserData.UniqueID >= 0)
                    {
                        if (DamageHistories[1, i].AttackUniqueID == attackUserData.UniqueID)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if (DamageHistories[1, i].AttackUserData == attackUserData)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        private void updateDamageHistory()
        {
            // count0 and count1 are the next write positions in each generation. After the loop
            // they equal the number of entries kept.
            int count0 = 0;
            int count1 = 0;

            for (int i = 0; i < HistorySize; ++i)
            {
                // Slot 0 entries are packed from index 0 with no gaps, so the first empty slot
                // ends the scan.
                if (DamageHistories[0, i].AttackGameObject == null)
                {
                    break;
                }

                bool isAdd0 = false;
                bool isAdd1 = false;
                // Each entry still timing is kept in generation 0 and copied to generation 1; an
                // entry whose timer was already at or below zero is moved to generation 1 only.
                // Example: with Timer 0.05 and ElapsedSecond 0.0167 the entry survives about three
                // frames in generation 0, then spends one more update in generation 1 before it is
                // dropped.
                if (DamageHistories[0, i].Timer > 0f)
                {
                    DamageHistories[0, i].Timer -= via.Application.ElapsedSecond;
                    if (DamageHistories[0, i].Timer > 0f)
                    {
                        isAdd0 = true;
                        isAdd1 = true;
                    }
                }
                else
                {
                    isAdd0 = false;
                    isAdd1 = true;
                }

                if (isAdd0)
                {
                    // Writing back to index count0 never passes i, so compaction in place never
                    // overwrites an entry that has not been read yet.
                    DamageHistories[0, count0] = DamageHistories[0, i];
                    ++count0;
                }
                if (isAdd1)
                {
                    // Generation 1 is rebuilt from scratch on each call, and only from the entries
                    // handled here. An entry whose timer crosses zero during this decrement sets
                    // neither flag, so it is dropped from both generations on this call. An entry
                    // registered with a timer already at or below zero sits in generation 1 for
                    // one update only.
                    DamageHistories[1, count1] = DamageHistories[0, i];
                    ++count1;
                }
            }

            // Clearing past the packed counts keeps the rule that the first null AttackGameObject
            // ends a generation.
            for (int i = count0; i < HistorySize; ++i)
            {
                DamageHistories[0, i].clear();
            }
            for (int i = count1; i < HistorySize; ++i)
            {
                DamageHistories[1, i].clear();
            }
        }
        #endregion

        #region // 壁情報
        /// <summary>
        /// Only the active flags and AttackUserData are reset. Positions and normals from earlier
        /// passes stay in place but are marked inactive.
        /// </summary>
        private void clearHitWall()
        {
            Wall.IsActive = false;
            Wall.AttackUserData = null;
            ExtWall.IsActive = false;
            ExtWall.AttackUserData = null;
            foreach (var attackData in QueryList)
            {
                attackData.QueryHit.IsActive = false;
                attackData.QueryWall.IsActive = false;
                attackData.QueryExtWall.IsActive = false;
            }
        }

        /// <summary>
        /// Runs after the physics late-update phase. For each registered request set it casts rays
        /// along the query shapes, filling each query AttackUserData's wall results. It then casts
        /// rays along attack shapes flagged HitWall, filling this object's Wall and ExtWall.
        /// Results are cleared first, so only this pass's hits are active.
        /// </summary>
        private void checkHitWall()
        {
            if (!GameObject.Update)
            {
                return;
            }

            clearHitWall();

            if (RequestSetCollider != null)
            {
                uint numRequestSets = RequestSetCollider.NumRequestSets;
                for (uint rs = 0; rs < numRequestSets; ++rs)
                {
                    bool isRegistered = RequestSetCollider.isRegisteredRequestSet(rs);
                    if (isRegistered)
                    {
                        for (int s = 0; s < QueryIndex[rs].Count; ++s)
                        {
                            Collidable shape = RequestSetCollider.getCollidable(rs, QueryIndex[rs][s]);
                            if (shape.Enabled)
                            {
                                RequestSetColliderUserData hitUserData = shape.UserData as RequestSetColliderUserData;
                                var attackData = hitUserData.ParentUserData as AttackUserData;

                                // calcLine turns the shape into line segments, and each segment
                                // becomes one ray below.
                                List<LineSegment> list = Shape.calcLine(shape);
                                var go = shape.GameObject;
                                if (go == null)
                                {
                                    continue;
                                }
                                var parentTransform = go.Transform.Parent;
                                // localPos stays zero when the shape has no parent transform or
                                // the named parent joint is missing.
                                vec3 localPos = vec3.Zero;

                                CollisionSystem.HitResult hit = new CollisionSystem.HitResult();

                                var wall = attackData.QueryWall;
                                var extWall = attackData.QueryExtWall;
                                foreach (var line in list)
                                {
                                    if (parentTransform)
                                    {
                                        Joint joint = parentTransform.getJointByName(go.Transform.ParentJoint);
                                        if (joint != null)
                                        {
                                            // This is the segment end expressed in the parent
                                            // joint's space, not the hit point. It is recorded as
                                            // AttackOffsetA only when the ray hits.
                                            localPos = MathEx.multiply(MathEx.inverse(joint.WorldMatrix), line.end);
                                        }
                                    }

                                    // The ray runs from the segment start to its end. On a hit,
                                    // castRay fills the HitResult that copyResult reads.
                                    if (SingletonBehavior<CollisionSystem>.Instance.castRay(line.start, line.end, ref hit, CollisionSystem.Filter.EffectCheckDefault, false))
                                    {
                                        copyResult(ref wall, hit);
                                        wall.AttackUserData = attackData;
                                        wall.AttackOffsetA = localPos;
                                        float totalLen = MathEx.length(line.end - line.start);
                                        // A segment of zero length reports a ratio of 0 and avoids
                                        // dividing by zero.
                                        if (totalLen > 0f)
                                        {
                                            // Example: a segment 4 long hit 1 from its start gives
                                            // a LineRatio of 0.25.
                                            wall.LineRatio = MathEx.length(hit.Position - line.start) / totalLen;
                                        }
                                        else
                                        {
                                            wall.LineRatio = 0f;
                                        }
                                    }
                                    // Direction is overwritten for every segment, so the last
                                    // segment's direction is kept whether or not its ray hit.
                                    wall.Direction = MathEx.normalize(line.end - line.start);
                                }

                                // An extra ray is cast only when at least one endpoint is
                                // non-zero; both endpoints are in this object's local space.
                                if (attackData.ExtHitWallFrom != vec3.Zero || attackData.ExtHitWallTo != vec3.Zero)
                                {
                                    LineSegment line = new LineSegment();
                                    line.start = MathEx.multiply(GameObject.Transform.WorldMatrix, attackData.ExtHitWallFrom);
                                    line.end = MathEx.multiply(GameObject.Transform.WorldMatrix, attackData.ExtHitWallTo);
                                    if (SingletonBehavior<CollisionSystem>.Instance.castRay(line.start, line.end, ref hit, CollisionSystem.Filter.EffectCheckDefault, false))
                                    {
                                        copyResult(ref extWall, hit);
                                        extWall.AttackUserData = attackData;
                                    }
                                    extWall.Direction = MathEx.normalize(line.end - line.start);
                                }
                            }
                        }

                        for (int s = 0; s < AttackIndex[rs].Count; ++s)
                        {
                            Collidable shape = RequestSetCollider.getCollidable(rs, AttackIndex[rs][s]);
                            if (shape.Enabled)
                            {
                                RequestSetColliderUserData hitUserData = shape.UserData as RequestSetColliderUserData;
                                var attackData = hitUserData.ParentUserData as AttackUserData;
                                // HitWall gates both casts for attack shapes. DirLine gates only
                                // the per-segment rays, so the extra ray needs HitWall alone.
                                if (attackData.isAttribute(AttackUserData.Attribute.HitWall))
                                {
                                    if (attackData.isAttribute(AttackUserData.Attribute.DirLine))
                                    {
                                        var isZigZag = false;
                                        if (attackData.isAttribute(AttackUserData.Attribute.ZigZag))
                                        {
                                            isZigZag = true;
                                        }

                                        List<LineSegment> list = Shape.calcLine(shape);

                                        float radius = 0f;
                                        if (isZigZag)
                                        {
                                            // The radius is read only when ZigZag is set, because
                                            // only the offset rays need it.
                                            radius = (float)Shape.getRadius(shape);
                                        }

                                        foreach (var line in list)
                                        {
                                            via.physics.FilterInfo filter = CollisionSystem.Filter.EffectCheckDefault;
                                            // Shoot-type attacks cast with the bullet filter. The
                                            // extra ray below always uses the default effect
                                            // filter.
                                            if (attackData.isAttribute(AttackUserData.Attribute.TypeShoot))
                                            {
                                                filter = CollisionSystem.Filter.EffectCheckBullet;
                                            }

                                            vec3 start = line.start;
                                            vec3 end = line.end;
                                            if (isZigZag)
                                            {
                                                vec3 v0 = MathEx.normalize(end - start);
                                                vec3 v1 = vector.cross(v0, vec3.AxisY);
                                                // This offset is perpendicular to both the segment
                                                // and world up. Its length is the shape radius.
                                                vec3 v2 = MathEx.normalize(v1) * radius;
                                                // Each update increments Counter, so the ray's
                                                // offset by radius perpendicular to the line and the
                                                // Y axis flips sides from frame to frame, sweeping
                                                // both edges of the shape.
                                                if (Counter % 2 == 0)
                                                {
                                                    // Example: a segment from (0,0,0) to (2,0,0) with
                                                    // radius 0.5 gives an offset of (0,0,0.5). Even
                                                    // counters cast from (0,0,0.5) to (2,0,-0.5), and
                                                    // odd counters from (0,0,-0.5) to (2,0,0.5).
                                                    start = start + v2;
                                                    end = end - v2;
                                                }
                                                else
                                                {
                                                    start = start - v2;
                                                    end = end + v2;
                                                }
                                            }

                                            // A fresh HitResult for each ray keeps a miss from
                                            // reusing an earlier ray's data.
                                            CollisionSystem.HitResult hit = new CollisionSystem.HitResult();
                                            if (SingletonBehavior<CollisionSystem>.Instance.castRay(start, end, ref hit, filter, false))
                                            {
                                                copyResult(ref Wall, hit);
                                                Wall.AttackUserData = attackData;
                                            }
                                            // Direction is set even when nothing was hit; with
                                            // several lines, the last line gives the direction and
                                            // the last hit gives the contact.
                                            Wall.Direction = MathEx.normalize(line.end - line.start);
                                        }
                                    }

                                    if (attackData.ExtHitWallFrom != vec3.Zero || attackData.ExtHitWallTo != vec3.Zero)
                                    {
                                        LineSegment line = new LineSegment();
                                        // ExtHitWallFrom and ExtHitWallTo are mapped through this
                                        // object's world matrix, not the shape's.
                                        line.start = MathEx.multiply(GameObject.Transform.WorldMatrix, attackData.ExtHitWallFrom);
                                        line.end = MathEx.multiply(GameObject.Transform.WorldMatrix, attackData.ExtHitWallTo);
                                        CollisionSystem.HitResult hit = new CollisionSystem.HitResult();
                                        if (SingletonBehavior<CollisionSystem>.Instance.castRay(line.start, line.end, ref hit, CollisionSystem.Filter.EffectCheckDefault, false))
                                        {
                                            copyResult(ref ExtWall, hit);
                                            ExtWall.AttackUserData = attackData;
                                        }
                                        ExtWall.Direction = MathEx.normalize(line.end - line.start);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks the wall active and copies the hit's position, normal, material and object.
        /// AttackUserData, Direction and any offsets are left for the caller to set.
        /// </summary>
        private void copyResult(ref WallInfo wall, CollisionSystem.HitResult result)
        {
            wall.IsActive = true;
            wall.Position = result.Position;
            wall.Normal = result.Normal;
            wall.MaterialId = result.MaterialId;
            wall.MaterialAttribute = result.MaterialAttribute;
            wall.DamageGameObject = result.GameObject;
        }
        #endregion
        #endregion

        #region // コライダリクエスト受付
        /// <summary>
        /// Registers one request set and marks IsRequest. When that set's data is AttackUserData,
        /// it also raises OnRequestedAttackHandler with the ID and registers every IsWithAttack
        /// set.
        /// </summary>
        private void requestCollider(uint requestId)
        {
            // RequestSetCollider is not null-checked here; callers reach this only through the
            // sequence or manual request paths in update.
            RequestSetCollider.registerRequestSet(requestId);
            IsRequest = true;
            var data = RequestSetCollider.getRequestSetUserData(requestId);
            if (data != null && data is AttackUserData)
            {
                // Any attack request also registers every request set flagged IsWithAttack in
                // doAwake.
                OnRequestedAttackHandler(requestId);

                foreach (var withAttackId in WithAttackList)
                {
                    RequestSetCollider.registerRequestSet(withAttackId);
                }
            }
        }
        #endregion

        #region // PLAY

        /// <summary>
        /// Runs after the physics late-update phase, after checkHitWall. For each enabled attack
        /// shape in a registered set, it asks HavokSystem for sphere casts of the shape's radius,
        /// tagged with this object and its attack owner.
        /// </summary>
        private void createHavokCast()
        {
            if (!GameObject.Update)
            {
                return;
            }

            if (RequestSetCollider == null)
            {
                return;
            }

            uint numRequestSets = RequestSetCollider.NumRequestSets;
            for (uint rs = 0; rs < numRequestSets; ++rs)
            {
                bool isRegistered = RequestSetCollider.isRegisteredRequestSet(rs);
                if (isRegistered)
                {
                    for (int s = 0; s < AttackIndex[rs].Count; ++s)
                    {
                        var shape = RequestSetCollider.getCollidable(rs, AttackIndex[rs][s]);
                        if (shape.Enabled)
                        {
                            RequestSetColliderUserData hitUserData = shape.UserData as RequestSetColliderUserData;
                            var attackData = hitUserData.ParentUserData as AttackUserData;
                            // Only attacks with positive damage that are not shoot type request
                            // destruction casts; HavokRemove takes priority over AttrFire because
                            // it is checked last.
                            if (attackData.Damage > 0f && !attackData.isAttribute(AttackUserData.Attribute.TypeShoot))
                            {
                                // Example: an attack with both AttrFire and HavokRemove ends up as
                                // Remove.
                                uint breakType = BreakType.Normal;
                                if (attackData.isAttribute(AttackUserData.Attribute.AttrFire))
                                {
                                    breakType = BreakType.Fire;
                                }
                                if (attackData.isAttribute(AttackUserData.Attribute.HavokRemove))
                                {
                                    breakType = BreakType.Remove;
                                }

                                var lines = Shape.calcLine(shape);
                                // One sphere cast is requested per line segment. A shape that
                                // yields no segments gets a single cast whose start and end are
                                // both its center.
                                float radius = Shape.getRadius(shape);
                                if (lines.Count > 0)
                                {
                                    foreach (var line in lines)
                                    {
                                        SingletonBehavior<HavokSystem>.Instance.requestCastSphere(GameObject, getAttackOwner(this), radius, line.start, line.end, breakType);
                                    }
                                }
                                else
                                {
                                    vec3 point = Shape.calcCenter(shape);
                                    SingletonBehavior<HavokSystem>.Instance.requestCastSphere(GameObject, getAttackOwner(this), radius, point, point, breakType);
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region // シーケンス情報
        #region // 発動済みのダメージ情報を集計する
        /// <summary>
        /// Adds one hit to the frame's damage summary. It returns false, changing nothing, when the
        /// only-character filter rejects the attacker. Otherwise it adds to the totals, may replace
        /// the stored details, records the attacker and position, and raises SumupDamageHandler
        /// with whether the details changed.
        /// </summary>
        public bool sumupDamage(float damage, HitInfo info)
        {
            // An active only-character list filters only attackers labelled Player or Enemy;
            // attackers with neither label, or with no ObjectLabel, always pass.
            if (OnlyCharacterList.Count > 0)
            {
                // The owner, not the attacking object itself, is compared against the
                // only-character list.
                var attacker = getAttackOwner(info.AttackHit);
                ObjectLabel ol = attacker.getComponent<ObjectLabel>();
                if (ol != null)
                {
                    if (ol.hasSameGroupObjectID(Group.Player) || ol.hasSameGroupObjectID(Group.Enemy))
                    {
                        bool isOk = false;
                        foreach (var go in OnlyCharacterList)
                        {
                            if (go == attacker)
                            {
                                isOk = true;
                                break;
                            }
                        }
                        if (!isOk)
                        {
                            return false;
                        }
                    }
                }
            }

            // Damage and Stun add up over every accepted hit, while the stored details follow only
            // the single hit that is highest by priority, then by damage.
            _Damage.Damage += damage;
            // Example: hits of 10 and 30 damage with stun 1 and 2 give Damage 40 and Stun 3.
            _Damage.Stun += info.AttackUserData.Stun;

            // 固有の優先度が高い場合
            bool isUpdated = false;
            // Priorities compare by their enum order, and PriorityMax starts at SystemDefault
            // after clear.
            var priority = info.AttackUserData.Priority;
            // A strictly higher priority wins; on equal priority the larger damage wins, and a tie
            // in damage keeps the earlier hit. DamageMax starts at -1 after clear, so the first
            // accepted hit at SystemDefault priority always wins, even with zero damage.
            if (priority > _Damage.PriorityMax)
            {
                isUpdated = true;
            }
            else if (priority == _Damage.PriorityMax && damage > _Damage.DamageMax)
            {
                isUpdated = true;
            }
            if (isUpdated)
            {
                isUpdated = true;
                _Damage.copy(info);     // copyで上書きする場合でも、floatなど一部だけコピーしてる。
                _Damage.IsActive = true;
                _Damage.PriorityMax = priority;
                _Damage.DamageMax = damage;
                // StunやPartsはDamageSequenceの値だけで動いている可能性が大きい。
                _Damage.StunMax = info.AttackUserData.Stun;
                // The damaged collidable is read as a Collider. Parts and Side are set only when
                // its user data is ShapeUserData, and otherwise keep their previous values.
                var collider = (info.DamageCollidable as Collider);
                var shapeData = (collider.UserData) as ShapeUserData;
                if (shapeData != null)
                {
                    _Damage.Parts = shapeData.Parts;
                    switch (shapeData.SideCalc)
                    {
                    case ShapeUserData.SideCalcType.None:
                        _Damage.Side = SideType.None;
                        break;
                    case ShapeUserData.SideCalcType.FixR:
                        _Damage.Side = SideType.Right;
                        break;
                    case ShapeUserData.SideCalcType.FixL:
                        _Damage.Side = SideType.Left;
                        break;
                    case ShapeUserData.SideCalcType.Auto:
                        // The contact point is moved into the damaged joint's space; a
                        // non-negative local x maps to Left, a negative one to Right.
                        vec3 localPos = MathEx.transform(info.Position, MathEx.inverse(info.DamageJointA.WorldMatrix));
                        if (localPos.x >= 0f)
                        {
                            _Damage.Side = SideType.Left;
                        }
                        else
                        {
                            _Damage.Side = SideType.Right;
                        }
                        break;
                    }
                }
            }
            // These lists grow for every accepted hit, not only the hit that wins. Both are
            // emptied by DamageInfo.clear.
            _Damage.AttackGameObjectList.Add(info.AttackGameObject);
            _Damage.DamagePositionList.Add(info.DamagePosition);

            SumupDamageHandler(this, info, isUpdated);
            return true;
        }

        /// <summary>
        /// Computes the damage one hit deals. The base is the attack data's Damage or the handler's
        /// result, then it is scaled by the bullet's attenuation rate when the attacking object has
        /// a BulletBase. Example: a handler result of 20 with a rate of 0.5 gives 10.
        /// </summary>
        public float calcDamageValue(HitInfo info)
        {
            float totalDamage = info.AttackUserData.Damage;

            // A registered handler replaces the base damage, and bullet attenuation is applied to
            // whatever the handler returns.
            if (CalcDamageValueHandler != null)
            {
                totalDamage = CalcDamageValueHandler(info);
            }

            var bb = info.AttackGameObject.getComponent<BulletBase>();
            if (bb != null)
            {
                float rate = bb.getAttenuationDamageRate(info.Position);
                totalDamage = totalDamage * rate;
            }
            return totalDamage;
        }

        /// <summary>
        /// Extends HitInfo with the frame's totals: damage and stun sums, the winning hit's damage,
        /// stun and priority, its parts and side, and per-hit attacker and position lists.
        /// </summary>
        public class DamageInfo : HitInfo
        {
            public enum Scale
            {
                L,
                M,
                S
            }
            [Hide]
            public List<GameObject> AttackGameObjectList = new List<GameObject>();
            public List<vec3> DamagePositionList = new List<vec3>();
            public enum Type
            {
                Slash,
                Stab,
                Shoot,
                Strike,
                Catch,
                Bite,
                Explosion,
                Car,
                Wave,
            }
            public enum Attribution
            {
                None = 0,
                Fire,
                Acid,
            }
            public float Damage = 0f;
            /// <summary>
            /// DamageMax and StunMax are -1 after clear, so the first accepted hit exceeds them
            /// even with zero values.
            /// </summary>
            public float DamageMax;
            public float Stun = 0f;
            public float StunMax;
            public ContactBaseUserData.PriorityLevel PriorityMax = ContactBaseUserData.PriorityLevel.SystemDefault;
            public PartsType Parts = PartsType.Default;
            public SideType Side = SideType.None;
            /// <summary>
            /// ScaleS is tested first, so it wins when both scale flags are set. M is the default.
            /// The property reads AttackUserData, so it needs a hit to have been copied in.
            /// </summary>
            public Scale DamageScale
            {
                get
                {
                    if (AttackUserData.isAttribute(AttackUserData.Attribute.ScaleS))
                    {
                        return Scale.S;
                    }
                    else if (AttackUserData.isAttribute(AttackUserData.Attribute.ScaleL))
                    {
                        return Scale.L;
                    }
                    return Scale.M;
                }
            }
            /// <summary>
            /// This resolves through the static getAttackOwner, so an attacker without a
            /// HitController reports itself.
            /// </summary>
            public GameObject attackOwner
            {
                get
                {
                    return HitController.getAttackOwner(AttackGameObject);
                }
            }
            /// <summary>
            /// Besides the base fields, this resets totals and maxima to their starting values,
            /// marks the summary inactive, and empties both per-hit lists.
            /// </summary>
            public override void clear()
            {
                base.clear();
                IsActive = false;
                Damage = 0f;
                DamageMax = -1f;
                PriorityMax = ContactBaseUserData.PriorityLevel.SystemDefault;
                Stun = 0f;
                StunMax = -1f;
                Parts = PartsType.Default;
                Side = SideType.None;
                AttackGameObjectList.Clear();
                DamagePositionList.Clear();
            }
        }
        #endregion
        /// <summary>
        /// Holds one hit point both in world space and, when a damage joint exists, as an offset in
        /// that joint's space, together with the attack data and attack joint.
        /// </summary>
        public class StrikeInfo
        {
            [Hide]
            public GameObject DamageGameObject = null;
            public Joint DamageJoint = null;
            public vec3 DamageOffset = vec3.Zero;
            public vec3 DamagePosition = vec3.Zero;
            public AttackUserData AttackUserData = null;
            public Joint AttackJoint = null;
        }
        /// <summary>
        /// Appends one strike built from a hit. StrikeList is emptied in lateClear, so strikes last
        /// until the end of the frame.
        /// </summary>
        public void addStrikeInfo(HitInfo info)
        {
            StrikeInfo s = new StrikeInfo();
            s.DamageGameObject = info.DamageGameObject;
            var wm0 = info.DamageJointA;
            // Without a damage joint, the offset keeps the world position.
            if (wm0)
            {
                s.DamageJoint = wm0;
                // The world hit position is mapped through the inverse joint matrix, which makes
                // the offset relative to the joint.
                s.DamageOffset = MathEx.multiply(MathEx.inverse(wm0.WorldMatrix), info.DamagePosition);
            }
            else
            {
                s.DamageJoint = null;
                s.DamageOffset = info.DamagePosition;
            }
            s.DamagePosition = info.DamagePosition;

            s.AttackUserData = info.AttackUserData;
            var wm1 = info.AttackJointA;
            // The attack joint is stored as is, with no offset computed for the attack side.
            if (wm1)
            {
                s.AttackJoint = wm1;
            }
            else
            {
                s.AttackJoint = null;
            }

            StrikeList.Add(s);
        }

        #endregion

        #region // 集計関数
        /// <summary>
        /// Resets only the count of each per-worker pool. The null tests let this run even if a
        /// pool slot was never allocated.
        /// </summary>
        private void clearPool()
        {
            foreach (var info in DamagePools)
            {
                if (info != null)
                {
                    info.clear();
                }
            }
            foreach (var info in PressPools)
            {
                if (info != null)
                {
                    info.clear();
                }
            }
        }

        /// <summary>
        /// Clears both recorded user data lists, emptying each entry's hit list before dropping the
        /// counts.
        /// </summary>
        private void clearList()
        {
            clearDamageList();
            clearAttackList();
        }

        #endregion
    }
}
