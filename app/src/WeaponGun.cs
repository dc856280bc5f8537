/*
 * Models a firearm: it keeps a round count for each ammunition kind in BulletInfoList, with
 * CurrentBulletInfo pointing at the active kind, and it fires, reloads and switches kinds against
 * an Inventory found on a parent object. Equipping asks the ShellManager singleton for projectile
 * objects and stores them in BulletBuf. Each shoot call uses up one round, activates those stored
 * projectiles along randomized directions, and then prepares a new set for the next shot. Sounds,
 * muzzle and smoke effects, and four events run around these steps, and motion IDs map to animator
 * state names that depend on the remaining rounds. A second behavior places a laser sight and a
 * light where the aim ray hits.
 */
namespace app {
    using System;
    using System.Collections.Generic;

    using app.Collision;

    using via;
    using via.attribute;
    using via.physics;

    /// <summary>
    /// 
    ///   銃火器の武器クラス
    /// 
    /// </summary>
    public class WeaponGun : Weapon {

        /// <summary>
        /// 銃弾種類の切り替えフラグ
        ///   CC毎に対象となる銃弾の種類が違うため使用
        ///   銃弾の種類がどちらかしか存在しない場合は 「Normal」のみ使用すれば良い
        /// </summary> 
        public enum BulletTypeSwitch {
            Normal,        //!< 通常弾
            Strong         //!< 貫通弾or強化弾
        }

        /// <summary>
        /// Animator state names that convertMotionIDtoStateName returns for the motion IDs this
        /// class handles itself.
        /// </summary>
        private static class StateName {
            public const string Idle = "Idle";
            public const string Shoot = "Shoot";
            public const string LastShoot = "LastShoot";
            public const string GetWeapon = "GetWeapon";
            public const string GetWeaponSp = "GetWeaponSp";
            public const string Reload = "Reload";
            public const string ReloadSp = "ReloadSp";
            public const string ReloadRepeatStart = "ReloadRepeatStart";
            public const string ReloadRepeat = "ReloadRepeat";
            public const string ReloadRepeatEnd = "ReloadRepeatEnd";
            public const string ReloadDBStart = "ReloadDBStart";
            public const string ReloadDBOver = "ReloadDBOver";
            public const string ReloadDBOverToUnder = "ReloadDBOverToUnder";
            public const string ReloadDBUnder = "ReloadDBUnder";
            public const string ReloadDBEnd = "ReloadDBEnd";
            public const string ChangeMode = "ChangeMode";
        }

        /// <summary>
        /// Capacity of BulletBuf. setupBullet and fireBullet clamp their write index to
        /// BulletBufMax - 1, so a large diffusionNum never writes past the end of the array.
        /// </summary>
        private const int BulletBufMax = 16;

        /// <summary>
        /// 銃弾の情報
        /// </summary>
        [DynamicDisplayName("bulletItemDataID")]
        public class BulletInfo : ICloneable {

            /// <summary>
            /// The ammunition kind this entry describes, and also the key used to match entries in
            /// findBulletInfo, changeMode and save restore. It defaults to HandgunBullet.
            /// </summary>
            [DataMember, DescriptionAttribute("銃弾のアイテムID")]            
            private ItemID BulletItemID = ItemID.HandgunBullet;

            /// <summary>
            /// Rounds currently loaded for this kind. Each kind keeps its own count, so switching
            /// kinds and back restores the earlier count.
            /// </summary>
            [DataMember, DescriptionAttribute("装弾数")]            
            private int LoadNum = 0;
            public ItemID bulletItemID { get { return this.BulletItemID; } }

            /// <summary>
            /// String form of the item ID. Inventory lookups (getTotalStackNum, reduceItem) take
            /// this string as their key.
            /// </summary>
            [IgnoreDataMember, Browsable(false)]
            public string bulletItemDataID { get { return this.BulletItemID.ToString(); } }

            /// <summary>
            /// This setter stores the value as given. Clamping to the magazine size happens only in
            /// WeaponGun.loadNum, so code that writes here directly, such as save restore, bypasses
            /// it.
            /// </summary>
            public int loadNum { get { return this.LoadNum; } set { this.LoadNum = value; } }

            /// <summary>
            /// A shallow copy is enough because both fields are plain values. Save data holds
            /// clones, so later firing doesn't change a taken snapshot.
            /// </summary>
            public BulletInfo Clone() {
                return (BulletInfo)MemberwiseClone();
            }

            object ICloneable.Clone() {
                return Clone();
            }
        }

        /// <summary>
        /// 銃弾の情報リスト
        /// </summary>
        [DataMember, DescriptionAttribute("銃弾の情報リスト")]
        private List<BulletInfo> BulletInfoList = new List<BulletInfo>();

        /// <summary>
        /// 装着している場所
        /// </summary>
        private Inventory Inventory;

        /// <summary>
        /// 銃弾のオブジェクトのバッファ
        /// </summary>
        private BulletBase[] BulletBuf = new BulletBase[16];

        /// <summary>
        /// (WWise)銃弾のタイプ
        /// </summary>
        [WwisePropertyAttribute, DataMember]
        public BulletTypeSwitch BulletTypeForSound;

        /// <summary>
        /// マズルフラッシュエフェクト
        /// </summary>
        private EPVExpertMuzzleFlush MuzzleFlush;

        /// <summary>
        /// 着弾エフェクト進行監視
        /// </summary>
        private EPVExpertObjectLanding ObjectLanding;

        /// <summary>
        /// 発砲煙エフェクト
        /// </summary>
        private EPVExpertGunSmoke GunSmoke;

        /// <summary>
        /// 銃火器パラメーター
        /// </summary>
        [DataMember, DescriptionAttribute("銃火器パラメーター")]
        private WeaponGunParameter WeaponGunParameter;

