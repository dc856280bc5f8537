/*
 * Plays impact effects, scar decals and Wwise sounds where an attack object touches a wall. The
 * effects come from ObjectLanding elements, filtered by target ID and attack type. The work is
 * split across two fixed pools of sixteen slots. Player slots watch a HitController each update
 * and react to the start, continuation and end of a wall hit. ManualPlayer slots play one
 * caller-supplied hit (position, direction, normal, material) and finish it on the following
 * update. doStart fills both pools and must run before addWatchTarget or request. When the owner
 * has no EPVExpertWeaponLanding, a one-time step on the second update hooks a handler that
 * rewrites the attack request set just before each wall check.
 */
using System;
using System.Collections.Generic;
using app;
using app.Collision;
using app.RecordSystem;
using via;
using via.attribute;
using via.effect;
using via.physics;
using via.wwise;

namespace app
{
    /// <summary>
    /// 着弾時のエフェクト
    /// </summary>
    [BrowsableAttribute(false)]
    public class EPVExpertObjectLanding : EPVExpert<EPVExpertObjectLandingData>
    {

        /// <summary>
        /// 地面衝突チェックを行うか
        /// </summary>
        public bool isCheckGroundHit { get; set; }

        /// <summary>
        /// プレイヤー
        /// </summary>
        private Player[] Players = new Player[16];

        /// <summary>
        /// マニュアルエフェクト再生をするプレイヤー
        /// </summary>
        private ManualPlayer[] ManualPlayers = new ManualPlayer[16];

        /// <summary>
        /// 追加監視対象
        /// 武器、飛翔体に対応し、開始時の武器をキャッシュしている
        /// <param name="go">ヒットを判別する攻撃対象</param>
        /// <param name="weapon">武器</param>
        /// </summary>
        public void addWatchTarget(GameObject go, Weapon weapon)
        {
            // Only objects with a HitController can be watched, because every Player reads its
            // wall state from that component. Slots are taken first-free in array order. The
            // Players array is only filled in doStart, so this must not be called earlier. A slot
            // stays taken until its Player.update finds it invalid and clears it, so more than
            // sixteen live targets at once produce the error log instead of a slot.
            if (go.getComponent<HitController>() == null)
            {
                // ヒットしない場合は終了
                return;
            }

            bool isSucceed = false;
            foreach (Player player in Players)
            {
                if (player.trySet(go, weapon))
                {
                    isSucceed = true;
                    break;
                }
            }

            if (!isSucceed)
            {
                debug.errorLine(GameObject.Name + " でObjectLandingが同時に処理できる限界数を超えました");
            }
        }

