/*
 * Holds the state of a weapon that a character equips, attaches to a joint, drops or deletes, and
 * drives its sounds, idle effect, mesh LOD, motion FSM variables and physics body around those
 * events. onEquip records the owner and hand, links the HitController to the owner's
 * SequenceController, forces LOD1 and sets the bEquip FSM variable; offEquip(nextWeaponId) undoes
 * this through the protected offEquip. Each update requests the idle effect while equipped, turns
 * HitController request changes into attack start and end sounds, and shows or hides the mesh from
 * the owner's sequence tracks. Components are gathered on awake and cleared on destroy, and sound,
 * effect and motion calls do nothing when their component is missing.
 */
using System;
using via;
using static via.math;
using via.render;
using via.motion;
using via.physics;
using via.attribute;
using app.Collision;
using app.Havok;
using app.SequenceTrackObject;


namespace app
{
    public class Weapon : DoomsBehavior
    {
        //-----------------
        // フィールド
        //-----------------
        #region フィールド

        // アタッチのパラメータクラス.
        public class AttachParam
        {
            /// <summary>
            /// Only offers the choice list for JointName; it is not saved or shown.
            /// </summary>
            [IgnoreDataMember, Browsable(false)]
            public string[] JointNames = HumanJoint.Name.WeaponAttach;
            /// <summary>
            /// attach copies JointName to ParentJoint as it is, so a null name is assigned too.
            /// </summary>
            [TextEnumSelector("JointNames")]
            public string JointName = null;
            /// <summary>
            /// Position is the local offset from the parent joint; Angle is in degrees per axis and
            /// is converted with deg2rad in attach.
            /// </summary>
            public via.vec3 Position = via.vec3.Zero;
            public via.vec3 Angle = via.vec3.Zero;
        }

        public class Hash
        {
            public class MotionFsm
            {
                /// <summary>
                /// bEquip is written true by onEquip and false by offEquip(nextWeaponId), through
                /// setBoolToMotionFsmVariable on layer 0.
                /// </summary>
                public static readonly uint bEquip = MotionDelegate.makeHash("bEquip");
                public static readonly uint bAttack = MotionDelegate.makeHash("bAttack");
                public static readonly uint bGuard = MotionDelegate.makeHash("bGuard");
            }
        }

        public class MotionVariable
        {
            /// <summary>
            /// One bool and one float name hash, matching the two setMotionVariable overloads that
            /// write to MotionManager.
            /// </summary>
            public static readonly uint bMagazineEmpty = MotionDelegate.makeHash("bMagazineEmpty");
            public static readonly uint fReloadSpeedRate = MotionDelegate.makeHash("fReloadSpeedRate");
        }

        #endregion

        //--------------------------------.
        // 定義
        //--------------------------------.
        #region 定義

        // モーションid.
        public enum MotionID
        {
            /// <summary>
            /// Values count up from 0 in this order; only Idle, GetWeapon and Attack have a state
            /// name in the base convertMotionIDtoStateName.
            /// </summary>
            Idle = 0,
            Attack,
            GetWeapon,
            GetWeaponSp,
            Reload,
            ReloadSp,
            ReloadRepeatStart,
            ReloadRepeat,
            ReloadRepeatEnd,
            ReloadDBStart,
            ReloadDBOver,
            ReloadDBOverToUnder,
            ReloadDBUnder,
            ReloadDBEnd,
            ChangeMode,
            Use,
        };

        /// <summary>
        /// These names are what convertMotionIDtoStateName returns for the three mapped motion IDs.
        /// </summary>
        private static class StateName
        {
            public const string Idle = "Idle";
            public const string GetWeapon = "GetWeapon";
            public const string Attack = "Attack";
        };
        #endregion

        //--------------------------------.
        // 変数
        //--------------------------------.
        #region 変数

        [DataMember, WwiseProperty]
        private WeaponID WeaponID;	//装備する武器ID.
        /// <summary>
        /// Read-only view of the serialized WeaponID; getIdlingEffectID and isInventoryWeapon both
        /// branch on it.
        /// </summary>
        public WeaponID weaponID { get { return WeaponID; } }

        private WeaponCategory WeaponCategory;	//武器カテゴリ.
        /// <summary>
        /// The setter is protected, so only this class and subclasses can change the category.
        /// </summary>
        public WeaponCategory weaponCategory { get { return WeaponCategory; } protected set { WeaponCategory = value; } }