        /// <summary>
        /// 銃弾の情報
        /// </summary>
        private BulletInfo CurrentBulletInfo;

        #region 定数で初期化できるもの

        /// <summary>
        /// 弾倉内の総数を返す
        /// </summary>
        public int maxLoadNum { get { return (this.WeaponGunParameter != null) ? this.WeaponGunParameter.maxLoadNum : 0; } }

        /// <summary>
        /// 弾倉内の装弾数を返す
        /// </summary>
        public int loadNum {
            // Reads 0 when no ammunition kind is active, so isMagazineEmpty is true and shoot only
            // plays the empty sound.
            get { return (this.CurrentBulletInfo == null) ? 0 : this.CurrentBulletInfo.loadNum; }
            // Clamps into [0, maxLoadNum]. For example, with maxLoadNum 10 and loadNum 8, adding 5
            // gives min(13, 10) = 10, and subtracting from 0 stays at 0. Without a parameter
            // maxLoadNum is 0, so every write stores 0. With no active kind the write is dropped.
            private set { if (this.CurrentBulletInfo != null) this.CurrentBulletInfo.loadNum = via.math.max(via.math.min(value, this.maxLoadNum), 0); }
        }

        /// <summary>
        /// 弾速・弾の距離
        /// </summary>
        public float range { get { return (this.WeaponGunParameter != null) ? this.WeaponGunParameter.range : 0.0f; } }

        /// <summary>
        /// 装填可能な弾倉内の残弾数
        /// </summary>
        public bool isMagazineEmpty { get { return (this.loadNum <= 0); } }

        /// <summary>
        /// 装填可能な弾倉内の残弾数がラストワンかを返す
        /// </summary>
        public bool isMagazineLastOne { get { return (this.loadNum <= 1); } }

        /// <summary>
        /// 残弾数
        /// </summary>
        public bool isMagazineFull { get { return (this.maxLoadNum <= this.loadNum); } }

        /// <summary>
        /// 銃弾アイテムID
        /// </summary>
        public ItemID bulletItemID { get { return (this.CurrentBulletInfo == null) ? ItemID.NoName : this.CurrentBulletInfo.bulletItemID; } }

        /// <summary>
        /// 銃弾アイテムデータID
        /// </summary>
        public string bulletItemDataID { get { return (this.CurrentBulletInfo == null) ? String.Empty : this.CurrentBulletInfo.bulletItemDataID; } }

        /// <summary>
        /// 銃弾ID
        /// </summary>
        public BulletID bulletID {
            // Maps the active item to a bullet ID. The small and large variants of flame and acid
            // map to the same ID, and any unlisted item, including NoName when no kind is active,
            // gives None.
            get {
                switch (this.bulletItemID) {
                case ItemID.HandgunBullet:
                    return BulletID.Normal;
                case ItemID.HandgunBulletL:
                    return BulletID.Strong;
                case ItemID.FlameBulletS:
                case ItemID.FlameBulletL:
                    return BulletID.Fire;
                case ItemID.AcidBulletS:
                case ItemID.AcidBulletL:
                    return BulletID.Acid;
                default:
                    return BulletID.None;
                }
            }
        }

        /// <summary>
        /// バックアップ中の残弾数
        /// </summary>
        public int bulletStackNum { get { return (this.Inventory != null) ? this.Inventory.getTotalStackNum(this.bulletItemDataID, false) : 0; } }

        /// <summary>
        /// 銃弾の情報リスト
        /// </summary>
        public IEnumerable<BulletInfo> bulletInfoList { get { return this.BulletInfoList; } }

        /// <summary>
        /// リコイル時間
        /// </summary>
        public float recoilBurstInterval {
            // Like the other parameter-backed properties, this returns a zero value when no
            // WeaponGunParameter is assigned.
            get { return (this.WeaponGunParameter != null) ? this.WeaponGunParameter.recoilBurstInterval : 0.0f; }
        }

        /// <summary>
        /// リコイル回数
        /// </summary>
        public int recoilBurstCount {
            get { return (this.WeaponGunParameter != null) ? this.WeaponGunParameter.recoilBurstCount : 0; }
        }

        /// <summary>
        /// シェルを排出する際の初速の角度
        /// </summary>
        public float recoilAngle {
            get {
                return (this.WeaponGunParameter != null) ? this.WeaponGunParameter.recoilAngle : 0.0f;
            }
        }

        #endregion

        #region イベント

        /// <summary>
        /// Each event's backing field starts as an empty delegate, so raising it without
        /// subscribers is a plain call with no null check. Outside code can't remove that initial
        /// entry, so the field never becomes null.
        /// </summary>
        private Action ShootStartHandlerEntity = delegate () { };
        public event Action ShootStartHandler {
            add {
                Action tmp;
                // Lock-free subscribe. It combines the handler onto a snapshot and stores the
                // result only if the field still holds that snapshot. Otherwise CompareExchange
                // returns the newer value and the loop retries, so two concurrent subscriptions
                // can't overwrite each other.
                Action comparand = ShootStartHandlerEntity;
                do {
                    tmp = comparand;
                    Action newHandler = (Action)Delegate.Combine(tmp, value);
                    comparand = global::System.Threading.Interlocked.CompareExchange(ref ShootStartHandlerEntity, newHandler, tmp);
                } while (comparand != tmp);
            }
            remove {
                Action tmp;
                Action comparand = ShootStartHandlerEntity;
                do {
                    tmp = comparand;
                    // Delegate.Remove takes out the last matching occurrence. Removing a handler
                    // that was never added leaves the list as it was, and the same
                    // compare-exchange retry applies.
                    Action newHandler = (Action)Delegate.Remove(tmp, value);
                    comparand = global::System.Threading.Interlocked.CompareExchange(ref ShootStartHandlerEntity, newHandler, tmp);
                } while (comparand != tmp);
            }
        }

