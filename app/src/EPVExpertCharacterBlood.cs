/*
 * Bleeding effects for character hits are handled through a pool of 32 Player slots, each
 * following one attack/damage collider pair from the hit request until every effect it spawned has
 * finished. A request fills the first free slot with trySet, which marks it requested. The next
 * update calls start with the matching data elements and binds up to four PlayTracks. Later
 * updates test whether the colliders still touch and set per-track flags. lateUpdate refines the
 * hit point, spawns effects, paints blood stamps or volume decals and scar stamps, then frees the
 * slot once it has ended and its containers are empty. playEffect writes each track's EmitPos and
 * emit axes, which the blood and scar recorders read in the same pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using via;
using via.attribute;
using via.physics;
using via.timeline;
using app;
using app.Collision;
using app.RecordSystem;
using Vec3 = via.vec3;
using Mat4 = via.mat4;
using Shape = via.physics.Shape;

namespace app
{
    [BrowsableAttribute(false)]
    public partial class EPVExpertCharacterBlood : EPVExpert<EPVExpertCharacterBloodData>
    {
        #region RECORD_VAR

        /// <summary>
        /// 出血の大きさを記録するときの値
        /// </summary>
        readonly static float BloodSmall = 0.0f;

        /// <summary>
        /// 出血の大きさを記録するときの値
        /// </summary>
        readonly static float BloodMiddle = 0.25f;

        /// <summary>
        /// 出血の大きさを記録するときの値
        /// </summary>
        readonly static float BloodLarge = 1.0f / 2.0f;

        /// <summary>
        /// スカーのランダム回転の範囲
        /// </summary>
        readonly static float RangeOfRandomRollOfScar = 15.0f;

        #endregion

        #region BLOOD_VAR

        /// <summary>
        /// 使用するプレイヤーの最大数
        /// </summary>
        readonly static int MaxPlayerNum = 32;

        /// <summary>
        /// 使用するプレイヤー
        /// </summary>
        Player[] Players = new Player[MaxPlayerNum];

        #endregion

        #region BLOOD_CLASS

        /// <summary>
        /// 対象となっているプレイヤー
        /// </summary>
        class Player
        {
            #region PROP

            /// <summary>
            /// 使用されているか
            /// </summary>
            public bool isUsed { get; private set; }

            /// <summary>
            /// リクエスト中かどうか
            /// </summary>
            public bool isRequested { get; private set; }

            /// <summary>
            /// 攻撃側のGameObject
            /// </summary>
            public GameObject attackGameObject { get { return AttackGameObject; } }

            /// <summary>
            /// 攻撃側のユーザーデータ
            /// </summary>
            public AttackUserData attackUserData { get { return AttackUserData; } }

            /// <summary>
            /// 攻撃側のIDをstring型で返す
            /// </summary>
            public string attackerID
            {
                // Returns the resolved weapon's ID as text when trySet found a weapon, either on
                // the attacker or through a bullet's ownerWeapon; otherwise it returns the
                // attacker object's name.
                get
                {
                    if (AttackerWeapon != null)
                    {
                        return AttackerWeapon.weaponID.ToString();
                    }
                    return AttackGameObject.Name;
                }
            }

            /// <summary>
            /// 攻撃側のヒットコントローラ
            /// </summary>
            public HitController hitController { get; private set; }

            /// <summary>
            /// ダメージを喰らう側の攻撃ヒット種別
            /// </summary>
            public EPVExpertCharacterBloodData.DamageHitTypeEnum damageHitType { get; private set; }

            /// <summary>
            /// 修正後のダメージ出血位置
            /// </summary>
            public Vec3 damagePosition { get { return DamagePosition; } }

            #endregion

            #region PRIVATE_VAR

            /// <summary>
            /// The owning component's GameObject, received at construction and passed as the owner
            /// of every effect this slot creates.
            /// </summary>
            GameObject Owner;
            /// <summary>
            /// DamagePosition, AttackPosition and Normal are working values; calcPreciseHitInfo
            /// overwrites them on every lateUpdate in which a track plays or records.
            /// </summary>
            Vec3 DamagePosition;
            Vec3 AttackPosition;
            Vec3 Normal;
            /// <summary>
            /// Direction is never refined after trySet. It orients effects, the saw sample point
            /// and the scar axes.
            /// </summary>
            Vec3 Direction;
            /// <summary>
            /// SawRotationVec is set only when the weapon implements IHasRotationSaw. lateUpdate
            /// recomputes it after each refinement, and playEffect uses it as the Z axis in the
            /// default orientation mode.
            /// </summary>
            Vec3 SawRotationVec;
            /// <summary>
            /// The Original* copies keep the values from trySet. The line segments and the fallback
            /// damage line are always built from them, so repeated refinement never compounds on an
            /// already moved estimate.
            /// </summary>
            Vec3 OriginalDamagePosition;
            Vec3 OriginalAttackPosition;
            Vec3 OriginalNormal;
            Vec3 OriginalDirection;
            GameObject AttackGameObject;
            GameObject DamageGameObject;
            Collidable AttackCollidable;
            Collidable DamageCollidable;
            Collider AttackCollider;
            Collider DamageCollider;
            AttackUserData AttackUserData;
            Weapon AttackerWeapon;
            /// <summary>
            /// Non-null only for saw weapons; this is what lets playEffect choose SawRotationVec
            /// over the attack direction.
            /// </summary>
            IHasRotationSaw RotationSaw;
            /// <summary>
            /// Found on, or created on, the weapon's GameObject in trySet. emitRecordBloodToWeapon
            /// calls requestStart on it when a blood stamp overlaps the weapon mesh.
            /// </summary>
            MaterialRateController AttackerWeaponBloodRateController;
            ICharacterStatus DamageCharaStatus;
            /// <summary>
            /// The last non-zero normalized Direction seen by playEffect, kept as a fallback for
            /// frames where Direction is near zero.
            /// </summary>
            Vec3 OldDirection;
            /// <summary>
            /// Set in start for FxSlash attacks whose hit controller is hit-stoppable. While true,
            /// getStabAxis uses the attacker's Z axis, and calcPreciseHitInfo does not take the
            /// stab-specific path.
            /// </summary>
            bool IsConvertSlashToStab;
            /// <summary>
            /// Once true, update returns early. lateUpdate then frees the slot as soon as
            /// Containers becomes empty.
            /// </summary>
            bool IsEnd;

            /// <summary>
            /// Stamp targets for blood on the attacker's side, gathered in trySet from the stamp
            /// owner's hierarchy plus the owner itself. emitRecordBlood paints every entry.
            /// </summary>
            System.Collections.Generic.List<StampController> AttackerStamps
                = new System.Collections.Generic.List<StampController>();
            /// <summary>
            /// Stamp targets for scars on the damaged object, gathered the same way. emitRecordScar
            /// paints every entry.
            /// </summary>
            System.Collections.Generic.List<StampController> InjectedStamps
                = new System.Collections.Generic.List<StampController>();

            /// <summary>
            /// A single extern parameter named "BloodRate". playEffect writes one of the three size
            /// constants into it before each effect is created.
            /// </summary>
            via.effect.ExternParameter BloodRate = new via.effect.ExternParameter();

            /// <summary>
            /// Four fixed tracks. start binds one matched element per track and logs any extras. A
            /// track counts as active while its PlayData is non-null.
            /// </summary>
            PlayTrack[] Tracks = new PlayTrack[4];

            /// <summary>
            /// These object IDs are compared only in getTargetStamp, to choose a stamp-name filter
            /// from the emitting joint.
            /// </summary>
            ObjectID Pl0000ID = new ObjectID(PlayerID.Pl0000);
            ObjectID Em2000ID = new ObjectID(EnemyID.Em2000);

            /// <summary>
            /// Scratch objects kept as fields and reused on every call. TempHitResult is written by
            /// emitVolumeDecal's ray casts and read right after them.
            /// </summary>
            CollisionSystem.HitResult TempHitResult = new CollisionSystem.HitResult();
            collision.Contact TempAttackContact = new collision.Contact();
            collision.Contact TempDamageContact = new collision.Contact();
            Ray TempRay = new Ray();

            /// <summary>
            /// Effects created by playEffect. lateUpdate drops finished entries, and the slot is
            /// cleared only once this list is empty and IsEnd is set.
            /// </summary>
            System.Collections.Generic.List<CreatedEffectContainer> Containers
                = new System.Collections.Generic.List<CreatedEffectContainer>();

            /// <summary>
            /// Used only inside trySet: it is filled from the hit to compute damageHitType and then
            /// cleared.
            /// </summary>
            HitController.DamageInfo TempDamageInfo = new HitController.DamageInfo();

            #endregion

            #region BLOOD_PROC

            /// <summary>
            /// Runs once per slot from doStart. The tracks created here are reused for the
            /// component's whole life; clear only resets them.
            /// </summary>
            public Player(GameObject owner)
            {
                this.Owner = owner;
                BloodRate.Name = "BloodRate";

                for (int i = 0; i < this.Tracks.Length; i++)
                {
                    this.Tracks[i] = new PlayTrack();
                }
            }

            /// <summary>
            /// Returns false for a busy slot, so request moves on to the next one. A free slot is
            /// reset, marked used and requested, and filled from the hit.
            /// </summary>
            public bool trySet(HitInfo info)
            {
                if (this.isUsed)
                {
                    return false;
                }

                // Clearing first drops stamp lists, track data and containers left over from the
                // slot's previous use.
                this.clear();

                this.isUsed = true;
                this.isRequested = true;

                // 位置情報
                this.DamagePosition = info.DamagePosition;
                this.OriginalDamagePosition = this.DamagePosition;
                this.AttackPosition = info.AttackPosition;
                this.OriginalAttackPosition = info.AttackPosition;
                // The stored normal is the negated hit normal. emitRecordScar negates it again to
                // get the slash stamp axis.
                this.Normal = -info.Normal;
                this.OriginalNormal = this.Normal;
                this.Direction = info.Direction;
                this.OriginalDirection = this.Direction;

                // GameObject
                this.AttackGameObject = info.AttackGameObject;
                this.DamageGameObject = info.DamageGameObject;
                this.AttackCollidable = info.AttackCollidable;
                this.DamageCollidable = info.DamageCollidable;
                // These casts supply JointNameA and JointNameB, which calcWorldPos uses to place
                // local shapes in world space.
                this.AttackCollider = this.AttackCollidable as Collider;
                this.DamageCollider = this.DamageCollidable as Collider;

                // UserData
                this.AttackUserData = info.AttackUserData;
                // start reads this controller's isHitStoppable to decide whether a slash is
                // treated as a stab.
                this.hitController = this.AttackGameObject.getComponent<HitController>();

                // CharacterStatus
                this.DamageCharaStatus = Util.getCharacterStatus<ICharacterStatus>(this.DamageGameObject);

                // ダメージを受けた場所の情報を取得
                this.TempDamageInfo.copy(info);
                this.TempDamageInfo.IsActive = true;
                Collider damageCollider = info.DamageCollidable as Collider;
                ShapeUserData shapeUserData = damageCollider.UserData as ShapeUserData;
                // Without ShapeUserData on the damage collider, Parts and Side stay as copied from
                // the hit info.
                if (shapeUserData != null)
                {
                    this.TempDamageInfo.Parts = shapeUserData.Parts;

                    switch (shapeUserData.SideCalc)
                    {
                        case ShapeUserData.SideCalcType.None:
                            this.TempDamageInfo.Side = SideType.None;
                            break;
                        case ShapeUserData.SideCalcType.FixR:
                            this.TempDamageInfo.Side = SideType.Right;
                            break;
                        case ShapeUserData.SideCalcType.FixL:
                            this.TempDamageInfo.Side = SideType.Left;
                            break;
                        case ShapeUserData.SideCalcType.Auto:
                            // In Auto mode the hit point is moved into DamageJointA's local space.
                            // For example, local x = 0.0 gives Left and x = -0.02 gives Right.
                            Vec3 hitLocalPos = MathEx.transform(info.Position, MathEx.inverse(info.DamageJointA.WorldMatrix));
                            if (hitLocalPos.x >= 0.0f)
                            {
                                this.TempDamageInfo.Side = SideType.Left;
                            }
                            else
                            {
                                this.TempDamageInfo.Side = SideType.Right;
                            }
                            break;
                    }
                }

                // 攻撃部位　部位毎に回転方向を調整するため
                this.damageHitType = calcDamageHitType(this.DamageGameObject, this.TempDamageInfo);

                // The damage info is cleared right after use, so no state from this hit stays in
                // the reused object.
                this.TempDamageInfo.clear();
                // -------------------------------------------------

                // 正確な情報の計算
                this.calcPreciseHitInfo(false, ref this.DamagePosition, ref this.AttackPosition, ref this.Normal);

                // 攻撃側のスタンプ用オブジェクト
                GameObject stampOwner = this.AttackGameObject;

                // 武器 -----------------------------
                //! @note Bulletの場合、BulletからownerWeaponを辿って武器を特定
                Weapon weapon = this.AttackGameObject.getComponent<Weapon>();
                // A bullet has no Weapon component, so its ownerWeapon is used; the attacker
                // GameObject itself stays the bullet.
                if (weapon == null)
                {
                    BulletBase bullet = this.AttackGameObject.getComponent<BulletBase>();
                    if (bullet != null)
                    {
                        weapon = bullet.ownerWeapon;
                    }
                }
                if (weapon != null)
                {
                    if (weapon.equipOwner != null)
                    {
                        stampOwner = weapon.equipOwner;
                    }
                }
                this.AttackerWeapon = weapon;

                // 武器鋸用

                {
                    IHasRotationSaw rotationSaw = this.AttackerWeapon as IHasRotationSaw;
                    if (rotationSaw != null)
                    {
                        // The saw vector is sampled at the hit point pushed one Direction step
                        // forward.
                        this.SawRotationVec = rotationSaw.getSawRotationVec(this.DamagePosition + this.Direction);
                        this.RotationSaw = rotationSaw;
                    }
                }

                // 武器血用レート制御
                if (this.AttackerWeapon != null)
                {
                    // A missing rate controller is created, so every weapon hit can be marked with
                    // blood.
                    this.AttackerWeaponBloodRateController = this.AttackerWeapon.GameObject.getComponent<MaterialRateController>();
                    if (this.AttackerWeaponBloodRateController == null)
                    {
                        this.AttackerWeaponBloodRateController = this.AttackerWeapon.GameObject.createComponent<MaterialRateController>();
                    }
                }

                if (stampOwner != null)
                {
                    // 階層にStampControllerがあるか取得
                    Util.getComponentsInChildren<StampController>(stampOwner, this.AttackerStamps);
                    // 自身にアタッチされたStampControllerも取得
                    StampController stampController = stampOwner.getComponent<StampController>();
                    if (stampController != null)
                    {
                        this.AttackerStamps.Add(stampController);
                    }

                    // When no stamp controller is found, an error is logged but the slot still
                    // plays effects; blood stamps simply have no target.
                    if (this.AttackerStamps.Count == 0)
                    {
                        debug.errorLine(stampOwner.Name + " に " + typeof(StampController).Name + "がないため血をつけることができません");
                    }
                }
                // ----------------------------------

                // ダメージを受ける側 ----------------
                // 階層にStampControllerがあるか取得
                Util.getComponentsInChildren<StampController>(this.DamageGameObject, this.InjectedStamps);
                // 自身にアタッチされたStampControllerも取得
                StampController stampController2 = this.DamageGameObject.getComponent<StampController>();
                if (stampController2 != null)
                {
                    this.InjectedStamps.Add(stampController2);
                }

                // Same check for the damaged side; scars are skipped when the list is empty.
                if (this.InjectedStamps.Count == 0)
                {
                    debug.errorLine(this.DamageGameObject.Name + " に " + typeof(StampController).Name + "がないため血をつけることができません");
                }
                // ----------------------------------

                return true;
            }

            /// <summary>
            /// エフェクトの再生を開始します
            /// </summary>
            /// <param name="elements">探して再生するデータ</param>
            public void start(IEnumerable<ElementHolder> elements)
            {
                // Reset on each start, because the slot object is reused across hits.
                this.IsConvertSlashToStab = false;

                // 斬撃の場合は、殴打属性に変更して再生するかをチェック
                bool isStop = this.hitController.isHitStoppable;
                if (this.attackUserData.isAttribute(AttackUserData.Attribute.FxSlash) == true)
                {
                    if (isStop == true)
                    {
                        this.IsConvertSlashToStab = true;
                    }
                }

                // idx counts every enumerated element, including those past the four tracks, so
                // the overflow message reports the element's position.
                int idx = 0;
                bool isCheck = false;
                foreach (ElementHolder holder in elements)
                {
                    if (this.Tracks.Length <= idx)
                    {
                        debug.errorLine("同一武器・攻撃方法での同時ダメージエフェクト発生制限をオーバーしました : " + (idx + 1));
                    }
                    else
                    {
                        PlayTrack track = this.Tracks[idx];
                        track.PlayData = holder.Elem;
                        track.AttackType = holder.AttackType;
                        // Stored squared so playEffect can compare it with a squared camera
                        // distance. For example, a distance of 3 is stored as 9.
                        track.SwitchResourceDistanceSq = holder.SwitchResourceDistance * holder.SwitchResourceDistance;

                        // With isRequested cleared, the component calls update instead of start
                        // for this slot from the next frame on.
                        this.isRequested = false;

                        // Non-exit elements are flagged for immediate emission, which happens in
                        // the lateUpdate of the same frame.
                        if (track.PlayData.isEmitOnExit == false)
                        {
                            track.IsPlayEffect = true;
                            track.IsEmitRecordBlood = true;
                            track.IsEmitRecordScar = true;
                        }

                        // isCheck becomes true when any element still needs contact tracking:
                        // emission on exit, repeated effects or repeated blood records.
                        isCheck = isCheck || track.PlayData.isEmitOnExit || track.PlayData.isRepeat || track.PlayData.isRepeatRecordBlood;
                    }
                    ++idx;
                }

                // No matching element: an error names the attacker, the attack type or types, and
                // the damage hit type. For special attacks the special ID (User3) is included.
                if (idx == 0)
                {
                    if (this.attackUserData.isAttribute(AttackUserData.Attribute.FxSpecialAttack) == true)
                    {
                        debug.errorLine("次の攻撃に対するCharacterBloodの設定がありません: "
                            + EffectHelper.targetID.getTargetIDStringForDebug(this.AttackGameObject, typeof(EPVExpertCharacterBloodData))
                            + " + "
                            + EPVDefine.AttackTypeEnum.Special
                            + "(ID: " + this.attackUserData.User3 + " ) + (DamageHitType)" + this.damageHitType);
                    }
                    else
                    {
                        // Each AttackTypeEnum value is tested as an AttackUserData.Attribute
                        // through a direct cast, and every set type gets its own error line.
                        foreach (EPVDefine.AttackTypeEnum type in Enum.GetValues(typeof(EPVDefine.AttackTypeEnum)))
                        {
                            if (this.attackUserData.isAttribute((AttackUserData.Attribute)type) == true)
                            {
                                debug.errorLine("次の攻撃に対するCharacterBloodの設定がありません: "
                                    + EffectHelper.targetID.getTargetIDStringForDebug(this.AttackGameObject, typeof(EPVExpertCharacterBloodData))
                                    + " + "
                                    + type
                                    + " + (DamageHitType)" + this.damageHitType);
                            }
                        }
                    }
                }

                // With nothing to track, the slot ends at once. lateUpdate frees it when its
                // created effects finish.
                if (isCheck == false)
                {
                    this.IsEnd = true;
                }
            }

            /// <summary>
            /// Per-frame contact tracking for a started slot. It returns early when the slot is
            /// unused or has ended.
            /// </summary>
            public void update()
            {
                if (this.isUsed == false)
                {
                    return;
                }

                if (this.IsEnd == true)
                {
                    return;
                }

                // ゲームオブジェクトが無効になったら、各自のライフルータイムで良い。
                if (this.AttackGameObject == null
                    || this.DamageGameObject == null)
                {
                    // When either object has gone, every container is told to finish and the slot
                    // is cleared right away, without waiting for lateUpdate.
                    foreach (CreatedEffectContainer c in this.Containers)
                    {
                        c.finishAll();
                    }

                    this.clear();
                    return;
                }

                // 何かに当たっているか
                bool isExist = SingletonBehavior<DamageManager>.Instance.IsExistContact(
                    this.DamageGameObject,
                    this.AttackGameObject,
                    this.AttackUserData);

                // DamageManager's contact record is checked first. The slot's own shape overlap
                // test is used only when that reports no contact.
                if (isExist == false)
                {
                    isExist = this.isExistContact();
                }

                // Losing contact fires the exit-only tracks and ends the slot; repeat tracks get
                // no further flags.
                if (isExist == false)
                {
                    this.updatePlayElements(false);
                    this.IsEnd = true;
                    return;
                }

                if (this.IsEnd == false)
                {
                    // While contact continues, repeat timers decide which tracks emit this frame.
                    this.updatePlayElements(true);
                }
            }

            /// <summary>
            /// Runs after update every frame. It prunes finished effects, performs the emissions
            /// flagged this frame, and frees the slot once it has ended and all effects are gone.
            /// </summary>
            public void lateUpdate()
            {
                // 作成したエフェクトの削除
                bool isRemove = false;
                // Finished containers are nulled first and removed in one RemoveAll pass, so
                // indices stay valid during the scan.
                for (int i = 0; i < this.Containers.Count; i++)
                {
                    if (this.Containers[i].isFinished == true)
                    {
                        this.Containers[i] = null;
                        isRemove = true;
                    }
                }

                if (isRemove == true)
                {
                    this.Containers.RemoveAll((CreatedEffectContainer container) =>{ return container == null; } );
                }

                foreach (PlayTrack track in this.Tracks)
                {
                    if (track.PlayData != null)
                    {
                        // 正確な情報の計算
                        if (track.IsPlayEffect == true || track.IsEmitRecordBlood == true)
                        {
                            this.calcPreciseHitInfo(true, ref this.DamagePosition, ref this.AttackPosition, ref this.Normal);

                            if (this.RotationSaw != null)
                            {
                                this.SawRotationVec = this.RotationSaw.getSawRotationVec(this.DamagePosition + this.Direction);
                            }
                        }

                        // playEffect runs before the recorders because it sets the track's EmitPos
                        // and emit axes that they read.
                        if (track.IsPlayEffect == true)
                        {
                            this.playEffect(track);
                        }

                        if (track.IsEmitRecordBlood == true)
                        {
                            this.emitRecordBlood(track);
                        }

                        if (track.IsEmitRecordScar == true)
                        {
                            this.emitRecordScar(track);
                        }
                    }

                    // Flags are reset on every track, including inactive ones, so each flag causes
                    // at most one emission per set.
                    track.IsPlayEffect = false;
                    track.IsEmitRecordBlood = false;
                    track.IsEmitRecordScar = false;
                }

                // Freeing the slot waits for the effects to finish, because clear empties
                // Containers without finishing them.
                if (this.IsEnd == true && this.Containers.Count == 0)
                {
                    this.clear();
                }
            }

            /// <summary>
            /// 何かが起きて強制的に破棄されるとき
            /// </summary>
            public void onDestroy()
            {
                // Forwards a forced destruction to every created effect. The slot's own state is
                // left as it is.
                foreach (CreatedEffectContainer c in this.Containers)
                {
                    c.onDestroyForEffectSystem();
                }
            }

            /// <summary>
            /// Returns the slot to the free state. Tracks become inactive through a null PlayData,
            /// while their timers and emit data are kept. Callers that must stop effects finish the
            /// containers before calling this.
            /// </summary>
            public void clear()
            {
                this.isUsed = false;
                this.isRequested = false;

                this.AttackGameObject = null;
                this.DamageGameObject = null;
                this.AttackCollidable = null;
                this.DamageCollidable = null;
                this.AttackCollider = null;
                this.DamageCollider = null;
                this.AttackUserData = null;
                this.DamageCharaStatus = null;

                this.AttackerStamps.Clear();
                this.InjectedStamps.Clear();

                this.AttackerWeapon = null;
                this.AttackerWeaponBloodRateController = null;
                this.RotationSaw = null;

                this.hitController = null;
                this.damageHitType = EPVExpertCharacterBloodData.DamageHitTypeEnum.None;

                foreach (PlayTrack track in this.Tracks)
                {
                    track.PlayData = null;
                }

                this.IsEnd = false;

                this.Containers.Clear();
            }
            /// <summary>
            /// Called for every slot after the component receives the request flag. Only used slots
            /// whose damage collidable has been disabled finish their effects and clear.
            /// </summary>
            public void finishIfRelateToDisabledDamageCollider()
            {
                if (!this.isUsed)
                {
                    return;
                }

                if (this.DamageCollidable != null)
                {
                    if (!this.DamageCollidable.Enabled)
                    {
                        foreach (CreatedEffectContainer c in this.Containers)
                        {
                            c.finishAll();
                        }

                        this.clear();
                    }
                }
            }
            #endregion

            #region BLOOD_CALC

            /// <summary>
            /// Returns None unless the damaged object has an EnemyActionController with a resist
            /// parameter. A hit on either a cutoff point or a weak point gives WeakPoint.
            /// </summary>
            EPVExpertCharacterBloodData.DamageHitTypeEnum calcDamageHitType(GameObject go, HitController.DamageInfo damageInfo)
            {
                EPVExpertCharacterBloodData.DamageHitTypeEnum type = EPVExpertCharacterBloodData.DamageHitTypeEnum.None;

                EnemyActionController actionController = go.getComponent<EnemyActionController>();
                if (actionController == null)
                {
                    return type;
                }

                EnemyResistParameter resistParameter = actionController.resistParameter;
                if(resistParameter == null)
                {
                    return type;
                }

                if (resistParameter.isCutoffPoint(damageInfo) == true) //!< 部位破壊
                {
                    type = EPVExpertCharacterBloodData.DamageHitTypeEnum.WeakPoint;
                }
                else if (resistParameter.isWeakPoint(damageInfo) == true) //!< 弱点
                {
                    type = EPVExpertCharacterBloodData.DamageHitTypeEnum.WeakPoint;
                }

                return type;
            }

            /// <summary>
            /// 攻撃当たりとダメージを受ける側くらい当たりが重なっているか
            /// </summary>
            bool isExistContact()
            {
                // Returns false when either collidable is disabled, or when either shape is not
                // one of the handled types.
                if (this.AttackCollidable.Enabled == false || this.DamageCollidable.Enabled == false)
                {
                    return false;
                }

                // The attack shape is taken in local form and moved to world space with the
                // collider's joints through calcWorldPos; the damage shape is used in its
                // transformed form.
                Shape attackShape = this.AttackCollidable.Shape;
                Shape damageShape = this.DamageCollidable.TransformedShape;
                Capsule? attackCapsule = null;
                Sphere? attackSphere = null;

                // Continuous shapes are reduced to their current sphere or capsule, so only the
                // present pose is tested and not the swept volume.
                switch (attackShape.ShapeType)
                {
                    case ShapeType.Sphere:
                    {
                        SphereShape sphere = attackShape as SphereShape;
                        Vec3 center = this.calcWorldPos(this.AttackCollidable.GameObject, sphere.Center, this.AttackCollider.JointNameA);
                        attackSphere = new Sphere(center, sphere.Radius);
                        break;
                    }
                    case ShapeType.Capsule:
                    {
                        CapsuleShape capsule = attackShape as CapsuleShape;
                        Vec3 valA = this.calcWorldPos(this.AttackCollidable.GameObject, capsule.PosA, this.AttackCollider.JointNameA);
                        Vec3 valB = this.calcWorldPos(this.AttackCollidable.GameObject, capsule.PosB, this.AttackCollider.JointNameB);
                        attackCapsule = new Capsule(valA, valB, capsule.Radius);
                        break;
                    }
                    case ShapeType.SphereContinuous:
                    {
                        ContinuousSphereShape sphere = attackShape as ContinuousSphereShape;
                        Vec3 center = this.calcWorldPos(this.AttackCollidable.GameObject, sphere.Sphere.Center, this.AttackCollider.JointNameA);
                        attackSphere = new Sphere(center, sphere.Sphere.Radius);
                        break;
                    }
                    case ShapeType.CapsuleContinuous:
                    {
                        ContinuousCapsuleShape capsule = attackShape as ContinuousCapsuleShape;
                        Vec3 valA = this.calcWorldPos(this.AttackCollidable.GameObject, capsule.Capsule.p0, this.AttackCollider.JointNameA);
                        Vec3 valB = this.calcWorldPos(this.AttackCollidable.GameObject, capsule.Capsule.p1, this.AttackCollider.JointNameB);
                        attackCapsule = new Capsule(valA, valB, capsule.Capsule.Radius);
                        break;
                    }
                }

                switch (damageShape.ShapeType)
                {
                    case ShapeType.Sphere:
                    {
                        SphereShape sphere = damageShape as SphereShape;
                        Sphere damageSphere = new Sphere(sphere.Center, sphere.Radius);
                        if (attackCapsule != null)
                        {
                            return collision.intersect(attackCapsule.Value, damageSphere);
                        }
                        else if (attackSphere != null)
                        {
                            return collision.intersect(attackSphere.Value, damageSphere);
                        }
                        break;
                    }
                    case ShapeType.Capsule:
                    {
                        CapsuleShape capsule = damageShape as CapsuleShape;
                        this.calcWorldPos(this.DamageCollidable.GameObject, capsule.PosA, this.DamageCollider.JointNameA);
                        this.calcWorldPos(this.DamageCollidable.GameObject, capsule.PosB, this.DamageCollider.JointNameB);
                        Capsule damageCapsule = new Capsule(capsule.PosA, capsule.PosB, capsule.Radius);
                        if (attackCapsule != null)
                        {
                            return collision.intersect(attackCapsule.Value, damageCapsule);
                        }
                        else if (attackSphere != null)
                        {
                            return collision.intersect(attackSphere.Value, damageCapsule);
                        }
                        break;
                    }
                }
                return false;
            }

            /// <summary>
            /// Builds candidate line segments from the attack shape and casts them in order against
            /// the damage shape rebuilt in world space. The first hit sets pos, attackPos (both to
            /// the same point) and normal. If no candidate hits, a two-unit line through the
            /// original damage position is tried. If that also misses, the ref values stay
            /// unchanged.
            /// </summary>
            void calcPreciseHitInfo(bool isRepeat, ref Vec3 pos, ref Vec3 attackPos, ref Vec3 normal)
            {
                Shape attackWorldShape = this.AttackCollidable.TransformedShape;
                Shape attackShape = this.AttackCollidable.Shape;
                Shape damageWorldShape = this.DamageCollidable.TransformedShape;
                Shape damageShape = this.DamageCollidable.Shape;

                // 線分作成 -----------------
                Vec3 lineSegDir = MathEx.normalize(this.OriginalDirection);
                System.Collections.Generic.List<LineSegment> lineSegs = new System.Collections.Generic.List<LineSegment>();

                // 強制的にStabにされる場合はそのStabにあわせて線分を作成
                bool isReplaceStab = (this.AttackUserData.isAttribute(AttackUserData.Attribute.FxStab) &&
                    !this.IsConvertSlashToStab);

                switch (attackWorldShape.ShapeType)
                {
                    case ShapeType.Sphere:
                        {
                            // 本来の線の位置を取得する
                            SphereShape originalSphere = attackShape as SphereShape;
                            SphereShape currentSphere = attackWorldShape as SphereShape;
                            Vec3 pos0 = currentSphere.Center;
                            if (isReplaceStab)
                            {
                                pos0 = this.calcWorldPos(this.AttackCollidable.GameObject, originalSphere.Center, this.AttackCollider.JointNameA);
                            }

                            LineSegment lineSeg = new LineSegment();
                            // A sphere gives one diameter-long segment along the hit direction.
                            // For example, center (0,1,0), radius 0.2 and direction (0,0,1) give
                            // p0 (0,1,-0.2) and p1 (0,1,0.2).
                            lineSeg.p0 = pos0 - lineSegDir * originalSphere.Radius;
                            lineSeg.p1 = pos0 + lineSegDir * originalSphere.Radius;
                            lineSegs.Add(lineSeg);
                        }
                        break;
                    case ShapeType.Capsule:
                        {
                            // 本来の線の位置を取得する
                            CapsuleShape originalCapsule = attackShape as CapsuleShape;
                            CapsuleShape currentCapsule = attackWorldShape as CapsuleShape;
                            var pos0 = currentCapsule.PosA;
                            var pos1 = currentCapsule.PosB;
                            if (isReplaceStab)
                            {
                                pos0 = this.calcWorldPos(this.AttackCollidable.GameObject, originalCapsule.PosA, this.AttackCollider.JointNameA);
                                pos1 = this.calcWorldPos(this.AttackCollidable.GameObject, originalCapsule.PosB, this.AttackCollider.JointNameB);
                            }

                            LineSegment lineSeg = new LineSegment();
                            lineSeg.p0 = pos0;
                            lineSeg.p1 = pos1;

                            // ダメージ源の方向と比較して方向を逆にする
                            float rawDirectionDot = vector.dot(lineSeg.p1 - lineSeg.p0, this.OriginalDirection);
                            if (rawDirectionDot < 0.0f)
                            {
                                lineSeg.p0 = pos1;
                                lineSeg.p1 = pos0;
                            }
                            lineSegs.Add(lineSeg);
                        }
                        break;
                    case ShapeType.SphereContinuous:
                        {
                            // 本来の線の位置を取得する
                            ContinuousSphereShape originalSphere = attackShape as ContinuousSphereShape;
                            ContinuousSphereShape currentSphere = attackWorldShape as ContinuousSphereShape;
                            // Without the stab replacement, the segment runs from the previous
                            // sphere center to the current one, which follows the sphere's motion
                            // over the step.
                            Vec3 pos0 = originalSphere.PreviousSphere.Center;
                            Vec3 pos1 = originalSphere.Sphere.Center;
                            if (isReplaceStab)
                            {
                                Sphere s = currentSphere.Sphere;
                                pos0 = s.Center;
                                pos1 = this.calcWorldPos(this.AttackCollidable.GameObject, originalSphere.Sphere.Center, this.AttackCollider.JointNameA);
                            }

                            LineSegment lineSeg = new LineSegment();
                            lineSeg.p0 = pos0;
                            lineSeg.p1 = pos1;
                            lineSegs.Add(lineSeg);
                         }
                       break;
                    case ShapeType.CapsuleContinuous:
                        {
                            // 本来の線の位置を取得する
                            ContinuousCapsuleShape originalCapsule = attackShape as ContinuousCapsuleShape;
                            ContinuousCapsuleShape currentCapsule = attackWorldShape as ContinuousCapsuleShape;
                            Capsule cur = originalCapsule.Capsule;
                            Capsule pre = originalCapsule.PreviousCapsule;
                            float radius = cur.Radius;
                            Vec3 pos0 = cur.p0;
                            Vec3 pos1 = cur.p1;
                            Vec3 preOrg = pre.p0;
                            Vec3 preDst = pre.p1;

                            if (isReplaceStab)
                            {
                                pos0 = this.calcWorldPos(this.AttackCollidable.GameObject, originalCapsule.Capsule.p0, this.AttackCollider.JointNameA);
                                pos1 = this.calcWorldPos(this.AttackCollidable.GameObject, originalCapsule.Capsule.p1, this.AttackCollider.JointNameB);
                                preOrg = currentCapsule.Capsule.p0;
                                preDst = currentCapsule.Capsule.p1;
                            }

                            // ダメージ源の方向と比較して方向を逆にする
                            float rawDirectionDot = vector.dot(pos1 - pos0, this.OriginalDirection);
                            if (rawDirectionDot < 0.0f)
                            {
                                Util.swap<Vec3>(ref pos0, ref pos1);
                                Util.swap<Vec3>(ref preOrg, ref preDst);
                            }

                            // ベクトルが近い線を選択する
                            // リピートや貫通の場合は常に前方に線を張る
                            if (!isRepeat && !this.AttackUserData.isAttribute(AttackUserData.Attribute.FxStab))
                            {
                                // If the current capsule lies behind the previous one along the
                                // hit direction, the two are swapped, so the sweep segments always
                                // run forward.
                                float prePosDot = vector.dot(pos0 - preOrg, this.OriginalDirection);
                                if (prePosDot < 0.0f)
                                {
                                    Util.swap<Vec3>(ref pos0, ref preOrg);
                                    Util.swap<Vec3>(ref pos1, ref preDst);
                                }

                                Vec3 vec = pos1 - pos0;
                                Vec3 preVec = preDst - preOrg;
                                float vecLen = MathEx.length(vec);
                                if (vecLen > 0.0f)
                                {
                                    Vec3 vecNormal = MathEx.normalize(vec);
                                    Vec3 preVecNormal = MathEx.normalize(preVec);

                                    // Sweep lines join matching points on the previous and current
                                    // axes, stepping by the radius from one radius before the
                                    // start. For example, radius 0.1 and an axis length of 0.3
                                    // give u = -0.1, 0, 0.1, 0.2 and 0.3. A final line joins the
                                    // far ends, offset by the radius.
                                    for (float u = -radius; u < vecLen + radius - 0.01f; u += radius)
                                    {
                                        lineSegs.Add(new LineSegment(preOrg + (preVecNormal * u), pos0 + (vecNormal * u)));
                                    }
                                    lineSegs.Add(new LineSegment(preDst + (preVecNormal * radius), pos1 + (preVecNormal * radius)));
                                }
                                else
                                {
                                    // With a zero-length current axis, the sweep falls back to one
                                    // segment from the previous start to the current start.
                                    lineSegs.Add(new LineSegment(preOrg, pos0));
                                }
                            }
                            else
                            {
                                Vec3 vec = pos1 - pos0;
                                float vecLen = MathEx.length(vec);
                                if (vecLen > 0.0f)
                                {
                                    // Both ends are pushed out by the unnormalized axis times the
                                    // radius. For example, an axis of length 0.5 with radius 0.1
                                    // adds 0.05 at each end.
                                    lineSegs.Add(new LineSegment(pos0 - vec * radius, pos1 + vec * radius));
                                }
                                else
                                {
                                    lineSegs.Add(new LineSegment(pos0 - lineSegDir * radius, pos1 + lineSegDir * radius));
                                }
                            }
                        }
                        break;
                }

                // ダメージ線分作成 ---------------
                LineSegment damageLine = new LineSegment();
                // The fallback line spans one unit on each side of the original damage position,
                // along the normalized hit direction.
                damageLine.p0 = this.OriginalDamagePosition - lineSegDir;
                damageLine.p1 = this.OriginalDamagePosition + lineSegDir;

                float lineT = 0.0f;
                collision.Contact attackContact = this.TempAttackContact;
                collision.Contact damageContact = this.TempDamageContact;
                Vec3 resultPos = Vec3.Zero;

                switch (damageWorldShape.ShapeType)
                {
                    case ShapeType.Sphere:
                        {
                            bool isFind = false;
                            SphereShape sphere = damageShape as SphereShape;
                            Vec3 center = this.calcWorldPos(this.DamageCollidable.GameObject, sphere.Center, this.DamageCollider.JointNameA);
                            Sphere sphereData = new Sphere(center, sphere.Radius);
                            for (int i = 0; i < lineSegs.Count; i++)
                            {
                                if (this.find(lineSegs[i], sphereData, ref lineT, ref resultPos, ref attackContact, ref damageContact) == true)
                                {
                                    isFind = true;
                                    pos = resultPos;
                                    attackPos = resultPos;
                                    normal = damageContact.normal;
                                    // The first segment that hits wins. The remaining segments are
                                    // not tested, so the order of the segments sets the priority.
                                    break;
                                }
                            }

                            // 線分で見つからない場合は、オリジナルの線で見つける。
                            if (isFind == false && this.find(damageLine, sphereData, ref lineT, ref resultPos, ref attackContact, ref damageContact) == true)
                            {
                                pos = resultPos;
                                attackPos = resultPos;
                                normal = damageContact.normal;
                            }
                        }
                        break;
                    case ShapeType.Capsule:
                        {
                            bool isFind = false;
                            CapsuleShape capsule = damageShape as CapsuleShape;
                            Vec3 posA = this.calcWorldPos(this.DamageCollidable.GameObject, capsule.PosA, this.DamageCollider.JointNameA);
                            Vec3 posB = this.calcWorldPos(this.DamageCollidable.GameObject, capsule.PosB, this.DamageCollider.JointNameB);
                            Capsule damageCapsule = new Capsule(posA, posB, capsule.Radius);
                            for (int i = 0; i < lineSegs.Count; i++)
                            {
                                if (this.find(lineSegs[i], damageCapsule, ref lineT, ref resultPos, ref attackContact, ref damageContact) == true)
                                {
                                    isFind = true;
                                    pos = resultPos;
                                    attackPos = resultPos;
                                    normal = damageContact.normal;
                                    break;
                                }
                            }

                            // 線分で見つからない場合は、オリジナルの線で見つける。
                            if (isFind == false && this.find(damageLine, damageCapsule, ref lineT, ref resultPos, ref attackContact, ref damageContact) == true)
                            {
                                pos = resultPos;
                                attackPos = resultPos;
                                normal = damageContact.normal;
                            }
                        }

                        break;
                }
            }

            /// <summary>
            /// Uses the named joint's world matrix when the joint name is not blank and the joint
            /// exists. Otherwise it uses the object's world matrix.
            /// </summary>
            Vec3 calcWorldPos(GameObject go, Vec3 pos, string jointName)
            {
                Transform trans = go.getComponent<Transform>();
                if (!string.IsNullOrWhiteSpace(jointName))
                {
                    Joint j = trans.getJointByName(jointName);
                    if (j != null)
                    {
                        return MathEx.multiply(j.WorldMatrix, pos);
                    }
                }
                return MathEx.multiply(trans.WorldMatrix, pos);
            }

            /// <summary>
            /// The ray direction is the segment vector without normalizing, so lineT is measured in
            /// segment lengths. Hits beyond p1 (lineT &gt; 1) are rejected, and pos is written even
            /// on a miss.
            /// </summary>
            bool find(LineSegment line, Sphere sphere, ref float lineT, ref Vec3 pos, ref collision.Contact attackContact, ref collision.Contact damageContact)
            {
                this.TempRay.from = line.p0;
                this.TempRay.dir = line.p1 - line.p0;
                bool isFind = collision.find(this.TempRay, sphere, ref lineT, ref attackContact, ref damageContact);
                pos = this.TempRay.getPos(lineT);
                return isFind && lineT <= 1.0f;
            }

            bool find(LineSegment line, Capsule capsule, ref float lineT, ref Vec3 pos, ref collision.Contact attackContact, ref collision.Contact damageContact)
            {
                // レイの始点を線から一定の距離開けて判定する (突き刺すように判定が行われなくなる為)
                LineSegment checkStartPosLine = new LineSegment();
                // The start is pulled back by one segment length, which doubles the tested line.
                // For example, p0 (0,0,0) and p1 (0,0,1) become a check from (0,0,-1) to (0,0,1),
                // and lineT 0.5 maps to (0,0,0).
                checkStartPosLine.p0 = line.p0 - line.getDirNoNormalize();
                checkStartPosLine.p1 = line.p1;

                bool isFind = collision.find(checkStartPosLine, capsule, ref lineT, ref attackContact, ref damageContact);
                // Here lineT is treated as a fraction of the segment, as in the sphere overload.
                pos = checkStartPosLine.getDirNoNormalize() * lineT + checkStartPosLine.p0;
                return isFind && lineT <= 1.0f;
            }

            /// <summary>
            /// Sets the per-track emission flags that lateUpdate consumes. During contact, non-exit
            /// tracks emit only when their repeat setting is on and its timer fires. On exit,
            /// exit-only tracks get all three flags. Scars are recorded at the first emission or on
            /// exit, never on repeats.
            /// </summary>
            void updatePlayElements(bool isHit)
            {
                foreach (PlayTrack track in this.Tracks)
                {
                    if (track.PlayData == null)
                    {
                        continue;
                    }

                    if (isHit == true)
                    {
                        if (track.PlayData.isEmitOnExit == false)
                        {
                            track.IsPlayEffect = track.PlayData.isRepeat && track.RepeatTimer.checkUpdate();
                            track.IsEmitRecordBlood = track.PlayData.isRepeatRecordBlood && track.RepeatRecordTimer.checkUpdate();
                        }
                    }
                    else
                    {
                        if (track.PlayData.isEmitOnExit == true)
                        {
                            track.IsPlayEffect = true;
                            track.IsEmitRecordBlood = true;
                            track.IsEmitRecordScar = true;
                        }
                    }
                }
            }

            /// <summary>
            /// Places and orients one effect. It chooses the source object, applies the surface
            /// offset, derives the rotation from the direction, normal and zDirection mode,
            /// attaches the effect to the nearest suitable joint, and creates it with the blood
            /// size. The world-space emit point and axes are left on the track for the recorders.
            /// </summary>
            void playEffect(PlayTrack track)
            {
                // エフェクトの発生点を決める

                Vec3 localHitPos = this.DamagePosition;
                GameObject go = this.DamageGameObject;

                if (track.PlayData.isEmitFromAttacker)
                {
                    localHitPos = this.AttackPosition;
                    go = this.AttackGameObject;
                }

                localHitPos = this.applyOffset(localHitPos, track);
                // EmitPos keeps the world position before the joint-local conversion below; the
                // blood and scar stamps are painted there.
                track.EmitPos = localHitPos;


                // 方向ベクトル
                Vec3 dirVec = Vec3.Zero;

                // Directionが0.0fの場合があるので、その場合はDirectionの直前の値を決定値にする。一度もされなければAxisY + 1で返す
                if (MathEx.approximate(MathEx.lengthSq(this.Direction), 0.0f, 0.0001f) == false)
                {
                    dirVec = MathEx.normalize(this.Direction);
                    this.OldDirection = dirVec;
                }
                else
                {
                    if (MathEx.approximate(MathEx.lengthSq(this.OldDirection), 0.0f, 0.0001f) == false)
                    {
                        dirVec = this.OldDirection;
                    }
                    else
                    {
                        dirVec = Vec3.AxisY;
                    }
                }

                // Forwardと法線が平行であるか。ならば特別処理
                Quaternion rotation = Quaternion.Identity;
                Vec3 normVec = MathEx.normalize(this.Normal);
                float dot = vector.dot(dirVec, normVec);

                // When the direction and normal are nearly parallel, the axes built from them
                // would degenerate. The direction becomes world Y, or the damaged object's -Z if
                // it already was Y.
                if (MathEx.approximate(math.abs(dot), 1.0f, 0.0001f))
                {
                    // 攻撃方向と法線が同じ。
                    if (dirVec != Vec3.AxisY)
                    {
                        dirVec = Vec3.AxisY;
                    }
                    else
                    {
                        // それでもダメならダメージを受けるオブジェクトのZ方向を使用する
                        dirVec = -this.DamageGameObject.Transform.AxisZ;
                    }
                }

                // 法線方向を一旦調整
                if (track.PlayData.zDirection == EPVExpertCharacterBloodData.ZDirectionType.InverseCollisionNormal)
                {
                    normVec = -normVec;
                }
                if (track.PlayData.zDirection == EPVExpertCharacterBloodData.ZDirectionType.InverseAttackDirection)
                {
                    dirVec = -dirVec;
                }

                // 方向ベクトルと法線からYZ軸操作で生成方向を決める
                if (track.isUseNormal)
                {
                    // The normal mode spins the axis cross(normal, direction) around the normal by
                    // genF32() × π, and builds the basis from that vector and the normal through
                    // makeMatrixYZ.
                    rotation = quaternion.makeRotationAxis(normVec, random.genF32() * math.PI);
                    Vec3 vec = vector.cross(normVec, dirVec);
                    vec = MathEx.multiplyNormal(rotation, vec);

                    Mat4 org = MathEx.makeMatrixYZ(vec, normVec, new Vec3());
                    rotation = quaternion.makeRotationMatrix(org);

                    track.EmitAxisY = MathEx.getAxisY(org);
                    track.EmitAxisZ = MathEx.getAxisZ(org);
                }
                // 攻撃方向に合わせる
                else if (track.isUseAttackDirection)
                {
                    // 線の長さで関係性を作る
                    Mat4 org = MathEx.makeMatrixZY(dirVec, normVec, new Vec3());
                    rotation = quaternion.makeRotationMatrix(org);

                    track.EmitAxisY = MathEx.getAxisY(org);
                    track.EmitAxisZ = MathEx.getAxisZ(org);
                }
                else
                {
                    // The default mode uses the saw vector for saw weapons, unless it is nearly
                    // parallel to the normal; otherwise it uses the attack direction.
                    Vec3 zAxisVec = this.SawRotationVec;
                    if (this.RotationSaw == null)
                    {
                        zAxisVec = dirVec;
                    }
                    else
                    {
                        dot = vector.dot(zAxisVec, normVec);
                        if(MathEx.approximate(math.abs(dot), 1.0f, 0.0001f))
                        {
                            zAxisVec = dirVec;
                        }
                    }

                    Mat4 org = MathEx.makeMatrixZY(zAxisVec, normVec, new Vec3());
                    rotation = quaternion.makeRotationMatrix(org);

                    track.EmitAxisY = MathEx.getAxisY(org);
                    track.EmitAxisZ = MathEx.getAxisZ(org);
                }


                // ヒット位置がジョイント化に使用されていない場合に、有効なジョイントで配置する。
                Joint attachJoint = this.findParentJoint(localHitPos, this.Normal, go);

                string jointName = null;
                if (attachJoint != null)
                {
                    localHitPos = MathEx.multiply(MathEx.inverse(attachJoint.WorldMatrix), localHitPos);
                    rotation = rotation * MathEx.inverse(attachJoint.Rotation);
                    jointName = attachJoint.Name;
                    track.EmitJointNameHash = attachJoint.NameHash;
                }
                else
                {
                    localHitPos = MathEx.multiply(MathEx.inverse(go.Transform.WorldMatrix), localHitPos);
                    rotation = rotation * MathEx.inverse(go.Transform.Rotation);
                    track.EmitJointNameHash = null;
                }

                // 血の大きさ
                this.BloodRate.Value = EPVExpertCharacterBlood.BloodMiddle;
                if (this.attackUserData.isAttribute(AttackUserData.Attribute.FxLargeBlood))
                {
                    this.BloodRate.Value = EPVExpertCharacterBlood.BloodLarge;
                }
                else if (this.attackUserData.isAttribute(AttackUserData.Attribute.FxMiddleBlood))
                {
                    this.BloodRate.Value = EPVExpertCharacterBlood.BloodMiddle;
                }
                else if (this.attackUserData.isAttribute(AttackUserData.Attribute.FxSmallBlood))
                {
                    this.BloodRate.Value = EPVExpertCharacterBlood.BloodSmall;
                }

                via.effect.ProviderData effect = track.PlayData;

                // カメラから一定距離の場合リソースを切り替える
                Vec3 camPos = EffectHelper.camera.getCameraTrans().Position;
                // For example, a switch distance of 2 is stored as 4; a camera 1.5 units away
                // gives 2.25 < 4, so the close-range resource plays.
                if (track.PlayData.isChangeResourceAtClose && MathEx.lengthSq(track.EmitPos - camPos) < track.SwitchResourceDistanceSq)
                {
                    effect = track.PlayData.resourceAtClose;
                }

                CreatedEffectContainer container = EffectSingleton<EffectManager>.Instance.createEffectAutoDestroy(
                    this.Owner,
                    effect,
                    localHitPos,
                    rotation,
                    go,
                    jointName,
                    this.BloodRate);
                this.Containers.Add(container);

                // Each repeat play re-arms its timer with a random frame interval between the
                // element's minimum and maximum.
                if (track.PlayData.isRepeat)
                {
                    float interval;
                    interval = Util.getRandF(track.PlayData.repeatIntervalFrame.getMin(), track.PlayData.repeatIntervalFrame.getMax());
                    track.RepeatTimer.setFromFrame(interval);
                }
            }

            /// <summary>
            /// Moves the point along the normal by the element's emitOffset. A negative offset is
            /// limited to the point's distance from the damage sphere's center or the capsule's
            /// axis. For example, an offset of -0.3 at distance 0.1 gives -0.1. Other shape types
            /// leave the distance at 0, so negative offsets become 0.
            /// </summary>
            Vec3 applyOffset(Vec3 pos, PlayTrack track)
            {
                Vec3 normal = MathEx.normalize(this.Normal);
                float dist = 0.0f;
                Shape attackWorldShape = this.DamageCollidable.TransformedShape;
                switch (attackWorldShape.ShapeType)
                {
                    case ShapeType.Sphere:
                        {
                            SphereShape sphere = attackWorldShape as SphereShape;
                            dist = MathEx.length(pos - sphere.Center);
                            break;
                        }
                    case ShapeType.Capsule:
                        {
                            CapsuleShape capsule = attackWorldShape as CapsuleShape;
                            Vec3 axis = (capsule.PosA - capsule.PosB);
                            axis = MathEx.normalize(axis);
                            // dot is the projection of the point onto the axis measured from PosB.
                            // It chooses between the distance to PosA, to PosB, or from the axis
                            // line.
                            float dot = vector.dot(pos - capsule.PosB, axis);
                            if (dot >= 1.0f)
                            {
                                dist = MathEx.length(pos - capsule.PosA);
                            }
                            else if (dot <= 0.0f)
                            {
                                dist = MathEx.length(pos - capsule.PosB);
                            }
                            else
                            {
                                dist = MathEx.length(pos - capsule.PosB - (axis * dot));
                            }
                        }
                        break;
                }

                float offsetDist = math.max(track.PlayData.emitOffset, -dist);

                return pos + normal * offsetDist;
            }

            /// <summary>
            /// 血をレコード機能（キューブマッピング）にセットする
            /// </summary>
            /// <param name="track">トラック</param>
            void emitRecordBlood(PlayTrack track)
            {
                /*
                    血の記録を行う
                    Stampを使う場合（スタンプを行ったSurfaceを抽出し、スタンプのAxis分ステン）
                    Decalを使う場合（RaycastHitResultのオブジェクトから行う）
                */
                if (EffectSingleton<EffectManager>.Instance.isDisableRecord)
                {
                    return;
                }

                RecordSystem.RecordOrder record = null;
                if (track.PlayData.recordBloodID >= 0)
                {
                    record = RecordOrderContainer.getOrder((uint)track.PlayData.recordBloodID, RecordOrderContainer.Type.Blood);
                }

                if (record == null)
                {
                    return;
                }

                bool isDebugDrawStamp = EffectSingleton<EffectManager>.Instance.IsDevelopDrawBloodStamp;

                // Stampを使う場合
                if (record.isUseStamp)
                {
                    // スタンプ生成。血はランダム回転
                    float rot = 2.0f * math.PI * random.genF32();

                    foreach (StampController stampController in this.AttackerStamps)
                    {
                        stampController.DevelopDrawObb = isDebugDrawStamp;
                        stampController.paintStamp(StampController.Type.Blood, track.EmitPos, track.EmitAxisZ, record.Stamp, rot);
                    }

                    // A sphere sized by the stamp's rawExtent.y around the emit point is tested
                    // against the weapon mesh's world AABB. Only an overlap marks the weapon with
                    // blood.
                    Sphere sphere = new Sphere(track.EmitPos, record.Stamp.rawExtent.y);
                    if (this.AttackerWeaponBloodRateController != null)
                    {
                        var mesh = this.AttackerWeaponBloodRateController.GameObject.getComponent<via.render.Mesh>();
                        AABB aabb = mesh.WorldAABB;
                        if (collision.intersect(aabb, sphere))
                        {
                            emitRecordBloodToWeapon();
                        }
                    }
                }

                // VolumeDecalを使う場合
                if (record.isUseDecal)
                {
                    // Two decals are attempted: one cast along the emit Z axis over the front
                    // search distance, and one cast downward over the down search distance.
                    this.emitVolumeDecal(track, track.EmitAxisZ, track.PlayData.recordSearchTerrainDistanceFront, record.Decal);

                    // 雑な地面の方向決め
                    Vec3 rVecY = track.EmitAxisZ;
                    // When the emit Z axis is world Y, the cross product below would be zero, so
                    // -EmitAxisY is used to find the tilt axis.
                    if (MathEx.angle(rVecY, Vec3.AxisY) < 0.0001f)
                    {
                        rVecY = -track.EmitAxisY;
                    }

                    float addAng = 10.0f;
                    Vec3 rVecX = vector.cross(-Vec3.AxisY, rVecY);
                    Quaternion rRot = quaternion.makeRotationAxis(rVecX, math.deg2rad(addAng));
                    // The downward ray is tilted by 10 degrees around an axis perpendicular to
                    // both world -Y and the reference vector.
                    Vec3 rLookAt = MathEx.multiplyNormal(rRot, -Vec3.AxisY);
                    this.emitVolumeDecal(track, rLookAt, track.PlayData.recordSearchTerrainDistanceDown, record.Decal);
                }

                // リピートする場合は最後に記録した時間を記入
                if (track.PlayData.isRepeatRecordBlood)
                {
                    float interval = Util.getRandF(
                        track.PlayData.repeatRecordBloodIntervalFrame.getMin(),
                        track.PlayData.repeatRecordBloodIntervalFrame.getMax());
                    track.RepeatRecordTimer.setFromFrame(interval);
                }
            }

            /// <summary>
            /// Starts the weapon's blood rate record. The record name switches to "Risotto_Rate"
            /// when the damaged character's status reports isSpoutRisotto.
            /// </summary>
            void emitRecordBloodToWeapon()
            {
                if (this.AttackerWeaponBloodRateController == null)
                {
                    return;
                }

                string recordName = "Blood_Rate";
                if (this.DamageCharaStatus != null && this.DamageCharaStatus.isSpoutRisotto == true)
                {
                    recordName = "Risotto_Rate";
                }

                this.AttackerWeaponBloodRateController.requestStart(recordName);
            }

            void emitVolumeDecal(PlayTrack track, via.vec3 vec, float searchDistance, DecalOrder decal)
            {
                // Terrainに塗布されればResultに値がセットされるため、アクセス先の空チェックは行わない
                Vec3 start = track.EmitPos;
                // The effect-check filter is tried first and the terrain filter only if that
                // misses. Either hit fills TempHitResult, which the rest of the method reads.
                if (!SingletonBehavior<CollisionSystem>.Instance.castRay(start, vec, searchDistance, ref this.TempHitResult, CollisionSystem.Filter.EffectCheckDefault, false)
                    && !SingletonBehavior<CollisionSystem>.Instance.castRay(start, vec, searchDistance, ref this.TempHitResult, CollisionSystem.Filter.TerrainCheckDefault, false))
                {
                    return;
                }

                // 出現位置が悪い場合は出血デカールは出さない
                if (!VolumeDecalContainer.isDecalPaintable(TempHitResult.GameObject))
                {
                    return;
                }

                float rot = 0.0f;

                // Ground and ceiling hits get a random rotation. For walls, rot is set from the
                // surface basis of the hit normal measured against world -Y.
                bool isGround = this.TempHitResult.Plane == CollisionSystem.HitResult.PlaneType.Ground
                    || this.TempHitResult.Plane == CollisionSystem.HitResult.PlaneType.Ceiling;

                if (isGround == true)
                {
                    rot = 2.0f * math.PI * random.genF32();
                }
                else
                {
                    Vec3 xVec;
                    Vec3 zVec;
                    MathEx.getDirectionXY(-this.TempHitResult.Normal, out xVec, out zVec);
                    Vec3 refVec = -Vec3.AxisY;
                    float cos = vector.dot(xVec, refVec);
                    float sin = vector.dot(zVec, refVec);
                    rot = math.atan2(cos, sin);
                }

                GameObject gameObject = VolumeDecalContainer.instantiate(
                    VolumeDecalContainer.Type.Blood,
                    -this.TempHitResult.Normal,
                    this.TempHitResult.Position,
                    decal,
                    rot);
                if (gameObject != null)
                {
                    Timeline timeline = gameObject.getComponent<Timeline>();
                    if (timeline != null)
                    {
                        // The decal's timeline reverses on ground and ceiling hits and is stopped
                        // on walls.
                        if (isGround == true)
                        {
                            timeline.PlayState = PlayState.Reversing;
                        }
                        else
                        {
                            timeline.PlayState = PlayState.Stopped;
                        }
                    }
                    if (isGround == false)
                    {
                        via.render.VolumeDecal vd = gameObject.getComponent<via.render.VolumeDecal>();
                        if (vd != null)
                        {
                            // プロジェクターとDecalの向きが合わせ用の回転処理が入っているためUVをずらす
                            Float2 uvOffset = vd.UVOffset;
                            // Only the U offset is randomized, and the same offset is applied to
                            // the normal map.
                            uvOffset.x = random.genF32();
                            vd.UVOffset = uvOffset;
                            vd.NormalUVOffset = uvOffset;
                        }
                    }
                    // デカールをヒットした部分にアタッチ.
                    gameObject.Transform.Parent = this.TempHitResult.GameObject.Transform;
                }
            }
            #endregion

            #region SCAR_PROC

            /// <summary>
            /// スカーをレコードに記録する
            /// </summary>
            /// <param name="track">トラック</param>
            void emitRecordScar(PlayTrack track)
            {
                // Scars are recorded only as stamps. A disabled recorder, a negative recordScarID,
                // a missing order or an order without stamps ends the method early.
                if (EffectSingleton<EffectManager>.Instance.isDisableRecord)
                {
                    return;
                }

                RecordSystem.RecordOrder record = null;
                if (track.PlayData.recordScarID >= 0)
                {
                    record = RecordOrderContainer.getOrder((uint)track.PlayData.recordScarID, RecordOrderContainer.Type.Scar);
                }

                if (record == null)
                {
                    return;
                }
                if (!record.isUseStamp)
                {
                    return;
                }

                bool isDebugDrawStamp = EffectSingleton<EffectManager>.Instance.IsDevelopDrawScarStamp;

                // スタンプ生成
                float rot = 0.0f;
                // slashは面の法線
                Vec3 axis = -this.Normal;
                Nullable<Vec3> refDirOnPlane = null;
                switch (track.AttackType)
                {
                    case EPVDefine.AttackTypeEnum.Slash:
                        {
                            // When the direction is within the 0.99 dot limit of the axis, it is
                            // used as a starting reference. It is then refined to the on-plane
                            // vector between two points on the surface plane: where the
                            // attacker-to-emit-point line and the attacker's forward line meet
                            // that plane.
                            if (math.fabsf(vector.dot(this.Direction, axis)) < 0.99f)
                            {
                                refDirOnPlane = this.Direction;

                                Vec3 lineStart = AttackGameObject.Transform.Position;
                                Vec3 vectorOnPlaneStart = track.EmitPos - lineStart;
                                Vec3 planePoint = track.EmitPos;
                                Vec3 planeNormal = this.Normal;
                                Vec3 onPlaneStart = Vec3.AxisY;
                                Vec3 onPlaneEnd = Vec3.AxisY;

                                bool isSuccessStart = calcIntersect(
                                    lineStart,
                                    vectorOnPlaneStart,
                                    planePoint,
                                    planeNormal,
                                    ref onPlaneStart);

                                bool isSuccessEnd = calcIntersect(
                                    lineStart,
                                    AttackGameObject.Transform.AxisZ,
                                    planePoint,
                                    planeNormal,
                                    ref onPlaneEnd);

                                if (isSuccessStart == true && isSuccessEnd == true)
                                {
                                    Vec3 onPlaneVec = onPlaneEnd - onPlaneStart;
                                    if (MathEx.lengthSq(onPlaneVec) > 0.0f)
                                    {
                                        refDirOnPlane = MathEx.normalize(onPlaneVec);
                                    }
                                }
                            }
                            else
                            {
                                // For a slash nearly along the axis, the on-plane reference falls
                                // back to the weapon's Z axis, if a weapon was found.
                                Weapon wepaon = this.AttackerWeapon;
                                if (wepaon != null)
                                {
                                    refDirOnPlane = wepaon.GameObject.Transform.AxisZ;
                                }
                            }
                        }
                        break;
                    case EPVDefine.AttackTypeEnum.Stab:
                        axis = this.Direction;
                        // A stab orients its scar by the stab axis, unless that axis is nearly
                        // parallel to the hit direction.
                        Vec3 stabAxis = this.getStabAxis();
                        if (math.fabsf(vector.dot(stabAxis, axis)) < 0.99f)
                        {
                            refDirOnPlane = stabAxis;
                        }
                        break;
                    case EPVDefine.AttackTypeEnum.Shoot:
                        axis = this.Direction;
                        // Shots and explosions have no reference direction and use a random
                        // rotation.
                        rot = 2.0f * math.PI * random.genF32();
                        break;
                    case EPVDefine.AttackTypeEnum.Explosion:
                        axis = this.Direction;
                        rot = 2.0f * math.PI * random.genF32();
                        break;
                }

                if (refDirOnPlane != null)
                {
                    // refDirOnPlane を rotation を考慮して ImageAxisに向ける回転を求める
                    Vec3 xAxis;
                    Vec3 zAxis;
                    // rot orients the stamp so its image follows the reference direction on the
                    // plane. A random roll is then added within ±RangeOfRandomRollOfScar degrees;
                    // for example, genF32() = 0.75 gives +7.5 degrees.
                    MathEx.getDirectionXY(axis, out xAxis, out zAxis);
                    Vec3 refDir = MathEx.normalize(refDirOnPlane.Value);
                    float cos = vector.dot(xAxis, refDir);
                    float sin = vector.dot(zAxis, refDir);
                    rot = math.atan2(cos, sin);

                    float rollAng = (random.genF32() * 2.0f - 1.0f) * EPVExpertCharacterBlood.RangeOfRandomRollOfScar;
                    rot = MathEx.normalizeRad(rot + math.deg2rad(rollAng));
                }

                foreach (StampController stampController in this.InjectedStamps)
                {
                    stampController.DevelopDrawObb = isDebugDrawStamp;
                    stampController.paintStamp(StampController.Type.Scar, track.EmitPos, axis, record.Stamp, rot);
                }
            }

            /// <summary>
            /// 刺突の軸を取得する
            /// </summary>
            /// <returns>刺突の軸</returns>
            Vec3 getStabAxis()
            {
                // Converted slashes use the attacker's Z axis, a Shovel weapon uses its X axis,
                // and all other attacks use the Y axis.
                if (this.IsConvertSlashToStab == true)
                {
                    return this.AttackGameObject.Transform.AxisZ;
                }
                if (this.AttackerWeapon != null && this.AttackerWeapon.weaponID == WeaponID.Shovel)
                {
                    return this.AttackGameObject.Transform.AxisX;
                }
                return this.AttackGameObject.Transform.AxisY;
            }

            /// <summary>
            /// Intersects a line with a plane: t = (n·planePoint − n·linePoint) / (n·lineVec), and
            /// outVec = linePoint + lineVec·t. It returns false, leaving outVec untouched, when
            /// n·lineVec is within 0.0001 of zero. For example, the plane at (0,0,5) with n (0,0,1)
            /// and the line from the origin along (0,0,2) give t = 2.5 and the point (0,0,5).
            /// </summary>
            bool calcIntersect(Vec3 linePoint, Vec3 lineVec, Vec3 planePoint, Vec3 planeNormal, ref Vec3 outVec)
            {
                float temp0 = planeNormal.x * planePoint.x + planeNormal.y * planePoint.y + planeNormal.z * planePoint.z;
                float temp1 = planeNormal.x * linePoint.x + planeNormal.y * linePoint.y + planeNormal.z * linePoint.z;
                float temp2 = planeNormal.x * lineVec.x + planeNormal.y * lineVec.y + planeNormal.z * lineVec.z;
                float temp3 = temp0 - temp1;

                if (MathEx.approximate(temp2, 0.0f, 0.0001f))
                {
                    return false;
                }

                outVec = new Vec3(
                    lineVec.x * temp3 / temp2 + linePoint.x,
                    lineVec.y * temp3 / temp2 + linePoint.y,
                    lineVec.z * temp3 / temp2 + linePoint.z);

                return true;
            }
            #endregion

            #region INJEVTED_STAMP

            /// <summary>
            /// Picks a single scar stamp controller: the last entry by default, or the first whose
            /// object name contains a filter. The filter comes from the emit joint for the Pl0000
            /// and Em2000 object IDs.
            /// </summary>
            StampController getTargetStamp(PlayTrack track)
            {
                if (this.InjectedStamps.Count == 0)
                {
                    return null;
                }

                // 優先度に沿って、見つからなければ末尾のStampControllerを使用する
                StampController matchedController = this.InjectedStamps[this.InjectedStamps.Count - 1];

                if (track.EmitJointNameHash != null)
                {
                    string nameFilter = null;
                    if (ObjectManager.hasSameObjectID(this.DamageGameObject, this.Pl0000ID))
                    {
                        uint nameHash = track.EmitJointNameHash.Value;
                        if (nameHash == HumanJoint.Hash.L_Forearm || nameHash == HumanJoint.Hash.L_Hand)
                        {
                            nameFilter = "HandL";
                        }
                        else if (nameHash == HumanJoint.Hash.R_Forearm || nameHash == HumanJoint.Hash.R_Hand)
                        {
                            nameFilter = "HandR";
                        }
                    }
                    else if (ObjectManager.hasSameObjectID(this.DamageGameObject, this.Em2000ID))
                    {
                        uint nameHash = track.EmitJointNameHash.Value;
                        if (nameHash == HumanJoint.Hash.Head || nameHash == HumanJoint.Hash.Neck)
                        {
                            nameFilter = "Head";
                        }
                    }

                    if (nameFilter != null)
                    {
                        foreach (StampController stampController in this.InjectedStamps)
                        {
                            if (stampController.GameObject.Name.Contains(nameFilter) == true)
                            {
                                matchedController = stampController;
                                break;
                            }
                        }
                    }
                }

                return matchedController;
            }
            #endregion

            #region UTIL

            /// <summary>
            /// Candidate joints for findParentJoint, tested in this order; the first joint wins a
            /// distance tie.
            /// </summary>
            static string[] CheckJointNames = new[]
            {
                "Hip",
                "L_Thigh",
                "L_Shin",
                "L_Foot",
                "R_Thigh",
                "R_Shin",
                "R_Foot",
                "Waist",
                "Stomach",
                "Chest",
                "L_Shoulder",
                "L_UpperArm",
                "L_Forearm",
                "L_Hand",
                "Neck",
                "Head",
                "R_Shoulder",
                "R_UpperArm",
                "R_Forearm",
                "R_Hand",
            };

            /// <summary>
            /// Hashed once when the type is initialized, in the same order as the names.
            /// </summary>
            static uint[] CheckJointHashes = new List<uint>(createJointHashes()).ToArray();

            static IEnumerable<uint> createJointHashes()
            {
                for (int i = 0; i < Player.CheckJointNames.Length; i++)
                {
                    yield return(str.makeHash(Player.CheckJointNames[i]));
                }
            }

            /// <summary>
            /// Returns the nearest candidate joint that lies behind the hit point relative to the
            /// normal (dot(normal, joint − pos) &lt; 0). If no candidate qualifies or exists, it
            /// falls back to the root joint, which can also be absent.
            /// </summary>
            Joint findParentJoint(Vec3 pos, Vec3 normal, GameObject parent)
            {
                Transform trans = parent.Transform;

                Joint nearJoint = null;
                float nearLength = -1.0f;
                for (int i = 0; i < CheckJointHashes.Length; i++)
                {
                    Joint joint = trans.getJointByHash(CheckJointHashes[i]);
                    if (joint == null)
                    {
                        continue;
                    }
                    Vec3 jointVec = joint.Position - pos;
                    if (vector.dot(normal, jointVec) >= 0.0f)
                    {
                        continue;
                    }
                    float lenSq = MathEx.lengthSq(jointVec);
                    if (nearLength < 0.0f || nearLength > lenSq)
                    {
                        nearLength = lenSq;
                        nearJoint = joint;
                    }
                }

                if (nearJoint == null)
                {
                    nearJoint = trans.getJointByHash(HumanJoint.Hash.root);
                }

                return nearJoint;
            }
            #endregion
        }
        #endregion
    }
}