        // 装備しているときtrueを返す.
        public bool isEquip { get; private set; }

        /// <summary>
        /// Its EquipDatas list gives owner-specific attach settings to findEquipParam; a null
        /// WeaponData makes findEquipParam return EquipParam.
        /// </summary>
        [DataMember]
        private WeaponData WeaponData = null;        // 武器固有のデータ.

        /// <summary>
        /// Copied from the owner's charType in onEquip when a character status is found;
        /// unequipping leaves the last value in place.
        /// </summary>
        [DataMember, WwiseProperty, Browsable(false)]
        private CharacterDefine.Type UserType;

        // 装備装着時の装着パラメータ.
        [DataMember]
        private AttachParam EquipParam = new AttachParam();

        // 装着している手.
        private CharacterDefine.Hand EquipHand;
        /// <summary>
        /// Set by onEquip; offEquip does not reset it, so it keeps the last hand used.
        /// </summary>
        public CharacterDefine.Hand equipHand { get { return EquipHand; } private set { EquipHand = value; } }

        /// <summary>
        /// IsAttacking follows HitController.IsRequest through updateAttackSequence; IsGuarding is
        /// cleared on both equip and unequip.
        /// </summary>
        private bool IsAttacking = false;
        private bool IsGuarding = false;

        /// <summary>
        /// Read through isInventoryWeapon, which forces false for the hand light.
        /// </summary>
        [Description("インベントリで武器として扱うか？"), DataMember]
        private bool IsInventoryWeapon = true;

        // 装着しているオブジェクトの参照.
        public GameObject equipOwner { get; private set; }

        // シーケンス用のトラックオブジェクト.
        private CharacterCommonTrack CharacterCommonTrackObj = new CharacterCommonTrack();

        // NOTE : HitControllerのhitObject()用のインデックス.
        [Browsable(false), WwiseProperty]
        [Description("ヒットした部分のマテリアルインデックス")]
        public uint HitMaterial = 0;

        /// <summary>
        /// Taken from the owner in onEquip and not cleared by offEquip; update checks it still
        /// belongs to equipOwner before reading its tracks.
        /// </summary>
        protected SequenceController OwnerSequenceController = null;

        public bool isAttacking { get { return IsAttacking; } }
        public bool isGuarding { get { return IsGuarding; } }
        public bool isStartOff { get; set; }
        /// <summary>
        /// A hand light never counts as an inventory weapon, whatever IsInventoryWeapon says.
        /// </summary>
        public bool isInventoryWeapon { get { return (WeaponID.HandLight == weaponID) ? false : IsInventoryWeapon; } }

        // 一度でも装備していたらtrue
        public bool isEquippedOnce { get; private set; }

        /// <summary>
        /// Both events start with an empty handler so they can be raised without a null check.
        /// </summary>
        public event System.Action OnEquipHandler = () => { };

        public event System.Action OffEquipHandler = () => { };

        #endregion
        //--------------------------------.
        // 変数
        //--------------------------------.

        // このゲームオブジェクトに付いているコライダー.
        private HitController HitController = null;
        /// <summary>
        /// Fetched in onEquip rather than in gatherComponents, so it stays null until the first
        /// equip.
        /// </summary>
        private RequestSetCollider RequestSetCollider = null;

        // 使用者のキャラクター.
        private ICharacterStatus UserStatus = null;

        // モーション制御クラス.
        private Mesh Mesh = null;
        /// <summary>
        /// MotionFsm takes state changes and FSM user variables; MotionManager takes
        /// setMotionVariable values and motion delegates.
        /// </summary>
        private via.motion.MotionFsm MotionFsm = null;
        private MotionManager MotionManager = null;

        // SE再生クラス.
        private WwiseContainerApp WwiseContainer = null;

        //エフェクト.
        private ObjectEffectManager EffectManager = null;
        /// <summary>
        /// Non-null only while an idle effect is live; update requests a new one whenever this is
        /// null and the weapon is equipped.
        /// </summary>
        private CreatedEffectContainer IdlingEffect = null;

        /// <summary>
        /// LOD settings saved by onEquip; before any equip they hold field defaults, which offEquip
        /// and onStick would then write back to the mesh.
        /// </summary>
        private LodMode LodMode;
        private uint LodLevel = 0;

        // rigidBody.
        private via.havok.RigidBody RigidBody = null;

        //--------------------------------.
        // 標準機能
        //--------------------------------.
        #region 標準機能
        