        /// <summary>
        /// マニュアルでエフェクトを再生する
        /// </summary>
        public void request(GameObject attackGameObj, GameObject damageGameObj, vec3 pos, vec3 dir, vec3 normal, uint materialId)
        {
            // Both objects are required. The attacker supplies the weapon and the request sets,
            // and the damaged object's Z axis becomes the fallback normal in playManual. The
            // weapon comes from the attacker itself or, for a projectile, from
            // BulletBase.ownerWeapon; with neither, the request is dropped without a log.
            if (attackGameObj == null || damageGameObj == null)
            {
                return;
            }

            Weapon weapon = attackGameObj.getComponent<Weapon>();
            if (weapon == null)
            {
                BulletBase bullet = attackGameObj.getComponent<BulletBase>();
                if (bullet != null)
                {
                    weapon = bullet.ownerWeapon;
                }
            }

            if (weapon == null)
            {
                return;
            }

            WeaponID weaponID = weapon.weaponID;
            AttackUserData requestedAttackUserData = null;

            // requestedAttackUserData ends up as the first AttackUserData found among the
            // registered request sets; once it is set, the callback returns early for the
            // remaining IDs. It stays null when the attacker has no RequestSetCollider or no such
            // data, and the filter then drops Slash elements.
            RequestSetCollider requestSet = attackGameObj.getComponent<RequestSetCollider>();
            if (requestSet != null)
            {
                requestSet.foreachRegisteredRequestSetId((uint id) =>
                {
                    if (requestedAttackUserData != null)
                    {
                        return;
                    }
                    RequestSetColliderUserData userData = requestSet.getRequestSetUserData(id);
                    AttackUserData attackUserData = userData as AttackUserData;
                    if (attackUserData != null)
                    {
                        requestedAttackUserData = attackUserData;
                    }
                });
            }

            bool isSucceed = false;
            foreach (ManualPlayer player in ManualPlayers)
            {
                // getTargetElements is an iterator, so its filtering over the data sets runs only
                // when ManualPlayer.playManual enumerates it on a later update, not here. A slot
                // stays busy for two updates (play, then finish), so sixteen requests inside that
                // window fill the pool.
                if (player.trySet(attackGameObj, damageGameObj, pos, dir, normal, materialId, getTargetElements(attackGameObj, weaponID, requestedAttackUserData)))
                {
                    isSucceed = true;
                    break;
                }
            }

            if (!isSucceed)
            {
                debug.errorLine(GameObject.Name + " でObjectLandingが同時に処理できる限界数を超えました");
            }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public override void awake()
        {
            base.awake();

            // 武器の場合はEPVExpertWeaponLandingで処理が行われているため、処理しない
            if (owner.getComponent<EPVExpertWeaponLanding>() == null)
            {
                // These two fields gate doStartNext. When the owner also has
                // EPVExpertWeaponLanding they stay false and null, and the AttackID handling is
                // skipped entirely. RequestSetCollider may still be null here, which doStartNext
                // also treats as nothing to do.
                IsRequestAttackID = true;
                RequestSetCollider = owner.getComponent<RequestSetCollider>();
            }
        }

        #region RequestAttackID

        /// <summary>
        /// AttackID参照を予約しているか
        /// </summary>
        private bool IsRequestAttackID;

        /// <summary>
        /// 配信のContainerパラメータが攻撃側のを参照するかチェック
        /// </summary>
        private RequestSetCollider RequestSetCollider;

        /// <summary>
        /// 攻撃側のAttackID
        /// </summary>
        private uint? AttackID;

        /// <summary>
        /// 攻撃側のDamageID
        /// </summary>
        private uint? DamageID;

        #endregion

        /// <summary>
        /// 開始時処理
        /// </summary>
        protected override void doStart()
        {
            base.doStart();

            // The field initializers only allocate the arrays; the slot objects are created here.
            // Each Player gets the Player-based getTargetElements as its GatherPlayDataHandler,
            // which it calls on the first frame of each wall hit. ManualPlayers need no handler
            // because request hands them a ready enumerable.
            for (int i = 0; i < Players.Length; i++)
            {
                Player player = new Player(owner, this);
                player.GatherPlayDataHandler += getTargetElements;
                Players[i] = player;
            }

            for (int i = 0; i < ManualPlayers.Length; i++)
            {
                ManualPlayer player = new ManualPlayer(owner, this);
                ManualPlayers[i] = player;
            }

            // 参照なしでも問題ないように
            // 武器は常にOwner情報を持っている
            // 飛翔体は持っていないケースもある
            Weapon weapon = owner.getComponent<Weapon>();
            // An owner that is itself a weapon is watched at once and takes the first Player slot.
            // Other objects are watched only when addWatchTarget is called for them.
            if (weapon != null)
            {
                addWatchTarget(owner, weapon);
            }
        }

        /// <summary>
        /// 次回の開始時処理
        /// </summary>
        private void doStartNext()
        {
            // Scans every request-set ID once and skips IDs with null user data. A later ID whose
            // NameHash matches overwrites an earlier one, so the highest matching ID wins for both
            // AttackID and DamageID.
            if (IsRequestAttackID && RequestSetCollider != null)
            {
                uint numRequestSets = RequestSetCollider.NumRequestSets;
                for (uint id = 0; id < numRequestSets; id++)
                {
                    var userData = RequestSetCollider.getRequestSetUserData(id);
                    if (userData != null)
                    {
                        if (userData.NameHash == AttackNameHash)
                        {
                            AttackID = id;
                        }
                        else if (userData.NameHash == DamageNameHash)
                        {
                            DamageID = id;
                        }
                    }
                }

                // The handler is added only when an AttackID was found and the owner has a
                // HitController. requestAttackID reads AttackID.Value and RequestSetCollider
                // without checks, so it relies on this guard and the one above.
                if (AttackID.HasValue)
                {
                    HitController hitController = owner.getComponent<HitController>();
                    if (hitController != null)
                    {
                        // 銃が狭い箇所で撃つとAttackIDが消える問題の対策
                        // HitController側で判定直前に強制的に書き換える
                        hitController.BeforeCheckHitWallHandler += requestAttackID;
                    }
                }
            }
        }

        /// <summary>
        /// AttackIDを再取得する
        /// </summary>
        private void requestAttackID()
        {
            // Called by HitController just before its wall check. First pass: the first registered
            // AttackUserData whose priority is not SystemQuery supplies Attribute3. The AttackID
            // request set is then registered and given that Attribute3. If the AttackID set's user
            // data is not AttackUserData, the method returns without the second pass. Second pass:
            // every registered SystemQuery AttackUserData receives the same Attribute3, or 0 when
            // the first pass found no non-SystemQuery data.
            uint attribute3 = 0;
            uint numRequestSets = RequestSetCollider.NumRequestSets;
            for (uint i = 0; i < numRequestSets; i++)
            {
                bool isRegisterd = RequestSetCollider.isRegisteredRequestSet(i);
                if (isRegisterd)
                {
                    AttackUserData userData = RequestSetCollider.getRequestSetUserData(i) as AttackUserData;
                    if (userData != null)
                    {
                        if (userData.Priority != ContactBaseUserData.PriorityLevel.SystemQuery)
                        {
                            RequestSetCollider.registerRequestSet(AttackID.Value);

                            AttackUserData attackUserData = RequestSetCollider.getRequestSetUserData(AttackID.Value) as AttackUserData;
                            if (attackUserData == null)
                            {
                                return;
                            }
                            attackUserData.Attribute3 = userData.Attribute3;
                            attribute3 = userData.Attribute3;
                            break;
                        }
                    }
                }
            }

            for (uint i = 0; i < numRequestSets; i++)
            {
                bool isRegisterd = RequestSetCollider.isRegisteredRequestSet(i);
                if (isRegisterd)
                {
                    AttackUserData userData = RequestSetCollider.getRequestSetUserData(i) as AttackUserData;
                    if (userData != null)
                    {
                        if (userData.Priority == ContactBaseUserData.PriorityLevel.SystemQuery)
                        {
                            userData.Attribute3 = attribute3;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 次回開始時処理実行済か
        /// </summary>
        private bool IsStarted;

        /// <summary>
        /// 次回の開始時処理実行済か
        /// </summary>
        private bool IsStartNext;

        /// <summary>
        /// 更新
        /// </summary>
        public override void update()
        {
            // IsStarted becomes true only at the end of the first update. So doStartNext runs
            // exactly once, at the start of the second update, before base.update and the players;
            // IsStartNext blocks any further run.
            if (IsStarted && !IsStartNext)
            {
                IsStartNext = true;
                doStartNext();
            }

            base.update();

            // The property is read once, so every Player in this update sees the same value; each
            // Player stores it for callSE's ground-sound choice.
            bool isCheckGroundHit = this.isCheckGroundHit;
            foreach (Player player in Players)
            {
                player.update(isCheckGroundHit);
            }

            foreach (ManualPlayer player in ManualPlayers)
            {
                player.update();
            }

            IsStarted = true;
        }

        /// <summary>
        /// 再生する効果のデータを取得する
        /// Leg用
        /// </summary>
        private IEnumerable<EPVExpertObjectLandingData.ObjectLandingElement> getTargetElements(Player player)
        {
            // ownerWeaponID and the queryData null check are read before the loop. Without
            // attackUserData, the loop skips Slash and passes other types, like the manual path.
            WeaponID ownerWeaponID = player.ownerWeaponID;
            // An element is also dropped in these cases. A Slash element is dropped while the
            // query wall is active. With attackUserData present, an element is dropped unless its
            // attack type, cast numerically to an Attribute flag, is set. The exception is a Stab
            // element, which is kept when the query wall is active and the data has FxSlash.
            // Example: query wall active, data with FxSlash only. Slash is dropped by the first
            // clause, Stab is kept by the exception, and Shoot is dropped for lacking its flag.
            // start sets IsConvertSlashToStab under the same condition.
            var attackUserData = player.getWallAttackUserData();
            var queryData = player.hitController.getQueryData();
            // Only QueryWall counts here. A hit reported through QueryExtWall or through the
            // HitController's own walls leaves this false.
            bool isHitWallForQuery = false;
            if (queryData != null)
            {
                isHitWallForQuery = queryData.QueryWall.IsActive;
            }

            // Data sets are visited in index order and elements in their stored order. That is the
            // order in which start assigns the four tracks, so elements past the fourth are never
            // played.
            for (uint i = 0; i < getDataNum(); i++)
            {
                EPVExpertObjectLandingData datas = getData(i);
                foreach (var element in datas)
                {
                    // The targetId is matched against the watched object, which for a projectile
                    // is the projectile itself, not its weapon.
                    if (!EffectHelper.targetID.isTarget(element.targetId, player.attackGameObject, typeof(EPVExpertObjectLandingData)))
                    {
                        continue;
                    }

                    EPVDefine.AttackTypeEnum attackType = element.attackType;
                    if ((attackType == EPVDefine.AttackTypeEnum.Slash && isHitWallForQuery)
                        || (attackUserData == null && attackType == EPVDefine.AttackTypeEnum.Slash)
                        || (attackUserData != null && !attackUserData.isAttribute((AttackUserData.Attribute)element.attackType)
                        && (attackType != EPVDefine.AttackTypeEnum.Stab || !isHitWallForQuery || !attackUserData.isAttribute(AttackUserData.Attribute.FxSlash))))
                    {
                        continue;
                    }

                    yield return element;
                }
            }
        }

        /// <summary>
        /// 再生する効果のデータを取得する
        /// Manualでのエフェクト再生用
        /// </summary>
        private IEnumerable<EPVExpertObjectLandingData.ObjectLandingElement> getTargetElements(GameObject attacker, WeaponID weaponID, AttackUserData attackUserData)
        {
            // Same selection as the Player version but without the query-wall rules. Slash is
            // never suppressed by a query hit, and Stab gets no FxSlash exception. Example: data
            // carrying only the Stab flag keeps Stab elements and drops Slash and Shoot elements.
            for (uint i = 0; i < getDataNum(); i++)
            {
                EPVExpertObjectLandingData datas = getData(i);
                foreach (var element in datas)
                {
                    if (!EffectHelper.targetID.isTarget(element.targetId, attacker, typeof(EPVExpertObjectLandingData)))
                    {
                        continue;
                    }

                    EPVDefine.AttackTypeEnum attackType = element.attackType;
                    if (attackUserData == null && attackType == EPVDefine.AttackTypeEnum.Slash)
                    {
                        continue;
                    }

                    if (attackUserData != null && !attackUserData.isAttribute((AttackUserData.Attribute)element.attackType))
                    {
                        continue;
                    }

                    yield return element;
                }
            }
        }

        /// <summary>
        /// 再生プレイヤー
        /// </summary>
        private class Player
        {
            /// <summary>
            /// 表示を更新するエフェクトのデータ
            /// </summary>
            private class PlayTrack
            {
                /// <summary>
                /// A null PlayData marks the track idle. playEffect stores the emit position, axes
                /// and decal direction, and emitVolumeDecal reads them back. RepeatTimer paces
                /// re-emission of repeating elements.
                /// </summary>
                public EPVExpertObjectLandingData.ObjectLandingElement PlayData;
                public TinyTimer RepeatTimer = new TinyTimer();
                public vec3 EmitPos;
                public vec3 EmitAxisY;
                public vec3 EmitAxisZ;
                public vec3 DecalDirection;
            }

            /// <summary>
            /// 武器の攻撃方向が壁法線逆方向のとき、できる限り逆方向から調べるための範囲
            /// </summary>
            private static readonly float RangeOfRandomRollOfScar = 15.0f;

            /// <summary>
            /// 着弾直後か
            /// </summary>
            private bool IsOldHitWall;

            /// <summary>
            /// 斬撃を突きへ変更するか
            /// </summary>
            private bool IsConvertSlashToStab;

            /// <summary>
            /// 現在の攻撃方向(着弾チェックした時のAttackUserDataの方向が逆のとき保障できないため)
            /// </summary>
            private vec3 OldDirection;

            /// <summary>
            /// 利用中か
            /// </summary>
            public bool isUsed
            {
                get;
                private set;
            }

            /// <summary>
            /// 再生する効果のデータを取得する処理設定
            /// </summary>
            public event Func<Player, IEnumerable<EPVExpertObjectLandingData.ObjectLandingElement>> GatherPlayDataHandler;

            /// <summary>
            /// オーナーの武器ID
            /// </summary>
            public WeaponID ownerWeaponID
            {
                get;
                private set;
            }

            /// <summary>
            /// 当たり判定コントローラ
            /// </summary>
            public HitController hitController
            {
                // Null while the slot is free. The wall getters read it without a check, so they
                // are only reached after isValid has passed in update.
                get;
                private set;
            }

            /// <summary>
            /// 攻撃側のGameObject
            /// </summary>
            public GameObject attackGameObject
            {
                get
                {
                    return AttackGameObject;
                }
            }

            /// <summary>
            /// 攻撃側のGameObject
            /// </summary>
            private GameObject AttackGameObject;

            /// <summary>
            /// 攻撃側
            /// </summary>
            private GameObject Attacker;

            /// <summary>
            /// 攻撃側
            /// </summary>
            private Weapon AttackerWeapon;

            /// <summary>
            /// オーナー
            /// </summary>
            private GameObject Owner;

            /// <summary>
            /// オーナー
            /// </summary>
            private EPVExpertObjectLanding OwnerExpert;

            /// <summary>
            /// 再生トラック
            /// </summary>
            private PlayTrack[] Tracks = new PlayTrack[4];

            /// <summary>
            /// Wwise
            /// </summary>
            private WwiseContainerApp WwiseContainer;

            /// <summary>
            /// 弾かどうか
            /// </summary>
            private bool IsBullet;

            /// <summary>
            /// 地面衝突チェックを行うか
            /// </summary>
            private bool IsCheckGroundHit;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public Player(GameObject owner, EPVExpertObjectLanding ownerExpert)
            {
                Owner = owner;
                OwnerExpert = ownerExpert;

                // The four PlayTrack objects are created once per slot and reused. clearTrack only
                // nulls their PlayData, so the objects live as long as the Player.
                for (int i = 0; i < Tracks.Length; i++)
                {
                    Tracks[i] = new PlayTrack();
                }
            }

            /// <summary>
            /// パラメータを設定する
            /// <param name="go">ヒットを判別する攻撃対象</param>
            /// <param name="weapon">武器</param>
            /// </summary>
            public bool trySet(GameObject go, Weapon weapon)
            {
                // A busy slot refuses, so the caller moves on to the next one. clear runs first so
                // that Attacker and AttackerWeapon from an earlier target do not survive when the
                // new weapon has no equipOwner.
                if (isUsed)
                {
                    return false;
                }

                // クリアしておく
                clear();

                isUsed = true;
                AttackGameObject = go;
                ownerWeaponID = weapon != null ? weapon.weaponID : default(WeaponID);
                hitController = go.getComponent<HitController>();

                if (weapon != null && weapon.equipOwner != null)
                {
                    Attacker = weapon.equipOwner;
                    AttackerWeapon = weapon;
                }

                // For a projectile, sounds come from its weapon's WwiseContainerApp, or from none
                // when weapon is null. For anything else, they come from the watched object. A
                // null container later makes callSE do nothing.
                if (go.getComponent<BulletBase>() != null)
                {
                    IsBullet = true;
                    if (weapon != null)
                    {
                        WwiseContainer = weapon.GameObject.getComponent<WwiseContainerApp>();
                    }
                }
                else
                {
                    IsBullet = false;
                    WwiseContainer = go.getComponent<WwiseContainerApp>();
                }
                return true;
            }

            /// <summary>
            /// 再生を開始する
            /// </summary>
            private void start(IEnumerable<EPVExpertObjectLandingData.ObjectLandingElement> elements)
            {
                // Runs on the first frame of a wall hit, with the elements from
                // GatherPlayDataHandler. IsConvertSlashToStab is decided once here and kept until
                // the next start. It is true only when the hit's AttackUserData has FxSlash and
                // the query wall is active.
                clearTrack();

                AttackUserData attackUserData = getWallAttackUserData();

                IsConvertSlashToStab = false;
                var queryData = hitController.getQueryData();
                bool isHitWallForQuery = false;
                if (queryData != null)
                {
                    isHitWallForQuery = queryData.QueryWall.IsActive;
                }
                if (attackUserData != null && attackUserData.isAttribute(AttackUserData.Attribute.FxSlash))
                {
                    if (isHitWallForQuery)
                    {
                        IsConvertSlashToStab = true;
                    }
                }

                int counter = 0;
                bool isRepeat = false;
                // Elements fill tracks in enumeration order, and only the first Tracks.Length
                // (four) are played and decaled. Each further element logs an error with its
                // 1-based position; for example, a sixth element logs 6. counter keeps counting
                // past four, so afterwards it equals the total number of elements.
                foreach (var element in elements)
                {
                    if (Tracks.Length <= counter)
                    {
                        debug.errorLine("同一武器・攻撃方法での同時エフェクト発生制限数をオーバーしました : " + (counter + 1));
                    }
                    else
                    {
                        var track = Tracks[counter];
                        track.PlayData = element;
                        // playEffect must run before emitVolumeDecal, because the decal reads the
                        // emit position, axes and decal direction that playEffect writes into the
                        // track.
                        playEffect(track);
                        emitVolumeDecal(track);
                        isRepeat = isRepeat || track.PlayData.isRepeat;
                    }
                    counter++;
                }

                // エフェクトが何もない場合
                if (counter == 0 && attackUserData != null)
                {
                    // With no matching element and known attack data, the log names the missing
                    // combination. FxSpecialAttack is reported as the Special type with User3.
                    // Otherwise one line is logged for each attack type whose flag, by the same
                    // numeric cast, is set. Without attack data nothing is logged.
                    if (attackUserData.isAttribute(AttackUserData.Attribute.FxSpecialAttack))
                    {
                        debug.errorLine("次の攻撃に対するObjectLandingの設定がありません: " + EffectHelper.targetID.getTargetIDStringForDebug(AttackGameObject, typeof(EPVExpertObjectLandingData)) + " + " + EPVDefine.AttackTypeEnum.Special + "(ID: " + attackUserData.User3 + " )");
                    }
                    else
                    {
                        foreach (EPVDefine.AttackTypeEnum type in System.Enum.GetValues(typeof(EPVDefine.AttackTypeEnum)))
                        {
                            if (attackUserData.isAttribute((AttackUserData.Attribute)type))
                            {
                                debug.errorLine("次の攻撃に対するObjectLandingの設定がありません: " + EffectHelper.targetID.getTargetIDStringForDebug(AttackGameObject, typeof(EPVExpertObjectLandingData)) + " + " + type);
                            }
                        }
                    }
                }

                // The hit sound is triggered even when no element matched, as long as the slot has
                // a WwiseContainer.
                callSE(true);
            }

            /// <summary>
            /// 再生する
            /// </summary>
            public void update(bool isCheckGroundHit)
            {
                // An invalid slot is cleared here, which is the only path by which a watched slot
                // returns to the pool. The hit state is compared with IsOldHitWall. On a rising
                // edge start runs; while the hit is held the repeat timers run; on a falling edge
                // the exit sound plays. Tracks are cleared on every frame without a hit, so a
                // later hit starts from scratch.
                if (!isUsed)
                {
                    return;
                }

                if (!isValid())
                {
                    clear();
                    return;
                }

                IsCheckGroundHit = isCheckGroundHit;

                // 当たりが有効でない場合、撃った直後などはエフェクトを再生しない
                bool isHitWallNow = hitController.GameObject.Update && (isHitWall() || isExtHitWall());
                // A hit counts only while the HitController's GameObject is updating and its wall
                // or extra wall is active on a surface that allows attached effects.
                if (isHitWallNow)
                {
                    // 着弾が始まった
                    if (!IsOldHitWall)
                    {
                        // GatherPlayDataHandler is invoked directly, so it needs a subscriber;
                        // doStart attaches getTargetElements to every Player.
                        start(GatherPlayDataHandler(this));
                    }
                    else
                    {
                        updatePlayElements();
                    }
                }
                else
                {
                    // 着弾終了
                    if (IsOldHitWall)
                    {
                        callSE(false);
                    }
                    clearTrack();
                }
                IsOldHitWall = isHitWallNow;
            }

            /// <summary>
            /// 有効か
            /// </summary>
            private bool isValid()
            {
                // A projectile slot also becomes invalid once the projectile's UpdateSelf is
                // false. Other targets stay valid as long as the object and controller references
                // are set.
                if (hitController == null)
                {
                    return false;
                }

                if (AttackGameObject == null)
                {
                    return false;
                }

                return !IsBullet || AttackGameObject.UpdateSelf;
            }

            /// <summary>
            /// パラメータを破棄する
            /// </summary>
            public void clear()
            {
                // Resets the slot to free. ownerWeaponID, IsBullet, IsCheckGroundHit,
                // IsConvertSlashToStab and OldDirection are left as they are. trySet, update and
                // start overwrite all but OldDirection before they are read again.
                isUsed = false;
                AttackGameObject = null;
                Attacker = null;
                AttackerWeapon = null;
                hitController = null;
                IsOldHitWall = false;
                WwiseContainer = null;

                clearTrack();
            }

            /// <summary>
            /// トラックを破棄する
            /// </summary>
            private void clearTrack()
            {
                // Nulling PlayData stops updatePlayElements from repeating a track and makes
                // emitVolumeDecal skip it. Effects that were already created are not touched here.
                foreach (PlayTrack track in Tracks)
                {
                    track.PlayData = null;
                }
            }

            /// <summary>
            /// 次回再生する効果の情報を更新する
            /// このクラスのエフェクト再生の起点
            /// </summary>
            private void updatePlayElements()
            {
                // Only repeating tracks re-emit, each when its RepeatTimer reports an update.
                // playEffect then recomputes the pose from the current wall data and arms a new
                // random interval. Decals are emitted only at start, not on repeats.
                foreach (PlayTrack track in Tracks)
                {
                    if (track.PlayData != null && track.PlayData.isRepeat)
                    {
                        if (track.RepeatTimer.checkUpdate())
                        {
                            playEffect(track);
                        }
                    }
                }
            }

            /// <summary>
            /// エフェクトを再生する
            /// </summary>
            private void playEffect(PlayTrack track)
            {
                // Builds the effect orientation with the wall normal as the Y input and an attack
                // direction as the Z input. Shoot picks a random direction. Other types use the
                // hit direction, then the last remembered one, then world up. On extra-wall hits
                // the direction is re-projected onto the wall plane. adjustDir may also be derived
                // from the attacker, but it only affects the decal direction.
                vec3 dir = getHitWallAttackDirection();
                vec3 normal = getWallNormal();
                vec3 pos = getWallPos();

                vec3? adjustDir = null;
                vec3 currentNormal = MathEx.normalize(normal);
                vec3 currentDir = vec3.Zero;
                if (track.PlayData.attackType == EPVDefine.AttackTypeEnum.Shoot)
                {
                    // 放射は武器の向きではなく、法線方向から動的にランダムが発生する、最後にその時のランダム取ってるので描画に反映されない
                    // でも反映したいのでセットしとく


                    vec3 dirX;
                    vec3 dirY;
                    MathEx.getDirectionXY(currentNormal, out dirX, out dirY);
                    // PI2 is 2π, so Shoot effects get a uniformly random roll about the wall
                    // normal each time they are emitted.
                    Quaternion qua = quaternion.makeRotationAxis(currentNormal, math.PI2 * random.genF32());

                    // The axis from getDirectionXY is rotated about the normal, so each Shoot
                    // emit, repeats included, gets a new in-plane direction that ignores the
                    // weapon.
                    currentDir = MathEx.multiplyNormal(qua, dirX);
                }
                else
                {
                    // A squared length within 0.0001 of zero counts as no direction. A usable one
                    // is normalized and remembered in OldDirection, so later emits whose hit data
                    // has no direction keep the last orientation.
                    if (!MathEx.approximate(MathEx.lengthSq(dir), 0.0f, 0.0001f))
                    {
                        currentDir = MathEx.normalize(dir);
                        OldDirection = currentDir;
                    }
                    else if (!MathEx.approximate(MathEx.lengthSq(OldDirection), 0.0f, 0.0001f))
                    {
                        // クラスターショットの突きなど、GetHitTimeタイミングではまだ攻撃判定射出直後の攻撃の向きがずていない対策
                        // レールガン等で本当の攻撃方向がISActiveはfalseになり方向がとれなく、かつオンラインで壁にハメるとAttackUserData情報をとれなくなるのでその対策
                        currentDir = OldDirection;
                    }
                    else
                    {
                        // attackUserDataが存在しない
                        // 残りカートリッジで弾を撃つと発生するなど
                        currentDir = vec3.AxisY;
                    }

                    if (isExtHitWall())
                    {
                        vec3 result = vec3.AxisY;
                        vec3 result2 = vec3.AxisY;

                        // Two lines parallel to the extra-wall direction are intersected with the
                        // wall plane: one through pos, and one through pos plus the hit direction.
                        // The difference of the two points is the hit direction projected onto the
                        // wall. Example: normal (0,1,0), extra-wall direction (0,-1,0), hit
                        // direction (1,-1,0), pos at the origin. This gives result (0,0,0) and
                        // result2 (1,0,0), so currentDir becomes (1,0,0). If either line is
                        // parallel to the wall, the previous direction is kept.
                        bool isCrossed = calcIntersect(pos - getExtWallAttackDirection(), getExtWallAttackDirection(), pos, currentNormal, ref result);
                        bool isCrossed2 = calcIntersect(pos + getHitWallAttackDirection() - getExtWallAttackDirection(), getExtWallAttackDirection(), pos, currentNormal, ref result2);
                        if (isCrossed && isCrossed2)
                        {
                            vec3 dir2 = result2 - result;
                            if (MathEx.lengthSq(dir2) > 0.0f)
                            {
                                currentDir = MathEx.normalize(dir2);
                            }
                        }

                        // Runs only when the extra-wall and hit directions differ by more than the
                        // 0.999 cosine threshold, about 2.6 degrees, and an attacker is known. A
                        // plane through pos is built from the Y axis of a matrix made from the hit
                        // and extra-wall directions. The attacker's Z axis is projected onto that
                        // plane along the attacker's Y axis to give adjustDir.
                        if (math.abs(vector.dot(getExtWallAttackDirection(), getHitWallAttackDirection())) <= 0.999f && Attacker != null)
                        {

                            vec3 result3 = vec3.AxisY;
                            vec3 result4 = vec3.AxisY;

                            mat4 mtxAtkNormalMatchedFace = MathEx.makeMatrixXZ(dir, getExtWallAttackDirection(), new vec3());

                            vec3 attackerPos = Attacker.Transform.AxisY;
                            vec3 attackerDir = Attacker.Transform.AxisZ;

                            bool isCrossed3 = calcIntersect(pos - attackerPos, attackerPos, pos, MathEx.getAxisY(mtxAtkNormalMatchedFace), ref result3);

                            bool isCrossed4 = calcIntersect(pos - attackerPos + attackerDir, attackerPos, pos, MathEx.getAxisY(mtxAtkNormalMatchedFace), ref result4);
                            if (isCrossed3 && isCrossed4)
                            {
                                adjustDir = result4 - result3;
                            }

                            // When even the substitute vector has zero length, adjustDir is
                            // dropped and the decal direction falls back to the emit axis below.
                            if (adjustDir.HasValue && MathEx.approximate(MathEx.lengthSq(adjustDir.Value), 0.0f, 0.0001f))
                            {
                                // 法線と攻撃の向きが垂直なら攻撃者から壁へのベクトルを代わりにする
                                adjustDir = pos - Attacker.Transform.Position;
                                if (MathEx.approximate(MathEx.lengthSq(adjustDir.Value), 0.0f, 0.0001f))
                                {
                                    adjustDir = null;
                                }
                            }

                            if (adjustDir.HasValue)
                            {
                                adjustDir = MathEx.normalize(adjustDir.Value);
                            }

                        }
                    }
                }

                Quaternion qu = Quaternion.Identity;
                float dot = vector.dot(currentDir, currentNormal);
                // When the direction is within 0.0001 of parallel or antiparallel to the normal,
                // it is swapped. The substitute is world up, or, when the direction already is
                // world up, the attack object's negative Z axis.
                if (MathEx.approximate(math.abs(dot), 1.0f, 0.0001f))
                {
                    if (currentDir != vec3.AxisY)
                    {
                        currentDir = vec3.AxisY;
                    }
                    else
                    {
                        currentDir = -AttackGameObject.Transform.AxisZ;
                    }
                }

                mat4 mtxAtkNormal = MathEx.makeMatrixYZ(currentNormal, currentDir, new vec3());
                qu = quaternion.makeRotationMatrix(mtxAtkNormal);

                track.EmitPos = pos;
                track.EmitAxisY = MathEx.getAxisY(mtxAtkNormal);
                track.EmitAxisZ = MathEx.getAxisZ(mtxAtkNormal);
                // The decal direction is chosen in order. Stab projects straight into the wall
                // (negative normal). Otherwise the attacker-based adjustDir is used when one was
                // computed. Otherwise the negative of the emit Y axis is used.
                if (track.PlayData.attackType == EPVDefine.AttackTypeEnum.Stab)
                {
                    track.DecalDirection = -currentNormal;
                }
                else if (adjustDir.HasValue)
                {
                    track.DecalDirection = adjustDir.Value;
                }
                else
                {
                    track.DecalDirection = -track.EmitAxisY;
                }

                // The effect is created on the owner and handed to the owner expert through
                // addCreatedEffectsForDestroy. The wall material is applied only when creation
                // succeeded.
                CreatedEffectContainer created = EffectManager.Instance.createEffectAutoDestroy(Owner, track.PlayData, pos, qu);
                if (created != null)
                {
                    created.setMaterialForEPV(getWallMaterialId());
                    OwnerExpert.addCreatedEffectsForDestroy(created);
                }

                // リピートの場合は撃壊待機
                if (track.PlayData.isRepeat)
                {
                    float frame;
                    // Each repeat waits a fresh random frame count between the element's minimum
                    // and maximum interval, counted down by RepeatTimer. For example, a range of
                    // 10 to 20 may yield 14.3 frames.
                    frame = Util.getRandF(track.PlayData.repeatIntervalFrame.getMin(), track.PlayData.repeatIntervalFrame.getMax());
                    track.RepeatTimer.setFromFrame(frame, false, TinyTimer.Mode.Down);
                }
            }

            /// <summary>
            /// 交点の計算
            /// </summary>
            /// <param name="linePoint">直線上の任意の場所</param>
            /// <param name="lineVec">直線の方向</param>
            /// <param name="planePoint">面上の任意の場所</param>
            /// <param name="planeNormal">面の法線</param>
            /// <param name="outVec">交点が交差している場合の交点</param>
            private bool calcIntersect(vec3 linePoint, vec3 lineVec, vec3 planePoint, vec3 planeNormal, ref vec3 outVec)
            {
                // Line–plane intersection with n as the plane normal. t = (n·planePoint −
                // n·linePoint) / (n·lineVec), and the result is linePoint + t·lineVec; lineVec
                // need not be unit length. When n·lineVec is within 0.0001 of zero, false is
                // returned and outVec is left untouched, which is why callers preset it. Example:
                // normal (0,1,0), plane point (0,2,0), and a line from the origin along (0,1,0)
                // give C1 = 2, C2 = 0, C3 = 1, so the result is (0,2,0).
                float C1, C2, C3, Ct;
                C1 = planeNormal.x * planePoint.x + planeNormal.y * planePoint.y + planeNormal.z * planePoint.z;
                C2 = planeNormal.x * linePoint.x + planeNormal.y * linePoint.y + planeNormal.z * linePoint.z;
                C3 = planeNormal.x * lineVec.x + planeNormal.y * lineVec.y + planeNormal.z * lineVec.z;
                Ct = C1 - C2;
                if (MathEx.approximate(C3, 0.0f, 0.0001f))
                {
                    return false;
                }

                outVec = new vec3((lineVec.x * Ct / C3) + linePoint.x, (lineVec.y * Ct / C3) + linePoint.y, (lineVec.z * Ct / C3) + linePoint.z);
                return true;
            }

            /// <summary>
            /// 痕デカールを発生させる
            /// </summary>
            private void emitVolumeDecal(PlayTrack track)
            {
                // Called once per track at start. It gives up in five cases. These are: no
                // element, recording disabled, a negative recordScarID, no Scar order for the ID,
                // or an order that does not use decals.
                if (track.PlayData == null)
                {
                    return;
                }

                if (EffectManager.Instance.isDisableRecord)
                {
                    return;
                }

                RecordSystem.RecordOrder order = null;
                if (track.PlayData.recordScarID >= 0)
                {
                    order = RecordOrderContainer.getOrder((uint)track.PlayData.recordScarID, RecordOrderContainer.Type.Scar);
                }

                if (order == null)
                {
                    return;
                }

                if (!order.isUseDecal)
                {
                    return;
                }

                DecalOrder decalOrder = order.Decal;


                vec3 pos = track.EmitPos;
                vec3 currentAxisZ = track.EmitAxisZ;
                float rotY = 0.0f;
                vec3 dir = track.DecalDirection;

                vec3? adjustDir = null;
                // rotY is the decal's roll about its projection direction. Slash aligns it with
                // the effect's Z axis, or with the attack object's Z axis when the effect Z is
                // within about 8 degrees of the decal direction. Stab uses the attack object's Z
                // axis after a Slash-to-Stab conversion and its Y axis otherwise, each only when
                // not nearly parallel. Shoot takes a random roll, and other types keep 0.
                switch (track.PlayData.attackType)
                {
                    case EPVDefine.AttackTypeEnum.Slash:
                        if (math.fabsf(vector.dot(currentAxisZ, dir)) < 0.99f)
                        {
                            adjustDir = currentAxisZ;
                        }
                        else
                        {
                            adjustDir = AttackGameObject.Transform.AxisZ;
                        }
                        break;
                    case EPVDefine.AttackTypeEnum.Stab:
                        if (IsConvertSlashToStab)
                        {
                            if (math.fabsf(vector.dot(AttackGameObject.Transform.AxisZ, dir)) < 0.99f)
                            {
                                adjustDir = AttackGameObject.Transform.AxisZ;
                            }
                        }
                        else
                        {
                            if (math.fabsf(vector.dot(AttackGameObject.Transform.AxisY, dir)) < 0.99f)
                            {
                                adjustDir = AttackGameObject.Transform.AxisY;
                            }
                        }
                        break;
                    case EPVDefine.AttackTypeEnum.Shoot:
                        rotY = math.PI2 * random.genF32();
                        break;
                }

                if (adjustDir.HasValue)
                {
                    // The roll is the angle of adjustDir in the basis that getDirectionXY builds
                    // around the decal direction, atan2(x·d, y·d). Up to ±15 degrees of random
                    // jitter is added, then the angle is normalized. Example: d equal to the y
                    // axis gives atan2(0,1) = 0; with genF32 = 0.75 the jitter is +7.5°, so rotY ≈
                    // 0.131 rad.
                    vec3 x;
                    vec3 y;
                    MathEx.getDirectionXY(dir, out x, out y);

                    vec3 normdir = MathEx.normalize(adjustDir.Value);

                    float dotX = vector.dot(x, normdir);
                    float dotY = vector.dot(y, normdir);

                    rotY = math.atan2(dotX, dotY);

                    // ランダムで±RangeOfRandomRollOfScarのブレ
                    float rateRandom = (random.genF32() * 2.0f - 1.0f) * RangeOfRandomRollOfScar;

                    rotY = MathEx.normalizeRad(rotY + math.deg2rad(rateRandom));
                }

                GameObject decalObj = null;

                // Only paintable walls get a decal. The lookup key is the order's uniqueId plus a
                // material-group offset. The offsets are: stone, brick and plaster +1; wood +2;
                // iron +3; glass +4; meat +5; plastic, vinyl, gum, cloth and paper +6; anything
                // else +0. For example, uniqueId 100 on EmWoodB gives 102. When no Scar entry
                // exists for the key, the overload without an index is used.
                if (VolumeDecalContainer.isDecalPaintable(getWallGameObject()))
                {
                    uint wallMaterialID = decalOrder.uniqueId;
                    uint materialID = getWallMaterialId();
                    if (materialID == CollisionSystem.Material.EmStoneA || materialID == CollisionSystem.Material.EmStoneB || materialID == CollisionSystem.Material.EmStoneC || materialID == CollisionSystem.Material.EmBrickA || materialID == CollisionSystem.Material.EmPlasterA)
                    {
                        wallMaterialID += 1;
                    }
                    else if (materialID == CollisionSystem.Material.EmWoodA || materialID == CollisionSystem.Material.EmWoodB || materialID == CollisionSystem.Material.EmWoodCreakC)
                    {
                        wallMaterialID += 2;
                    }
                    else if (materialID == CollisionSystem.Material.EmIronA || materialID == CollisionSystem.Material.EmIronB || materialID == CollisionSystem.Material.EmIronNetC)
                    {
                        wallMaterialID += 3;
                    }
                    else if (materialID == CollisionSystem.Material.EmGlassA || materialID == CollisionSystem.Material.EmGlassPieceB)
                    {
                        wallMaterialID += 4;
                    }
                    else if (materialID == CollisionSystem.Material.EmMeatA)
                    {
                        wallMaterialID += 5;
                    }
                    else if (materialID == CollisionSystem.Material.EmPlasticA || materialID == CollisionSystem.Material.EmPlasticWoodB || materialID == CollisionSystem.Material.EmPlasticConcreteC ||
                        materialID == CollisionSystem.Material.EmVinylA || materialID == CollisionSystem.Material.EmVinylWoodB || materialID == CollisionSystem.Material.EmVinylConcreteC ||
                        materialID == CollisionSystem.Material.EmGumA || materialID == CollisionSystem.Material.EmClothA || materialID == CollisionSystem.Material.EmClothWoodB || materialID == CollisionSystem.Material.EmClothConcreteC ||
                        materialID == CollisionSystem.Material.EmPaperA || materialID == CollisionSystem.Material.EmPaperWoodB || materialID == CollisionSystem.Material.EmPaperConcreteC
                        )
                    {
                        wallMaterialID += 6;
                    }

                    int? index = VolumeDecalContainer.getIndex(wallMaterialID, VolumeDecalContainer.Type.Scar);
                    if (index != null)
                    {
                        decalObj = VolumeDecalContainer.instantiate(VolumeDecalContainer.Type.Scar, index.Value, dir, pos, decalOrder, rotY);
                    }
                    else
                    {
                        decalObj = VolumeDecalContainer.instantiate(VolumeDecalContainer.Type.Scar, dir, pos, decalOrder, rotY);
                    }
                }

                if (decalObj != null)
                {

                    // Parenting the decal to the hit object's transform makes it move with that
                    // object. When no wall object is available, the decal stays unparented.
                    var wallObj = getWallGameObject();
                    if (wallObj != null)
                    {
                        decalObj.Transform.Parent = wallObj.Transform;
                    }
                }
            }

            /// <summary>
            /// SEを再生する
            /// </summary>
            private void callSE(bool isHit)
            {
                // The sound is chosen with later rules overriding earlier ones. The start is the
                // wall-hit sound. It becomes the ground sound when ground checks are on and the
                // normal faces up. It becomes the exit sound when the hit has ended, and otherwise
                // the ricochet sound for projectiles. So projectiles never play the ground sound
                // on hit, and they do get the exit sound.
                if (WwiseContainer == null)
                {
                    return;
                }

                uint seNameHash = HitSEHash;
                if (IsCheckGroundHit && isHitGround())
                {
                    seNameHash = HitGroundSEHash;
                }

                // 終了SE
                if (!isHit)
                {
                    seNameHash = ExitSEHash;
                }

                // 跳弾
                else if (IsBullet)
                {
                    seNameHash = RicochetSEHash;
                }

                // The weapon's HitMaterial is refreshed from the current wall material before
                // every trigger, including the exit sound.
                if (AttackerWeapon != null)
                {
                    AttackerWeapon.HitMaterial = getWallMaterialId();
                }

                vec3 hitPosition = getWallPos();
                WwiseContainer.trigger(seNameHash, hitPosition);

            }

            /// <summary>
            /// 壁にヒットしているか
            /// </summary>
            private bool isHitWall()
            {
                // Either the HitController's own wall or the query wall counts; when queryData is
                // null, only the own wall is checked.
                var queryData = hitController.getQueryData();
                return isHitWall(hitController.Wall) || (queryData != null && isHitWall(queryData.QueryWall));
            }

            /// <summary>
            /// 壁にめり込んでいてエクストラリペルしているかどうか
            /// </summary>
            private bool isExtHitWall()
            {
                var queryData = hitController.getQueryData();
                return isHitWall(hitController.ExtWall) || (queryData != null && isHitWall(queryData.QueryExtWall));
            }

            /// <summary>
            /// 壁にヒットしているか
            /// </summary>
            private bool isHitWall(WallInfo info)
            {
                // A wall counts only if it is active and its material lacks EaNotAttachFx. Such
                // surfaces neither start effects nor keep a hit going.
                return info.IsActive && ((info.MaterialAttribute & CollisionSystem.Attribute.EaNotAttachFx) == 0);
            }

            /// <summary>
            /// 壁の位置を取得する
            /// </summary>
            private vec3 getWallPos()
            {
                // Source priority, shared with the normal, material and wall-object getters: query
                // wall, query extra wall, own wall, then the own extra wall. The last one is
                // returned even when it is inactive. Only IsActive is tested here, not
                // EaNotAttachFx.
                var queryData = hitController.getQueryData();
                if (queryData != null)
                {
                    if (queryData.QueryWall.IsActive)
                    {
                        return queryData.QueryWall.Position;
                    }
                    else if (queryData.QueryExtWall.IsActive)
                    {
                        return queryData.QueryExtWall.Position;
                    }
                }

                if (hitController.Wall.IsActive)
                {
                    return hitController.Wall.Position;
                }
                return hitController.ExtWall.Position;
            }

            /// <summary>
            /// 壁の法線を取得する
            /// </summary>
            private vec3 getWallNormal()
            {
                // Uses the same priority as getWallPos, so the normal comes from the same contact
                // as the position.
                var queryData = hitController.getQueryData();
                if (queryData != null)
                {
                    if (queryData.QueryWall.IsActive)
                    {
                        return queryData.QueryWall.Normal;
                    }
                    else if (queryData.QueryExtWall.IsActive)
                    {
                        return queryData.QueryExtWall.Normal;
                    }
                }

                if (hitController.Wall.IsActive)
                {
                    return hitController.Wall.Normal;
                }
                return hitController.ExtWall.Normal;
            }

            /// <summary>
            /// 壁にあたった時の攻撃方向を取得する
            /// </summary>
            private vec3 getHitWallAttackDirection()
            {
                // Unlike the position getters, this has no extra-wall branch. The query wall wins;
                // otherwise the own Wall direction is returned even when that wall is inactive.
                var queryData = hitController.getQueryData();
                if (queryData != null && queryData.QueryWall.IsActive)
                {
                    return queryData.QueryWall.Direction;
                }
                return hitController.Wall.Direction;
            }

            /// <summary>
            /// 壁から削られている時の攻撃方向を取得する
            /// </summary>
            private vec3 getExtWallAttackDirection()
            {
                // Mirror of getHitWallAttackDirection for the extra walls. playEffect calls it
                // several times per emit, and each call re-reads the query data.
                var queryData = hitController.getQueryData();
                if (queryData != null && queryData.QueryExtWall.IsActive)
                {
                    return queryData.QueryExtWall.Direction;
                }
                return hitController.ExtWall.Direction;
            }

            /// <summary>
            /// 壁のマテリアルを取得する
            /// </summary>
            private uint getWallMaterialId()
            {
                var queryData = hitController.getQueryData();
                if (queryData != null)
                {
                    if (queryData.QueryWall.IsActive)
                    {
                        return queryData.QueryWall.MaterialId;
                    }
                    else if (queryData.QueryExtWall.IsActive)
                    {
                        return queryData.QueryExtWall.MaterialId;
                    }
                }

                if (hitController.Wall.IsActive)
                {
                    return hitController.Wall.MaterialId;
                }
                return hitController.ExtWall.MaterialId;
            }

            /// <summary>
            /// 地面にヒットしているか
            /// </summary>
            /// <returns>衝突しているか</returns>
            private bool isHitGround()
            {
                // A contact is ground when the normal's up component is at least 0.7, which for a
                // unit normal is within about 45.6 degrees of straight up. A floor (0,1,0) gives
                // 1.0, a 30-degree slope about 0.87, and a vertical wall (1,0,0) gives 0.
                vec3 normal = getWallNormal();
                float dot = vector.dot(vec3.AxisY, normal);
                return dot >= 0.7f;
            }

            /// <summary>
            /// 壁のゲームオブジェクトを取得する
            /// </summary>
            private GameObject getWallGameObject()
            {
                var queryData = hitController.getQueryData();
                if (queryData != null)
                {
                    if (queryData.QueryWall.IsActive)
                    {
                        return queryData.QueryWall.DamageGameObject;
                    }
                    else if (queryData.QueryExtWall.IsActive)
                    {
                        return queryData.QueryExtWall.DamageGameObject;
                    }
                }

                if (hitController.Wall.IsActive)
                {
                    return hitController.Wall.DamageGameObject;
                }

                return hitController.ExtWall.DamageGameObject;
            }

            /// <summary>
            /// 壁が特定ユーザーデータの判定に当たった時のユーザーデータを取得する
            /// </summary>
            public AttackUserData getWallAttackUserData()
            {
                // Public because getTargetElements reads it through the Player. It uses the same
                // priority, so the attack data matches the contact used for position and normal.
                var queryData = hitController.getQueryData();
                if (queryData != null)
                {
                    if (queryData.QueryWall.IsActive)
                    {
                        return queryData.QueryWall.AttackUserData;
                    }
                    else if (queryData.QueryExtWall.IsActive)
                    {
                        return queryData.QueryExtWall.AttackUserData;
                    }
                }

                if (hitController.Wall.IsActive)
                {
                    return hitController.Wall.AttackUserData;
                }

                return hitController.ExtWall.AttackUserData;
            }
        }

        /// <summary>
        /// マニュアルで任意のタイミングで任意のコライダからエフェクトを再生するプレイヤー
        /// </summary>
        private class ManualPlayer
        {
            /// <summary>
            /// オーナー
            /// </summary>
            private GameObject Owner;

            /// <summary>
            /// オーナー
            /// </summary>
            private EPVExpertObjectLanding OwnerExpert;

            /// <summary>
            /// 利用中か
            /// </summary>
            private bool IsUsed;

            /// <summary>
            /// リクエスト
            /// </summary>
            private GameObject RequestedAttackGameObj;

            /// <summary>
            /// リクエスト
            /// </summary>
            private GameObject RequestedDamageGameObj;

            /// <summary>
            /// リクエスト
            /// </summary>
            private vec3 RequestedPos = vec3.Zero;

            /// <summary>
            /// リクエスト
            /// </summary>
            private vec3 RequestedDir = vec3.Zero;

            /// <summary>
            /// リクエスト
            /// </summary>
            private vec3 RequestedNormal = vec3.Zero;

            /// <summary>
            /// リクエスト
            /// </summary>
            private uint RequestedMaterialID;

            /// <summary>
            /// 再生する効果のデータの取得
            /// </summary>
            private IEnumerable<EPVExpertObjectLandingData.ObjectLandingElement> TargetEnumerator;

            /// <summary>
            /// Wwise
            /// </summary>
            private WwiseContainerApp WwiseContainer;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public ManualPlayer(GameObject owner, EPVExpertObjectLanding ownerExpert)
            {
                Owner = owner;
                OwnerExpert = ownerExpert;
            }

            /// <summary>
            /// パラメータを設定する
            /// </summary>
            public bool trySet(GameObject attackGameObj, GameObject damageGameObj, vec3 pos, vec3 dir, vec3 normal, uint materialId, IEnumerable<EPVExpertObjectLandingData.ObjectLandingElement> targetEnumrator)
            {
                // A free slot stores the request as given, and nothing plays until the next
                // update. WwiseContainer is set later, in playManual.
                if (IsUsed)
                {
                    return false;
                }

                IsUsed = true;
                RequestedAttackGameObj = attackGameObj;
                RequestedDamageGameObj = damageGameObj;
                RequestedPos = pos;
                RequestedDir = dir;
                RequestedNormal = normal;
                RequestedMaterialID = materialId;
                TargetEnumerator = targetEnumrator;
                return true;
            }

            /// <summary>
            /// 更新
            /// </summary>
            public void update()
            {
                // The first update after trySet plays the request, and playManual clears the
                // attack reference. The next update finds it null and finishes, so each request
                // holds its slot for two updates. A request whose attack reference is already null
                // goes straight to finish.
                if (!IsUsed)
                {
                    return;
                }

                if (RequestedAttackGameObj != null)
                {
                    playManual();
                }
                else
                {
                    finish();
                }
            }

            /// <summary>
            /// クリアする
            /// </summary>
            public void clear()
            {
                IsUsed = false;
                RequestedAttackGameObj = null;
                RequestedDamageGameObj = null;
                TargetEnumerator = null;
                WwiseContainer = null;
            }

            /// <summary>
            /// Manualでリピートを行う
            /// </summary>
            private void playManual()
            {
                // Manualは任意のタイミングで1回のみしか再生しない
                // object_landingのisRepeatのトリガーで何フレーム毎に再生するかできるだけで、
                // 再生中に再度再生を命令された場合は古い方を壊して再生し直す

                // ローカルにして再生
                // 再生処理中に再生がリクエストされる可能性があり、そのタイミング次第ではエフェクトが壊れてしまう対策
                GameObject attack = RequestedAttackGameObj;
                // Clearing the request references is also what lets the next update take the
                // finish branch. With no weapon resolvable, the method returns early and the slot
                // still finishes on the next update.
                GameObject damage = RequestedDamageGameObj;
                RequestedAttackGameObj = null;
                RequestedDamageGameObj = null;

                bool isBullet = false;
                Weapon weapon = attack.getComponent<Weapon>();
                if (weapon == null)
                {
                    BulletBase bullet = attack.getComponent<BulletBase>();
                    if (bullet != null)
                    {
                        weapon = bullet.ownerWeapon;
                        isBullet = true;
                    }
                }

                if (weapon == null)
                {
                    return;
                }

                WwiseContainer = weapon.GameObject.getComponent<WwiseContainerApp>();
                if (WwiseContainer != null)
                {
                    // A projectile gets the ricochet sound, anything else the wall-hit sound. The
                    // sound plays at the requested position after the weapon's HitMaterial is set
                    // to the requested material.
                    uint se = HitSEHash;

                    // 跳弾
                    if (isBullet)
                    {
                        se = RicochetSEHash;
                    }

                    if (weapon != null)
                    {
                        weapon.HitMaterial = RequestedMaterialID;
                    }

                    WwiseContainer.trigger(se, RequestedPos);
                }

                // The enumerable from request is evaluated here, so target and attribute filtering
                // reflect the data at play time. This path has no track limit, repeat timer or
                // decal: every element is emitted once.
                foreach (EPVExpertObjectLandingData.ObjectLandingElement element in TargetEnumerator)
                {
                    vec3 dir = RequestedDir;
                    vec3 pos = RequestedPos;
                    vec3 normal = RequestedNormal;
                    // The damaged object's Z axis serves as the normal whenever the requested
                    // normal has zero length; a given normal is normalized.
                    vec3 currentNormal = damage.Transform.AxisZ;
                    if (!MathEx.approximate(MathEx.lengthSq(normal), 0.0f, 0.0001f))
                    {
                        currentNormal = MathEx.normalize(normal);
                    }
                    vec3 currentDir = vec3.Zero;
                    // Same direction rules as playEffect, but without OldDirection or extra-wall
                    // projection. Shoot gets a random roll; otherwise the requested direction is
                    // used, then world up.
                    if (element.attackType == EPVDefine.AttackTypeEnum.Shoot)
                    {
                        vec3 dirX;
                        vec3 dirY;
                        MathEx.getDirectionXY(currentNormal, out dirX, out dirY);
                        Quaternion qua = quaternion.makeRotationAxis(currentNormal, math.PI2 * random.genF32());

                        currentDir = MathEx.multiplyNormal(qua, dirX);
                    }
                    else if (!MathEx.approximate(MathEx.lengthSq(dir), 0.0f, 0.0001f))
                    {
                        currentDir = MathEx.normalize(dir);
                    }
                    else
                    {
                        // 攻撃の向きが取れない場合
                        currentDir = vec3.AxisY;
                    }

                    Quaternion qu = Quaternion.Identity;
                    float dot = vector.dot(currentDir, currentNormal);
                    // Same near-parallel swap as playEffect, with the attack object's negative Z
                    // axis as the last choice.
                    if (MathEx.approximate(math.abs(dot), 1.0f, 0.0001f))
                    {
                        if (currentDir != vec3.AxisY)
                        {
                            currentDir = vec3.AxisY;
                        }
                        else
                        {
                            currentDir = -attack.Transform.AxisZ;
                        }
                    }

                    mat4 mtxAtkNormal = MathEx.makeMatrixYZ(currentNormal, currentDir, new vec3());
                    qu = quaternion.makeRotationMatrix(mtxAtkNormal);

                    CreatedEffectContainer created = EffectManager.Instance.createEffectAutoDestroy(Owner, element, pos, qu);
                    if (created != null)
                    {
                        created.setMaterialForEPV(RequestedMaterialID);
                        OwnerExpert.addCreatedEffectsForDestroy(created);
                    }
                }
            }

            /// <summary>
            /// Manualで再生を終了する
            /// </summary>
            private void finish()
            {
                // 着弾終了
                if (WwiseContainer != null)
                {
                    // The exit sound plays only when playManual found a WwiseContainer, and at the
                    // same requested position.
                    WwiseContainer.trigger(ExitSEHash, RequestedPos);
                }

                // destroyAttachedEffectsWhenDestroyed()に任せているのでクリアのみ
                clear();
            }
        }

        /// <summary>
        /// 攻撃側のAttackUserDataのName
        /// </summary>
        private static readonly uint AttackNameHash = str.makeHash("AttackToWeapon");

        /// <summary>
        /// 攻撃側のDamageUserDataのName
        /// </summary>
        private static readonly uint DamageNameHash = str.makeHash("DamageFromWeapon");

        /// <summary>
        /// 着弾SE
        /// </summary>
        private static readonly uint HitSEHash = str.makeHash("SND_DF_WP_MTR_WALL_HIT");

        /// <summary>
        /// 引き戻しSE
        /// </summary>
        private static readonly uint PullSEHash = str.makeHash("SND_DF_WP_MTR_PULL");

        /// <summary>
        /// 跳弾SE
        /// </summary>
        private static readonly uint RicochetSEHash = str.makeHash("SND_DF_WP_MTR_RICOCHET");

        /// <summary>
        /// 着弾終了SE
        /// </summary>
        private static readonly uint ExitSEHash = str.makeHash("SND_DF_WP_MTR_WALL_HIT_END");

        /// <summary>
        /// 地面衝突SE
        /// </summary>
        private static readonly uint HitGroundSEHash = str.makeHash("SND_DF_WP_MTR_GROUND_HIT");

    }
}