        /// <summary>
        /// Raised at the end of shoot, but only when a round was actually consumed.
        /// </summary>
        private Action ShootHandlerEntity = delegate () { };
        public event Action ShootHandler {
            add {
                Action tmp;
                Action comparand = ShootHandlerEntity;
                do {
                    tmp = comparand;
                    Action newHandler = (Action)Delegate.Combine(tmp, value);
                    comparand = global::System.Threading.Interlocked.CompareExchange(ref ShootHandlerEntity, newHandler, tmp);
                } while (comparand != tmp);
            }
            remove {
                Action tmp;
                Action comparand = ShootHandlerEntity;
                do {
                    tmp = comparand;
                    Action newHandler = (Action)Delegate.Remove(tmp, value);
                    comparand = global::System.Threading.Interlocked.CompareExchange(ref ShootHandlerEntity, newHandler, tmp);
                } while (comparand != tmp);
            }
        }

        /// <summary>
        /// Raised only by shootEnd. No other code here calls it.
        /// </summary>
        private Action ShootEndHandlerEntity = delegate () { };
        public event Action ShootEndHandler {
            add {
                Action tmp;
                Action comparand = ShootEndHandlerEntity;
                do {
                    tmp = comparand;
                    Action newHandler = (Action)Delegate.Combine(tmp, value);
                    comparand = global::System.Threading.Interlocked.CompareExchange(ref ShootEndHandlerEntity, newHandler, tmp);
                } while (comparand != tmp);
            }
            remove {
                Action tmp;
                Action comparand = ShootEndHandlerEntity;
                do {
                    tmp = comparand;
                    Action newHandler = (Action)Delegate.Remove(tmp, value);
                    comparand = global::System.Threading.Interlocked.CompareExchange(ref ShootEndHandlerEntity, newHandler, tmp);
                } while (comparand != tmp);
            }
        }

        /// <summary>
        /// Raised by every reload call, even when no rounds were added, for example with a null
        /// inventory or an empty stack.
        /// </summary>
        private Action ReloadHandlerEntity = delegate () { };
        public event Action ReloadHandler {
            add {
                Action tmp;
                Action comparand = ReloadHandlerEntity;
                do {
                    tmp = comparand;
                    Action newHandler = (Action)Delegate.Combine(tmp, value);
                    comparand = global::System.Threading.Interlocked.CompareExchange(ref ReloadHandlerEntity, newHandler, tmp);
                } while (comparand != tmp);
            }
            remove {
                Action tmp;
                Action comparand = ReloadHandlerEntity;
                do {
                    tmp = comparand;
                    Action newHandler = (Action)Delegate.Remove(tmp, value);
                    comparand = global::System.Threading.Interlocked.CompareExchange(ref ReloadHandlerEntity, newHandler, tmp);
                } while (comparand != tmp);
            }
        }
        #endregion

        #region 基本

        protected override void doAwake() {
            base.doAwake();

            gatherComponents();

            this.weaponCategory = WeaponCategory.Gun;
            // With an empty list, CurrentBulletInfo stays null. loadNum then reads 0 and
            // bulletItemID reads NoName until changeMode or save restore picks a kind.
            this.CurrentBulletInfo = (0 < this.BulletInfoList.Count) ? this.BulletInfoList[0] : null;
        }

        protected override void doStart() {
            base.doStart();

            // Inventory is resolved from parent objects at start, so bulletStackNum reads 0 and
            // inventory-less paths apply before then.
            gatherComponentsOnStart();

            // These effect components are optional. Every use of them checks for null first.
            this.MuzzleFlush = this.GameObject.getComponent<EPVExpertMuzzleFlush>();
            this.ObjectLanding = this.GameObject.getComponent<EPVExpertObjectLanding>();

            this.GunSmoke = this.GameObject.getComponent<EPVExpertGunSmoke>();
        }

        protected override void doOnDestroy() {
            base.doOnDestroy();
            // Drops the Inventory reference so that bulletStackNum reads 0 after destruction.
            releaseComponents();
        }

        public override void onEquip(GameObject owner, CharacterDefine.Hand hand) {
            base.onEquip(owner, hand);
            // Prepares the projectile objects for the first shot. fireBullet reads BulletBuf[0]
            // and expects this to have filled it.
            setupBullet();
        }

        protected override void offEquip() {
            base.offEquip();
            // Deactivates and clears any prepared projectiles that were never fired.
            releaseBullet();
        }

        public override void onPickUp() {
            base.onPickUp();
        }

        public override void drop() {
            base.drop();
        }
        #endregion

        /// <summary>
        /// 射撃無しで射撃を開始する
        /// </summary>
        public void shootNoneBullet() {
            // Uses up a round and plays the sound, effects and ShootHandler, but noBullet skips
            // fireBullet, so the default Ray is never read.
            this.shoot(new Ray(), false, true);
        }
        /// <summary>
        /// 射撃開始
        /// CC初期化
        /// </summary>
        public void shootStart() {
            // Only raises ShootStartHandler. It doesn't touch rounds or projectiles.
            this.ShootStartHandlerEntity();
        }