        protected override void doAwake()
        {
            base.doAwake();
            // Every component is looked up once here; each method that uses one checks it for null
            // first.
            gatherComponents();
        }

        protected override void doStart()
        {
            base.doStart();
            // Registers as a managed weapon; doOnDestroy removes it again.
            SingletonBehavior<ObjectManager>.Instance.addManagedObject(Group.Weapon, GameObject);
        }
        

        public override void update()
        {
            // The idle effect is requested once while equipped and cleared by offEquip, drop,
            // onStick and deleteWeapon.
            if (isEquip && IdlingEffect == null)
            {
                // When requestEffect returns null, for example with no effect manager or an
                // invalid ID, IdlingEffect stays null and the request repeats every frame while
                // equipped.
                IdlingEffect = requestEffect(getIdlingEffectID());
            }

            // Attack sounds are checked every frame, equipped or not, as long as a HitController
            // exists.
            updateAttackSequence();
            // Visibility follows the owner's sequence tracks only while the controller still
            // belongs to the current owner.
            if (isEquip && OwnerSequenceController != null && OwnerSequenceController.GameObject == equipOwner)
            {
                // The same track object held in a field is handed to foreachTrackObj on every call
                // rather than a new one per frame.
                CharacterCommonTrack track = CharacterCommonTrackObj;
                const int trackID = 0;
                OwnerSequenceController.foreachTrackObj<CharacterCommonTrack>(
                    trackID, track, (CharacterCommonTrack obj) =>
                    {
                        // Tracks with no weight are ignored; the last weighted track in the loop
                        // sets the visibility.
                        if (obj.Weight <= 0.0f) return;
                        // Example: a showing track at weight 0.5 followed by a hiding track at
                        // weight 0.3 leaves DrawSelf false, since the later one writes last.
                        if (obj.IsDispEquipWeapon)
                        {
                            GameObject.DrawSelf = true;
                            return;
                        }
                        GameObject.DrawSelf = false;
                    });
            }
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();
            // The manager may already be gone at shutdown, so removal is skipped then.
            if (SingletonBehavior<ObjectManager>.Instance != null)
            {
                SingletonBehavior<ObjectManager>.Instance.removeManagedObject(Group.Weapon, GameObject);
            }
            // Components are released after the weapon has left the managed group.
            releaseComponents();
        }

        #endregion
        //--------------------------------.
        // 標準機能
        //--------------------------------.


        //--------------------------------.
        // 汎用メソッド
        //--------------------------------.
        #region メソッド 通常

        // 装備時.
        public virtual void onEquip(GameObject owner, CharacterDefine.Hand hand)
        {
            // The object is activated first, so it is active by the time OnEquipHandler runs.
            Util.setActive(GameObject, true);

            // OnEquipHandler fires only on the change from unequipped to equipped, not when the
            // weapon is equipped again.
            if (isEquip == false)
            {
                OnEquipHandler();
            }
            isEquip = true;
            // Owner and hand are overwritten on every call, so equipping again under a new owner
            // replaces the old one.
            equipOwner = owner;
            EquipHand = hand;
            IsGuarding = false;

            RequestSetCollider = GameObject.getComponent<via.physics.RequestSetCollider>();

            // A null status leaves UserType unchanged.
            UserStatus = Util.getCharacterStatus<ICharacterStatus>(equipOwner);
            if (UserStatus != null)
            {
                UserType = UserStatus.charType;
            }

            // Null when the owner has no SequenceController; update then skips the track-based
            // visibility.
            OwnerSequenceController = owner.getComponent<SequenceController>();

            #region HitController関連
            // The HitController is looked up again here in case the awake lookup found none.
            if (HitController == null) HitController = GameObject.getComponent<HitController>();
            if (HitController != null)
            {
                // The HitController follows the owner's sequence and treats the owner as the
                // attacker; offEquip(nextWeaponId) removes the sequence link but not the attack
                // owner.
                HitController.setExtSequenceController(OwnerSequenceController);
                HitController.setAttackOwner(equipOwner);
            }
            #endregion

            // Lod切り替え.
            if (Mesh != null)
            {
                // The mesh LOD is saved here and forced to LOD1 while equipped; offEquip and
                // onStick restore it.
                LodMode = Mesh.LodMode;
                // Calling onEquip twice without unequipping saves LOD1 here, so LOD1 becomes the
                // value restored later.
                LodLevel = Mesh.LodLevel;
                Mesh.LodMode = LodMode.LOD1;
            }

            // bEquip is written to the FSM user variables of layer 0, the default layerIndex.
            setBoolToMotionFsmVariable(Weapon.Hash.MotionFsm.bEquip, true);
            // 装備
            callWeaponSE(4257104605u);

            // Nothing in this class resets this, so it stays true after unequip, drop or delete.
            isEquippedOnce = true;
        }

        // 装備解除.
        public void offEquip(app.WeaponID nextWeaponId)
        {
            // The base offEquip runs first, so the unequip sound below plays after equipOwner has
            // already been cleared.
            offEquip();

            // The unequip sound plays only when switching to bare hands.
            if (nextWeaponId == WeaponID.Hand)
            {
                // 構え解除
                callWeaponSE(3374457501u);
            }

            // The idle effect is finished after unequipping; update will not request another
            // because isEquip is now false.
            if (IdlingEffect != null)
            {
                IdlingEffect.finishAll();
                IdlingEffect = null;
            }

            // Only the sequence link is dropped; the attack owner set in onEquip stays on the
            // HitController.
            if (HitController != null) HitController.clrExtSequenceController();

            // The FSM variable is written after the base offEquip has already deactivated the
            // object.
            setBoolToMotionFsmVariable(Weapon.Hash.MotionFsm.bEquip, false);
        }

        public virtual void onPickUp()
        {
            // Like every weapon sound, this is tied to equipOwner, which is null when the weapon
            // is not equipped.
            callWeaponSE(326967473u);
        }

        public virtual void drop()
        {
            // Unequipping toward Hand plays the unequip sound and deactivates the object, which
            // the next line activates again so the dropped weapon stays in the world.
            offEquip(app.WeaponID.Hand);

            Util.setActive(GameObject, true);
            Util.disconnectParent(GameObject);


            // The physics body is started only after the weapon is detached from its parent, so it
            // simulates in world space.
            var rigidBody = GameObject.getComponent<RigidBodyDynamics>();
            // Without a RigidBodyDynamics the weapon is detached but not simulated.
            if(rigidBody != null)
            rigidBody.startActivate();

            if (IdlingEffect != null)
            {
                IdlingEffect.finishAll();
                IdlingEffect = null;
            }
        }

        /// <summary>
        /// Looks for attach settings: first an exact owner match by local hash, then the owner's
        /// group, then EquipParam.
        /// </summary>
        public Weapon.AttachParam findEquipParam(via.GameObject obj)
        {
            var objectID = ObjectManager.findObjectID(obj);
            if (objectID != null && this.WeaponData != null && this.WeaponData.EquipDatas != null)
            {
                // Find returns the first match, so with several entries for the same owner the
                // earliest in EquipDatas is used.
                var eq = this.WeaponData.EquipDatas.Find(d=>
                {
                    return d.OwnerID.localHash == objectID.localHash;
                });

                if (eq != null)
                    return eq.AttachParam;

                // The group search runs only when no exact match exists, so an owner-specific
                // entry wins over a group entry wherever it sits in the list.
                var eq2 = this.WeaponData.EquipDatas.Find(d => 
                {
                    return d.OwnerID.group == objectID.group;
                });

                if (eq2 != null)
                    return eq2.AttachParam;
            }
            // Also reached when no entry matches, so EquipParam is the default for owners without
            // data.
            return this.EquipParam;
        }

        // 別オブジェクトにアタッチ.
        public void attach(via.GameObject go)
        {
            // The weapon is parented before the joint and local offset are set, so these local
            // values are relative to the new parent.
            Util.connectParent(go, GameObject);

            var param = findEquipParam(go);
            // A null param leaves the weapon parented with its previous joint and local transform.
            if (param != null)
            {
                GameObject.Transform.ParentJoint = param.JointName;
                GameObject.Transform.LocalPosition = param.Position;
                // Angle is in degrees; for example (0, 90, 0) becomes (0, PI/2, 0) radians before
                // the rotation is built.
                GameObject.Transform.LocalRotation = quaternion.makeRotationRollPitchYaw(MathEx.deg2rad(param.Angle));
            }
        }

        // テールクラス側で初期化されるのでそれまで無効化しておく
        public void initializeFromPrefab()
        {
            Util.setActive(GameObject, false);
        }

        public void disp(bool sw)
        {
            // True activates and false deactivates the whole object, not only its drawing.
            Util.setActive(GameObject, sw);
        }

        // 構え開始.
        public virtual void onAimStart()
        {
            callWeaponSE(574149591u);
        }