        /// <summary>
        /// (照準位置)に射撃する
        /// </summary>
        /// <param name="ray">発射位置・方向</param>
        /// <param name="isAim">照準状態で撃つか</param>
        /// <param name="noBullet">弾丸を生成するか</param>
        public void shoot(Ray ray, bool isAim = false, bool noBullet = false) {

            //マガジン内の弾数を消費.
            if (!this.expendBullet()) {                                                     // 弾切れ.
                // Out of rounds: plays this weapon sound and returns before effects and
                // ShootHandler, so subscribers see only shots that consumed a round.
                callWeaponSE(187720283u);                                                   // 音を鳴らす.
                return;
            }

            // Even when noBullet is set, the round above has already been consumed.
            if (!noBullet) {
                //弾.
                this.fireBullet(ray, isAim);
            }

            //射撃時の効果音.
            if (this.weaponID != WeaponID.Burner) {
                // BulletTypeForSound is a Wwise property set just before the shot sound, so
                // HandgunBulletL plays the Strong variant and everything else plays Normal. Burner
                // skips both the switch and the sound.
                if (this.CurrentBulletInfo != null && this.CurrentBulletInfo.bulletItemID == ItemID.HandgunBulletL) {
                    this.BulletTypeForSound = BulletTypeSwitch.Strong;
                }
                else {
                    this.BulletTypeForSound = BulletTypeSwitch.Normal;
                }
                //射撃
                callWeaponSE(3908091806u);
            }

            // The muzzle and smoke effects play for every consumed round, including Burner and
            // noBullet shots.
            callWeaponEffect();

            ShootHandlerEntity();
        }

        /// <summary>
        /// 射撃停止
        /// 連射終了
        /// </summary>
        public void shootEnd() {
            ShootEndHandlerEntity();
        }

        /// <summary>
        /// リロード可能な状態か
        /// </summary>
        public bool isReloadable(Inventory inventory, bool isBulletStackNumInfinity) {
            // Returns true only if the magazine isn't full and either ammunition is infinite or
            // the inventory holds at least one matching item. With a null inventory and finite
            // ammunition the answer is false.
            if (!this.isMagazineFull) {
                if (isBulletStackNumInfinity) { return true; }
                if (inventory != null) {
                    int stackNum = inventory.getTotalStackNum(this.bulletItemDataID, false);
                    return (0 < stackNum);
                }
            }
            return false;
        }

        /// <summary>
        /// 装着している銃弾情報が何であれ装着中のマガジンに弾を補充する
        /// </summary>
        public void reload(Inventory inventory, bool isBulletStackNumInfinity) {
            // Asks for a full magazine. The clamps in the other overload and in the loadNum setter
            // limit this to the free space.
            this.reload(inventory, this.maxLoadNum, isBulletStackNumInfinity);
        }

        /// <summary>
        /// 装着している銃弾情報の弾数分を引数分リロードさせる
        /// </summary>
        public void reload(Inventory inventory, int reloadNum, bool isBulletStackNumInfinity) {
            // With infinite ammunition the inventory isn't touched, and the loadNum setter caps
            // the result at maxLoadNum.
            if (isBulletStackNumInfinity) {
                this.loadNum += reloadNum;
            } else if (inventory != null) {
                int stackNum = inventory.getTotalStackNum(this.bulletItemDataID, false);
                // Loads min(stock, reloadNum, free space), floored at 0. Example: maxLoadNum 10,
                // loadNum 3 and reloadNum 10 give free space 7. With 5 items in stock, 5 are
                // loaded (total 8). With 20 in stock, 7 are loaded (total 10).
                stackNum = math.max(math.min(stackNum, math.min(reloadNum, (this.maxLoadNum - this.loadNum))), 0);
                this.loadNum += stackNum;
                // Removes exactly the number of rounds loaded, so the inventory and the magazine
                // stay balanced.
                inventory.reduceItem(this.bulletItemDataID, stackNum,true);
            }

            // The reload sound and ReloadHandler fire whether or not any rounds were added.
            callWeaponSE(3551833905u);        // 音を鳴らす.
            this.ReloadHandlerEntity();
        }

        /// <summary>
        /// 銃弾モードを変更可能な状態か
        /// </summary>
        public bool isModeChangeable(Inventory inventory, bool isBulletStackNumInfinity) {
            // Needs at least two kinds. It finds the current kind's index by item ID. If none
            // matches, for example when no kind is active, the index ends at Count. With Count 2
            // that gives (2 + 1) % 2 = 1, so the second entry is checked.
            if ( 2 <= this.BulletInfoList.Count ) {
                if (isBulletStackNumInfinity) { return true; }
                if (inventory != null) {
                    int index = 0;
                    foreach (var item in this.BulletInfoList) {
                        if (item.bulletItemID == this.bulletItemID) {
                            break;
                        }
                        ++index;
                    }
                    // Cycles through the kinds in list order. With two entries, 0 becomes 1 and 1
                    // becomes 0.
                    index = (index + 1) % this.BulletInfoList.Count;
                    var nextBulletInfo = this.BulletInfoList[index];
                    if (nextBulletInfo != null) {
                        // The next kind counts as usable if it already holds loaded rounds or the
                        // inventory has stock for it.
                        return ((0 < nextBulletInfo.loadNum) || (0 < inventory.getTotalStackNum(nextBulletInfo.bulletItemDataID, false)));
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 銃弾モードを変更
        /// </summary>
        public void changeMode(Inventory inventory, bool isBulletStackNumInfinity) {
            // Unlike isModeChangeable, this does nothing when inventory is null, even with
            // infinite ammunition.
            if ( 2 <= this.BulletInfoList.Count ) {
                if (inventory != null) {
                    int index = 0;
                    foreach (var item in this.BulletInfoList) {
                        if (item.bulletItemID == this.bulletItemID) {
                            break;
                        }
                        ++index;
                    }
                    index = (index + 1) % this.BulletInfoList.Count;
                    // The order matters. getBulletType reads CurrentBulletInfo, so the kind must
                    // switch before the old projectiles are released and new ones are prepared.
                    // The reload then tops up the new kind, which keeps its own loadNum.
                    this.CurrentBulletInfo = this.BulletInfoList[index];
                    this.releaseBullet();
                    this.setupBullet();

                    this.reload(inventory, isBulletStackNumInfinity);
                }
            }
        }

        /// <summary>
        ///   距離による減衰率を取得する
        /// </summary>
        /// <param name="distance">ダメージを与える対象との距離</param>
        /// <returns>減衰率</returns>
        public float getAttenuationDamageRate(float distance) {
            // Returns 1.0, meaning no attenuation, when no parameter is assigned. Otherwise the
            // parameter computes the rate from distance.
            return (this.WeaponGunParameter != null) ? this.WeaponGunParameter.getAttenuationDamageRate(distance) : 1.0f;
        }

        /// <summary>
        /// 弾痕を作るターゲットを追加する
        /// </summary>
        public void addLandingWatchTarget(GameObject gameObject) {
            // Registers an object with the landing watcher. fireBullet calls this for each
            // projectile it activates, and it is skipped when that component is missing.
            if (this.ObjectLanding != null) {
                this.ObjectLanding.addWatchTarget(gameObject, this);
            }
        }

        /// <summary>
        /// 銃弾の種類を取得する
        /// </summary>
        public ShellManager.BulletType getBulletType() {
            //銃弾の種類が二種類あるため、装着してる銃弾情報で判定.
            switch (this.weaponID) {
            // Handgun variants pick the _L shell type for HandgunBulletL and the base type for
            // HandgunBullet, for any other item, or when no kind is active.
            case WeaponID.Handgun:
            case WeaponID.Handgun_M19:
                if (this.CurrentBulletInfo != null) {
                    switch (this.CurrentBulletInfo.bulletItemID) {
                    case ItemID.HandgunBullet:
                        return ShellManager.BulletType.Handgun_M19;
                    case ItemID.HandgunBulletL:
                        return ShellManager.BulletType.Handgun_M19_L;
                    }
                }
                return ShellManager.BulletType.Handgun_M19;
            case WeaponID.Handgun_G17:
                if (this.CurrentBulletInfo != null) {
                    switch (this.CurrentBulletInfo.bulletItemID) {
                    case ItemID.HandgunBullet:
                        return ShellManager.BulletType.Handgun_G17;
                    case ItemID.HandgunBulletL:
                        return ShellManager.BulletType.Handgun_G17_L;
                    }
                }
                return ShellManager.BulletType.Handgun_G17;
            case WeaponID.Handgun_MPM:
                if (this.CurrentBulletInfo != null) {
                    switch (this.CurrentBulletInfo.bulletItemID) {
                    case ItemID.HandgunBullet:
                        return ShellManager.BulletType.Handgun_MPM;
                    case ItemID.HandgunBulletL:
                        return ShellManager.BulletType.Handgun_MPM_L;
                    }
                }
                return ShellManager.BulletType.Handgun_MPM;
            case WeaponID.Handgun_Albert:
                if (this.CurrentBulletInfo != null) {
                    switch (this.CurrentBulletInfo.bulletItemID) {
                    case ItemID.HandgunBullet:
                        return ShellManager.BulletType.Handgun_Albert;
                    case ItemID.HandgunBulletL:
                        return ShellManager.BulletType.Handgun_Albert_L;
                    }
                }
                return ShellManager.BulletType.Handgun_Albert;
            case WeaponID.Handgun_Albert_Reward:
                if (this.CurrentBulletInfo != null) {
                    switch (this.CurrentBulletInfo.bulletItemID) {
                    case ItemID.HandgunBullet:
                        return ShellManager.BulletType.Handgun_Albert_Reward;
                    case ItemID.HandgunBulletL:
                        return ShellManager.BulletType.Handgun_Albert_Reward_L;
                    }
                }
                return ShellManager.BulletType.Handgun_Albert_Reward;
            // These weapons have a single shell type whatever ammunition kind is active.
            case WeaponID.ShotGun:
            case WeaponID.Shotgun_M37:
                return ShellManager.BulletType.Shotgun_M37;
            case WeaponID.Shotgun_M37S:
                return ShellManager.BulletType.Shotgun_M37S;
            case WeaponID.Shotgun_DB:
                return ShellManager.BulletType.Shotgun_DB;
            case WeaponID.MachineGun:
                return ShellManager.BulletType.MachineGun;
            case WeaponID.Magnum:
                return ShellManager.BulletType.Magnum;
            // The grenade launcher uses FlameBulletS or AcidBulletS. Any other item, including the
            // L variants, falls back to FlameBulletS.
            case WeaponID.GrenadeLauncher:
                if (this.CurrentBulletInfo != null) {
                    switch (this.CurrentBulletInfo.bulletItemID) {
                    case ItemID.FlameBulletS:
                        return ShellManager.BulletType.FlameBulletS;
                    case ItemID.AcidBulletS:
                        return ShellManager.BulletType.AcidBulletS;
                    }
                }
                return ShellManager.BulletType.FlameBulletS;
            case WeaponID.Burner:
                return ShellManager.BulletType.Burner;
            // Weapons not listed here get Unknown, and that type is still passed to
            // ShellManager.setupBullet.
            default: return ShellManager.BulletType.Unknown;
            }
        }

        /// <summary>
        /// 発砲煙エフェクトの制御を終了する。
        /// </summary>
        public void finishGunSmoke() {
            // Ends the smoke effect if the component exists. Its playback starts in
            // callWeaponEffect.
            if (this.GunSmoke != null) {
                this.GunSmoke.finish();
            }
        }

        /// <summary>
        /// 必要なコンポーネントを集める。
        /// </summary>
        private void gatherComponents() {
        }

        /// <summary>
        /// 必要なコンポーネントを（スタート時に）集める。
        /// </summary>
        private void gatherComponentsOnStart() {
            // Searches upward from this object's parents, so the gun uses whichever Inventory
            // holds it.
            this.Inventory = Util.getComponentInParent<Inventory>(this.GameObject);
        }

        /// <summary>
        /// コンポーネントの割り当てを解除する。
        /// </summary>
        private void releaseComponents() {
            this.Inventory = null;
        }
        #region モーション関連

        protected override string convertMotionIDtoStateName(MotionID motionID) {
            // Refreshed on every conversion, before the switch, so the animator sees the current
            // empty state even for motions the base class maps.
            this.setMotionVariable(MotionVariable.bMagazineEmpty, this.isMagazineEmpty);
            
            switch (motionID) {
            case MotionID.Idle:
                return StateName.Idle;
            case MotionID.Attack:
                // Chooses LastShoot when loadNum is 1 or less, which includes an already empty
                // magazine.
                if (this.isMagazineLastOne) {
                    return StateName.LastShoot;
                }
                return StateName.Shoot;
            case MotionID.GetWeapon:
                return StateName.GetWeapon;
            case MotionID.GetWeaponSp:
                return StateName.GetWeaponSp;
            /* 装填.
             */
            case MotionID.Reload:
                return StateName.Reload;
            case MotionID.ReloadSp:
                return StateName.ReloadSp;
            case MotionID.ReloadRepeatStart:
                return StateName.ReloadRepeatStart;
            case MotionID.ReloadRepeat:
                return StateName.ReloadRepeat;
            case MotionID.ReloadRepeatEnd:
                return StateName.ReloadRepeatEnd;
            /* 散弾リロード専用
             */
            case MotionID.ReloadDBStart:
                return StateName.ReloadDBStart;
            case MotionID.ReloadDBOver:
                return StateName.ReloadDBOver;
            case MotionID.ReloadDBOverToUnder:
                return StateName.ReloadDBOverToUnder;
            case MotionID.ReloadDBUnder:
                return StateName.ReloadDBUnder;
            case MotionID.ReloadDBEnd:
                return StateName.ReloadDBEnd;
            /* 弾種変更.
             */
            case MotionID.ChangeMode:
                return StateName.ChangeMode;
            }

            // Motion IDs not handled above are mapped by Weapon.
            return base.convertMotionIDtoStateName(motionID);
        }

        #endregion

        #region 射撃

        /// <summary>
        ///   銃弾を消費する
        /// </summary>
        /// <returns>true:装填中の銃弾を生成可能</returns>
        private bool expendBullet() {
            // Decrements through the clamped loadNum setter. It returns false without changing
            // anything when the magazine is already empty.
            if (this.isMagazineEmpty == false) {
                --this.loadNum;
                return true;
            }
            return false;
        }

        /// <summary>
        ///   銃弾をセットアップする
        /// </summary>
        private void setupBullet() {
            // Without a ShellManager or a parameter the buffer stays unfilled, and the next
            // fireBullet returns at its own matching guards.
            if (SingletonBehavior<ShellManager>.Instance == null) {
                return;
            }

            if (this.WeaponGunParameter == null) {
                return;
            }

            int bulletIndex = 0;

            // One shell ID is shared by the main projectile and all its pellets.
            var type = getBulletType();
            var shellID = SingletonBehavior<ShellManager>.Instance.makeShellID();
            this.BulletBuf[bulletIndex++] = SingletonBehavior<ShellManager>.Instance.setupBullet(this, type, shellID);
            // diffusionNum adds pellets after the main projectile. For example, diffusionNum 5
            // fills slots 0 to 5. Any value past 15 keeps writing into slot 15.
            int diffusionNum = this.WeaponGunParameter.diffusionNum;
            // 拡散弾.
            if (0 < diffusionNum) {
                for (int i = 0; i < diffusionNum; ++i) {
                    this.BulletBuf[bulletIndex++] = SingletonBehavior<ShellManager>.Instance.setupBullet(this, type, shellID);
                    if (bulletIndex >= WeaponGun.BulletBufMax) {
                        bulletIndex = WeaponGun.BulletBufMax - 1;
                    }
                }
            }
        }

        /// <summary>
        /// 弾発射
        /// </summary>
        /// <param name="ray">射出方向</param>
        /// <param name="isAim">照準状態で撃つか</param>
        private void fireBullet(Ray ray, bool isAim) {
            // These guards match setupBullet's, so BulletBuf[0] is read only when setupBullet
            // could have filled it.
            if (SingletonBehavior<ShellManager>.Instance == null) { return; }

            if (this.WeaponGunParameter == null) { return; }

            // 発砲位置に壁め判定.
            if (this.checkWall()) { return; }

            int bulletIndex = 0;

            vec3 from = ray.from;
            float radius = this.WeaponGunParameter.radius;

            // ベクトル作成
            vec3 dir = vec3.AxisZ;
            // Unaimed shots, and all Burner shots, choose a random point in a disc of the
            // parameter's radius on the plane z = 1. Taking the square root of the uniform sample
            // spreads points evenly by area. Aimed shots from other weapons fly exactly along
            // ray.dir.
            if (!isAim || this.weaponID == WeaponID.Burner) {
                float s = radius * math.sqrtf(random.genF32());
                float t = 2.0f * math.PI * random.genF32();
                dir.x = s * math.sinf(t);
                dir.y = s * math.cosf(t);
                dir.z = 1.0f;
                dir = MathEx.normalize(dir);
            }
            // makeRotationArc gives the rotation that carries the sampled local direction onto
            // ray.dir. With dir left as AxisZ, this is just the rotation from +Z onto the ray.
            Quaternion quat = quaternion.normalize(quaternion.makeRotationArc(dir, ray.dir));

            // 弾オブジェクトを初期化する.
            this.addLandingWatchTarget(this.BulletBuf[bulletIndex].GameObject);
            // Uses the projectile prepared by the previous setupBullet call, placed at the ray
            // origin.
            this.BulletBuf[bulletIndex++].activate(from, quat);
            
            int diffusionNum = this.WeaponGunParameter.diffusionNum;
            float diffusionRadius = this.WeaponGunParameter.diffusionRadius;
            // 拡散弾.
            if (0 < diffusionNum) {
                // Pellets fall in a ring between radius and diffusionRadius. The circle is split
                // into diffusionNum equal sectors, and pellet i gets a random angle inside sector
                // i. For example, with 4 pellets, a = π/2 and pellet 2 lies in [π, 3π/2).
                float dr = diffusionRadius - radius;
                float a = 2.0f * math.PI / diffusionNum;
                float s = 0.0f;
                float t = 0.0f;
                var dir2 = vec3.AxisZ;

                for (int i = 0; i < diffusionNum; ++i) {
                    // The square root pushes the radial offset toward the outer edge of the ring.
                    s = radius + dr * math.sqrtf(random.genF32());
                    t = a * (i + random.genF32());
                    dir2.x = s * math.sinf(t);
                    dir2.y = s * math.cosf(t);
                    dir2.z = 1.0f;
                    dir2 = MathEx.normalize(dir2);

                    quat = quaternion.normalize(quaternion.makeRotationArc(dir2, ray.dir));

                    this.addLandingWatchTarget(this.BulletBuf[bulletIndex].GameObject);
                    this.BulletBuf[bulletIndex++].activate(from, quat);
                    if (bulletIndex >= WeaponGun.BulletBufMax) {
                        bulletIndex = WeaponGun.BulletBufMax - 1;
                    }
                }
            }

            // Prepares a new set of projectiles for the next shot and leaves the ones just
            // activated running.
            setupBullet();
        }

        /// <summary>
        /// 銃弾の後始末
        /// </summary>
        private void releaseBullet() {
            // Deactivates every stored projectile and clears its slot, so the buffer is empty
            // until the next setupBullet.
            for (int i = 0; i < WeaponGun.BulletBufMax; ++i) {
                if (this.BulletBuf[i] != null) {
                    this.BulletBuf[i].deactivate();
                    this.BulletBuf[i] = null;
                }
            }
        }

        /// <summary>
        /// 発砲位置から装填方向を判定
        /// </summary>
        private bool checkWall() {
            return false;
        }

        #endregion

        /// <summary>
        /// マズルフラッシュエフェクトと発射煙エフェクトを発生させる。
        /// </summary>
        private void callWeaponEffect() {
            // Each effect plays only if its component was found in doStart.
            if (this.MuzzleFlush != null) {
                this.MuzzleFlush.play();
            }

            if (this.GunSmoke != null) {
                this.GunSmoke.play();
            }
        }

        private BulletInfo findBulletInfo(ItemID bulletItemID) {
            // Returns the first entry with a matching item ID, or null if there is none.
            return this.BulletInfoList.Find((p) => p.bulletItemID == bulletItemID);
        }

        /// <summary>
        /// Serializable snapshot of every kind's round count and of which kind is active. IsValid
        /// lets setWeaponGunSaveData skip default instances.
        /// </summary>
        [global::System.Serializable]
        public class WeaponGunSaveData {
            public bool IsValid;
            public ItemID BulletItemID;
            public List<BulletInfo> BulletInfoList = new List<BulletInfo>();
        }

        /// <summary>
        /// Clones each entry so the snapshot doesn't change with later firing or reloading.
        /// </summary>
        public WeaponGunSaveData getWeaponGunSaveData() {
            var WeaponGunSaveData = new WeaponGunSaveData();
            
            WeaponGunSaveData.IsValid = true;
            WeaponGunSaveData.BulletInfoList.Clear();
            foreach (var bulletInfo in this.BulletInfoList) {
                WeaponGunSaveData.BulletInfoList.Add(bulletInfo.Clone());
            }
            // Stores 0 as the item ID when no kind is active.
            WeaponGunSaveData.BulletItemID = this.CurrentBulletInfo != null ? this.CurrentBulletInfo.bulletItemID : 0;

            return WeaponGunSaveData;
        }

        public void setWeaponGunSaveData(WeaponGunSaveData saveData) {
            // Restores only round counts, matched by item ID. Saved kinds missing from this gun
            // are skipped, and kinds missing from the save keep their current counts. The
            // BulletInfo setter doesn't clamp, so saved counts are taken as they are.
            if (saveData == null || !saveData.IsValid) { return; }

            BulletInfo curr;
            foreach (var bulletInfo in saveData.BulletInfoList) {
                curr = this.findBulletInfo(bulletInfo.bulletItemID);
                if (curr != null) {
                    curr.loadNum = bulletInfo.loadNum;
                }
            }
            // If the saved kind isn't in the list, CurrentBulletInfo becomes null and the gun
            // reads as empty.
            this.CurrentBulletInfo = this.findBulletInfo(saveData.BulletItemID);
        }

        public void setBulletDisplayShotGun(int num) {
            // Sets the first entry's count, whichever kind is active, clamped to [0, maxLoadNum].
            // The inventory isn't touched.
            var bulletInfo = (0 < this.BulletInfoList.Count) ? this.BulletInfoList[0] : null;
            if (bulletInfo != null) {
                bulletInfo.loadNum = math.max(math.min(num, this.maxLoadNum), 0);
            }
        }
    }

    /// <summary>
    /// Runs beside a WeaponGun on the same object. Every lateUpdate it reads the owner's
    /// laser-sight flag, casts the camera's aim ray to place a Target object, and switches the
    /// laser and light loop effects when their state changes.
    /// </summary>
    public class WeaponHandgunAlbertAppend : DoomsBehavior {
        /// <summary>
        /// The two effect IDs differ only in their second part. One is handed to the light
        /// controller and the other to the laser controller.
        /// </summary>
        private static readonly EffectID LightEffectID = new EffectID(0U, 0U);
        private static readonly EffectID LaserEffectID = new EffectID(0U, 1U);

        private WeaponGun WeaponGun;
        private ObjectEffectManager ObjectEffectManager;
        private GameObject LaserSightObject;
        private PlayerUtil.LoopEffectController Light;
        private PlayerUtil.LoopEffectController Laser;

        /// <summary>
        /// Helper object that the light effect follows. It is created in doAwake and destroyed in
        /// doOnDestroy.
        /// </summary>
        private GameObject Target;
        /// <summary>
        /// The previous frame's states. lateUpdate compares against them so effects are switched
        /// only on a change.
        /// </summary>
        private bool IsLaserSightActive;
        private bool IsTargetFound;

        protected override void doAwake() {
            base.doAwake();

            gatherComponents();

            // gatherComponents must run first because both controllers take the
            // ObjectEffectManager.
            this.Light = new PlayerUtil.LoopEffectController(this.ObjectEffectManager, LightEffectID);
            this.Laser = new PlayerUtil.LoopEffectController(this.ObjectEffectManager, LaserEffectID);
            this.Target = GameObject.create("AlbertTarget");
        }

        public override void lateUpdate() {
            base.lateUpdate();

            // When the gun has no owner, the laser sight counts as inactive, which turns both
            // effects off through the change checks below.
            var live = this.WeaponGun.equipOwner;
            var playerStatus = (live != null ? Util.getCharacterStatus<IPlayerStatus>(live) : null);
            var isLaserSightActive = (playerStatus != null && playerStatus.isLaserSightActive);
            var isTargetFound = false;

#region Target

            if (isLaserSightActive) {
                var playerCamera = this.WeaponGun.equipOwner.getComponent<PlayerCamera>();
                if (playerCamera != null) {
                    var ray = playerCamera.shootRay;
                    // Maximum aim distance. The first hit below shortens it.
                    var dist = 100.0f;
                    var hitResult = new CollisionSystem.HitResult();
                    var isHit = false;

                    // 近距離の壁をターゲットにする時はこちら.
                    isHit = SingletonBehavior<CollisionSystem>.Instance.castRay(
                            ray.from, ray.dir, dist, ref hitResult,
                            CollisionSystem.Filter.EffectCheckBullet, false);
                    // A hit against the bullet effect filter places the target there and shortens
                    // dist to that point, so the second cast looks only in front of the wall.
                    if (isHit) {
                        dist = MathEx.distance(ray.from, hitResult.Position);
                        isTargetFound = true;
                        this.Target.Transform.Position = hitResult.Position;
                    }
                    
                    // 中距離・遠距離からターゲットじゃないものを除去したい時はこちら.
                    var hitList = new List<app.Collision.CollisionSystem.HitResult>();
                    // The second cast uses the damage filter within that distance. The first hit
                    // in list order not tagged "Player" overrides the target position, so the
                    // owner's own collision is ignored.
                    isHit = SingletonBehavior<CollisionSystem>.Instance.castRay(
                            ray.from, ray.dir, dist, hitList,
                            CollisionSystem.Filter.DamageCheckDefault, false);
                    if (isHit) {
                        foreach (var hit in hitList) {
                            if (hit.GameObject.Tag != "Player") {
                                isTargetFound = true;
                                this.Target.Transform.Position = hit.Position;
                                break;
                            }
                        }
                    }

                    if (isTargetFound) {
                        // Turns the target so that its +Z axis points back toward the shooter.
                        this.Target.Transform.Rotation = quaternion.makeRotationArc(vec3.AxisZ, -ray.dir);
                    }
                }
            }

            if (this.ObjectEffectManager != null) {
                // Effects are activated or deactivated only on a change. If ObjectEffectManager is
                // missing, no switching happens, but the stored flags are still updated below.
                if (this.IsLaserSightActive != isLaserSightActive) {
                    if (isLaserSightActive) {
                        this.Laser.activate();
                    } else {
                        this.Laser.deactivate();
                    }
                }
                if (this.IsTargetFound != isTargetFound) {
                    if (isTargetFound) {
                        // Attaches the light to Target with zero offset, so it follows the hit
                        // position set above.
                        this.Light.activate(vec3.Zero, Quaternion.Identity, this.Target, null);
                    } else {
                        this.Light.deactivate();
                    }
                }
            }

#endregion
            
            if (this.LaserSightObject != null) {
                // The laser mesh is shown or hidden every frame to match the flag, independent of
                // the effect switching.
                this.LaserSightObject.DrawSelf = isLaserSightActive;
            }

            this.IsLaserSightActive = isLaserSightActive;
            this.IsTargetFound = isTargetFound;

            // Both controllers are updated every frame whether or not their effect is active.
            this.Light.update();
            this.Laser.update();
        }

        protected override void doOnDestroy() {
            base.doOnDestroy();

            releaseComponents();

            if (this.Target != null) {
                // The helper target object is destroyed with this component.
                GameObject.destroy(this.Target);
            }
        }

        private void gatherComponents() {
            this.WeaponGun = this.GameObject.getComponent<WeaponGun>();
            this.ObjectEffectManager = this.GameObject.getComponent<ObjectEffectManager>();

            // The first mesh found among the children is treated as the laser sight and shown only
            // while the sight is active.
            var mesh = Util.getComponentInChildren<via.render.Mesh>(this.GameObject);
            if (mesh != null) {
                this.LaserSightObject = mesh.GameObject;
            }
        }

        private void releaseComponents() {
            this.WeaponGun = null;
            this.ObjectEffectManager = null;
            this.LaserSightObject = null;
        }
    }
}