        // 構え解除.
        public virtual void onAimEnd()
        {
            callWeaponSE(2476223129u);
        }

        public virtual void onStick()
        {
            // Unlike offEquip, this keeps the object active and leaves isEquip and equipOwner
            // alone, but still ends the idle effect and restores the saved LOD.
            Util.setActive(GameObject, true);

            if (IdlingEffect != null)
            {
                IdlingEffect.finishAll();
                IdlingEffect = null;
            }
            // Lod切り替え.

            if (Mesh != null)
            {
                Mesh.LodMode = LodMode;
                Mesh.LodLevel = LodLevel;
            }
        }

        // 武器削除.
        public virtual void deleteWeapon()
        {
            // Only deactivates and ends the idle effect; equip state, owner and mesh LOD are left
            // as they are.
            Util.setActive(GameObject, false);

            if (IdlingEffect != null)
            {
                IdlingEffect.finishAll();
                IdlingEffect = null;
            }
        }

        public void callGuardSE()
        {
        }

        public void callHitSE()
        {
        }

        public virtual void onBreak()
        {
            callWeaponSE(3437598946u);
        }

        #endregion
        // 通常メソッド.
        //--------------------------------.


        //--------------------------------.
        // アタック
        //--------------------------------.
        #region メソッド アタック

        public void updateAttackSequence()
        {
          // Triggers fire only on a change of HitController.IsRequest, so each attack plays one
          // start sound and one end sound.
          if(HitController == null)
          {
            return;
          }

          // offEquip sets IsAttacking false, so a request still active after the next equip fires
          // the start sound again.
          if (IsAttacking != HitController.IsRequest)
          {
            IsAttacking = HitController.IsRequest;
            if (IsAttacking)
            {
              onAttackTrigger();
            }
            else
            {
              offAttackTrigger();
            }
          }
        }

        #endregion
        // アタック
        //--------------------------------.



        //--------------------------------.
        // サウンド
        //--------------------------------.
        #region サウンド
        // WwiseContainerAppの機能で音を発生.
        public void callWeaponSE(uint hash)
        {
            // Without a Wwise container every weapon sound is skipped without error.
            if(WwiseContainer == null)
            {
                return;
            }
            // The sound is tied to the equipping character; equipOwner is null when the weapon is
            // not equipped.
            WwiseContainer.trigger(equipOwner, hash);
        }

        #endregion
        // サウンド
        //--------------------------------.

        //-----------------------------------------.
        // 剛体処理
        //-----------------------------------------.
        public void addRigidBodyTask(int layerType, via.havok.BodyTypeModifier.BodyType bodyType)
        {
            // Does nothing when the awake lookup found no RigidBody.
            if (RigidBody != null)
            {
                var layerModifier = new via.havok.LayerModifier();
                layerModifier.LayerId = layerType;
                // Each modifier is set up against the body before it is queued with
                // addTaskModifier.
                layerModifier.setupRigidBody(RigidBody);

                var bodyTypeModifier = new via.havok.BodyTypeModifier();
                bodyTypeModifier.setBodyType(bodyType);
                bodyTypeModifier.setupRigidBody(RigidBody);

                // Full physics blend is set before the layer and body type modifiers are queued.
                RigidBody.PhysicsBlend = 1.0f;
                RigidBody.addTaskModifier(layerModifier);
                RigidBody.addTaskModifier(bodyTypeModifier);
            }
        }


        //-----------------------------------------.
        // モーションFSM
        //-----------------------------------------.

        public void requestMotion(MotionID motionID, float startFrame = 0.00f)
        {
            if (MotionFsm != null)
            {
                var name = convertMotionIDtoStateName(motionID);
                // An unmapped motion id gives an empty state name.
                MotionFsm.setCurrentStateFullName(name, 0, startFrame);
            }
        }

        public void setMotionFsmState(string stateName, float startFrame = 0.00f)
        {
            if (MotionFsm != null)
            {
                // Unlike requestMotion, any state name can be set directly here without going
                // through the motion ID mapping.
                MotionFsm.setCurrentStateFullName(stateName, 0, startFrame);
            }
        }

        public void setMotionVariable(uint hash, bool value)
        {
            if (MotionManager != null)
            {
                // Both overloads do nothing without a MotionManager.
                MotionManager.setBoolToMotionVariable(hash, value);
            }
        }

        public void setMotionVariable(uint hash, float value)
        {
            if (MotionManager != null)
            {
                MotionManager.setFloatToMotionVariable(hash, value);
            }
        }

        // Meshのローカルマスク（パーツEnable）制御.
        public void setPartsEnable(bool enable, params int[] noList)
        {
            if(Mesh!= null)
            {
                // With no numbers passed, no part changes.
                foreach(var e in noList)
                {
                    // Each number in noList indexes PartsEnable directly.
                    Mesh.PartsEnable[e] = enable;
                }
            }
        }

        public void registerMotionDelegates(params System.Action<MotionDelegate.AddTagHandlerParam>[] delegates)
        {
            if (MotionManager != null)
            {
                // The whole delegate array is handed over in a single call.
                MotionManager.addOwnerDelegates(delegates);
            }
        }


        //-----------------------------------------.
        // getter 系
        //-----------------------------------------.
        private void gatherComponents()
        {
            Mesh = GameObject.getComponent<Mesh>();
            MotionFsm = GameObject.getComponent<via.motion.MotionFsm>();
            MotionManager = GameObject.getComponent<MotionManager>();
            HitController = GameObject.getComponent<HitController>();
            WwiseContainer = GameObject.getComponent<WwiseContainerApp>();
            EffectManager = GameObject.getComponent<ObjectEffectManager>();
            RigidBody = GameObject.getComponent<via.havok.RigidBody>();
        }

        private void releaseComponents()
        {
            // After release, later calls take their null branches and do nothing.
            Mesh = null;
            MotionFsm = null;
            MotionManager = null;
            HitController = null;
            WwiseContainer = null;
            EffectManager = null;
            RigidBody = null;
        }

        protected virtual string convertMotionIDtoStateName(Weapon.MotionID motionID)
        {
            switch (motionID)
            {
                case Weapon.MotionID.Idle:
                    return StateName.Idle;
                case Weapon.MotionID.GetWeapon:
                    return StateName.GetWeapon;
                case Weapon.MotionID.Attack:
                    return StateName.Attack;
            }
            // Any other motion ID, such as Reload, returns string.Empty unless a subclass
            // overrides this.
            return string.Empty;
        }

        protected virtual void offEquip()
        {
            // Deactivation comes before the handler runs, so OffEquipHandler sees an inactive
            // object.
            Util.setActive(GameObject, false);
           
            // OffEquipHandler fires only if the weapon was equipped.
            if(isEquip)
            {
                OffEquipHandler();
            }

            isEquip = false;
            // equipOwner is cleared here, so sounds played after this call have no owner.
            equipOwner = null;
            IsAttacking = false;
            IsGuarding = false;

            UserStatus = null;

            if (Mesh != null)
            {
                // Restores the LOD saved at the last onEquip.
                Mesh.LodMode = LodMode;
                Mesh.LodLevel = LodLevel;
            }
        }

        protected void onAttackTrigger()
        {
            callWeaponSE(1824153269u);
        }

        protected void offAttackTrigger()
        {
            callWeaponSE(1200121026u);
        }

        protected CreatedEffectContainer requestEffect(EffectID effectId)
        {
            if(EffectManager == null)
            {
                return null;
            }

            // Returns null for a missing manager, a null ID or an invalid ID; update treats null
            // as no idle effect yet.
            if (effectId != null && effectId.isValid)
            {
                return EffectManager.requestEffect(effectId);
            }
            return null;
        }

        protected virtual EffectID getIdlingEffectID()
        {
            switch(WeaponID)
            {
                // Only the chainsaw has an idling effect here; other IDs get a new default
                // EffectID, which requestEffect ignores when it is not valid.
                case WeaponID.ChainSaw:
                    return ChainSawDefine.Effect.Idling;
            }
            return new EffectID();
        }

        // モーションFSMの型付き変数に指定した値をセットする.
        // layerIndex ※ ジャック型Fsmの場合,0以上を指定.
        protected void setBoolToMotionFsmVariable(uint hash, bool bValue, uint layerIndex = 0,bool isJack = false)
        {
            if(MotionFsm == null)
            {
                return;
            }

            // layerIndex chooses which user variable set is searched; a missing set or variable
            // leaves the value unchanged.
            var uv = MotionFsm.findUserVariable(layerIndex);
            if (uv == null) return;

            var v = uv.findVariable(hash);
            // The bool is written only when a variable with this hash exists in the chosen layer.
            if (v != null)
            {
                v.Bool = bValue;
            }
        }

    }
}
