/*
 * Keeps fixed-size pools of bullets, cartridges and liquid bombs, created from editor-assigned
 * prefabs when the manager awakes and then handed out instead of being instantiated per shot. Each
 * pool is a ManageList that threads an unused chain and a used chain through one list.
 * setupBullet, createCartridge and createBomb pop an element and configure it. Each late update
 * moves elements whose isActive is false back to the unused chain, and resetShell runs the
 * resetter on all elements still in use. When no element is unused, the oldest used one is reset
 * and reused.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;

namespace app
{
    [via.attribute.UpdateOrderAttribute(120)]
    public class ShellManager : SingletonBehavior<ShellManager>
    {
        //============================================================
        // エディタ取得
        //============================================================
        [DescriptionAttribute("通常弾のプレハブ")]
        [DataMemberAttribute]
        private Prefab DefaultBulletPrefab;

        [DescriptionAttribute("焼夷弾（弱）のプレハブ")]
        [DataMemberAttribute]
        private Prefab FlameBulletSPrefab;

        [DescriptionAttribute("硫酸弾（弱）のプレハブ")]
        [DataMemberAttribute]
        private Prefab AcidBulletSPrefab;

        [DescriptionAttribute("ハンドガンの薬莢のプレハブ")]
        [DataMemberAttribute]
        private Prefab HandgunCartridgePrefab;

        [DescriptionAttribute("ショットガンの薬莢のプレハブ")]
        [DataMemberAttribute]
        private Prefab ShotgunCartridgePrefab;

        [DescriptionAttribute("液体爆弾のプレハブ")]
        [DataMemberAttribute]
        private Prefab LiquidBombPrefab;

        //============================================================
        // メンバー変数
        //============================================================
        private const int MaxDefaultBulletNum = 30;
        /// <summary>
        /// The small flame and small acid bullet pools both use this size, so each holds 10.
        /// </summary>
        private const int MaxGrenadeNum = 10;
        private const int MaxHandgunCartridgeNum = 30;
        private const int MaxShotgunCartridgeNum = 10;
        private const int MaxBombNum = 10;

        /// <summary>
        /// setupBullet sends FlameBulletS and AcidBulletS to their own pools, returns null for
        /// FlameBulletL and AcidBulletL, and sends every other value, Unknown included, to the
        /// default pool. createCartridge maps handgun, machine gun and magnum types to handgun
        /// cartridges and shotgun types to shotgun cartridges.
        /// </summary>
        public enum BulletType
        {
            Unknown,
            Handgun_M19,
            Handgun_M19_L,
            Handgun_G17,
            Handgun_G17_L,
            Handgun_MPM,
            Handgun_MPM_L,
            Handgun_Albert,
            Handgun_Albert_L,
            Handgun_Albert_Reward,
            Handgun_Albert_Reward_L,
            Shotgun_M37,
            Shotgun_M37S,
            Shotgun_DB,
            MachineGun,
            Magnum,
            Burner,
            FlameBulletS,
            FlameBulletL,
            AcidBulletS,
            AcidBulletL
        }

        /// <summary>
        /// The last ID issued. It starts at 0, so the first makeShellID call returns 1.
        /// </summary>
        private int ShellID;

        /// <summary>
        /// <para>アルゴリズムの目的のため非公開メソッドでリストを持ちます。</para>
        /// </summary>
        private ManageList<BulletBase> DefaultBulletList = new ManageList<BulletBase>();
        private ManageList<BulletBase> FlameBulletSList = new ManageList<BulletBase>();
        private ManageList<BulletBase> AcidBulletSList = new ManageList<BulletBase>();
        private ManageList<Cartridge> HandgunCartridgeList = new ManageList<Cartridge>();
        private ManageList<Cartridge> ShotgunCartridgeList = new ManageList<Cartridge>();
        private ManageList<Bomb> LiquidBombList = new ManageList<Bomb>();

        protected override void doAwake()
        {
            base.doAwake();

            //各種初期化
            initializeBullet();
            initializeCartridge();
            initializeBomb();
        }

        protected override void doLateUpdate()
        {
            base.doLateUpdate();

            //各種更新
            updateBullet();
            updateCartridge();
            updateBomb();
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();

            //各種クリア
            clearBullet();
            clearCartridge();
            clearBomb();
        }

        /// <summary>
        /// <para>クリアショットやウォータースライダーから抜けるときなどのリセットで使用します。</para>
        /// </summary>
        public void resetShell()
        {
            // Elements are reset but stay in the used chain until a later update finds them
            // inactive. Unused elements are not touched.
            DefaultBulletList.reset();
            FlameBulletSList.reset();
            AcidBulletSList.reset();
            HandgunCartridgeList.reset();
            ShotgunCartridgeList.reset();
            LiquidBombList.reset();
        }

        //============================================================
        // public メソッド
        //============================================================
        /// <summary>
        /// <para>球のオーナーを特定するIDを発行します。</para>
        /// </summary>
        /// <returns>発行されたshellID</returns>
        public int makeShellID()
        {
            // Interlocked gives concurrent callers distinct IDs. After int.MaxValue, the counter
            // wraps to int.MinValue.
            return System.Threading.Interlocked.Increment(ref ShellID);
        }

        /// <summary>
        /// <para>弾のセットアップを行います</para>
        /// </summary>
        /// <param name="owner">発射した銃のオーナー</param>
        /// <param name="type">弾の種類</param>
        /// <param name="shellID">specify owner id</param>
        /// <returns>セットアップされた弾の参照</returns>
        public BulletBase setupBullet(WeaponGun owner, BulletType type, int shellID)
        {
            BulletBase ret = null;

            switch (type)
            {
                case BulletType.FlameBulletS:
                    ret = setupBullet(FlameBulletSList, owner, type, shellID);
                    break;
                case BulletType.AcidBulletS:
                    ret = setupBullet(AcidBulletSList, owner, type, shellID);
                    break;
                case BulletType.FlameBulletL:
                case BulletType.AcidBulletL:
                    // Large flame and acid bullets have no pool, so these types yield null.
                    break;
                default:
                    ret = setupBullet(DefaultBulletList, owner, type, shellID);
                    break;
            }

            return ret;
        }

        /// <summary>
        /// 薬莢のジェネレーター
        /// </summary>
        public void createCartridge(BulletType type, vec3 position, Quaternion rotation, vec3 linear, vec3 angular)
        {
            switch (type)
            {
                case BulletType.Handgun_M19:
                case BulletType.Handgun_M19_L:
                case BulletType.Handgun_G17:
                case BulletType.Handgun_G17_L:
                case BulletType.Handgun_MPM:
                case BulletType.Handgun_MPM_L:
                case BulletType.Handgun_Albert:
                case BulletType.Handgun_Albert_L:
                case BulletType.MachineGun:
                case BulletType.Magnum:
                    createCartridge(HandgunCartridgeList, position, rotation, linear, angular);
                    break;
                case BulletType.Shotgun_M37:
                case BulletType.Shotgun_M37S:
                case BulletType.Shotgun_DB:
                    createCartridge(ShotgunCartridgeList, position, rotation, linear, angular);
                    break;
                // Reward handgun types eject no cartridge. Types with no case here, such as
                // Burner, Unknown or the flame and acid bullets, also create none.
                case BulletType.Handgun_Albert_Reward:
                case BulletType.Handgun_Albert_Reward_L:
                    break;
            }
        }

        /// <summary>
        /// 液体爆弾のジェネレーター
        /// </summary>
        /// <param name="target">ゲームオブジェクト</param>
        public void createBomb(GameObject owner, Transform target, vec3 localPosition, Quaternion localRotation)
        {
            // Locking on the pool object makes concurrent createBomb calls pop distinct elements.
            // If the pool holds nothing at all, no bomb is activated.
            lock (LiquidBombList)
            {
                Bomb bomb = LiquidBombList.popElement();
                if (bomb != null)
                {
                    bomb.activate(owner, target, localPosition, localRotation);
                }
            }
        }

        /// <summary>
        /// 液体爆弾のジェネレーター
        /// </summary>
        /// <param name="target">ジョイント</param>
        public void createBomb(GameObject owner, Joint target, vec3 localPosition, Quaternion localRotation)
        {
            lock (LiquidBombList)
            {
                Bomb bomb = LiquidBombList.popElement();
                if (bomb != null)
                {
                    bomb.activate(owner, target, localPosition, localRotation);
                }
            }
        }

        //============================================================
        // private メソッド
        //============================================================
        private void initializeBullet()
        {
            instantiatePrefab(DefaultBulletPrefab, DefaultBulletList, MaxDefaultBulletNum);
            instantiatePrefab(FlameBulletSPrefab, FlameBulletSList, MaxGrenadeNum);
            instantiatePrefab(AcidBulletSPrefab, AcidBulletSList, MaxGrenadeNum);

            DefaultBulletList.setResetter(resetBullet);
            FlameBulletSList.setResetter(resetBullet);
            AcidBulletSList.setResetter(resetBullet);
        }

        private void updateBullet()
        {
            // Runs every late update, so a bullet that went inactive during the frame can be
            // popped as unused from then on.
            DefaultBulletList.update(checkBulletUseEnd);
            FlameBulletSList.update(checkBulletUseEnd);
            AcidBulletSList.update(checkBulletUseEnd);
        }

        private void clearBullet()
        {
            // clearAll only empties the list and its chains. It calls no resetter and does not
            // destroy the instantiated objects.
            DefaultBulletList.clearAll();
            FlameBulletSList.clearAll();
            AcidBulletSList.clearAll();
        }

        /// <summary>
        /// Serves as the update condition: a true result moves the bullet from the used chain to
        /// the unused chain.
        /// </summary>
        private bool checkBulletUseEnd(BulletBase bullet)
        {
            return !bullet.isActive;
        }

        /// <summary>
        /// Resetter for the bullet pools. It is called on a used bullet that popElement recycles
        /// and on every used bullet during resetShell.
        /// </summary>
        private void resetBullet(BulletBase bullet)
        {
            bullet.deactivate();
        }

        /// <summary>
        /// <para>薬莢の初期化を行います</para>
        /// </summary>
        private void initializeCartridge()
        {
            instantiatePrefab(HandgunCartridgePrefab, HandgunCartridgeList, MaxHandgunCartridgeNum);
            instantiatePrefab(ShotgunCartridgePrefab, ShotgunCartridgeList, MaxShotgunCartridgeNum);

            HandgunCartridgeList.setResetter(resetCartridge);
            ShotgunCartridgeList.setResetter(resetCartridge);
        }

        /// <summary>
        /// <para>薬莢の更新を行います</para>
        /// </summary>
        private void updateCartridge()
        {
            HandgunCartridgeList.update(checkCartridgeUseEnd);
            ShotgunCartridgeList.update(checkCartridgeUseEnd);
        }

        /// <summary>
        /// <para>薬莢のクリアを行います</para>
        /// </summary>
        private void clearCartridge()
        {
            HandgunCartridgeList.clearAll();
            ShotgunCartridgeList.clearAll();
        }

        private bool checkCartridgeUseEnd(Cartridge cartridge)
        {
            return !cartridge.isActive;
        }

        private void resetCartridge(Cartridge cartridge)
        {
            cartridge.deactivate();
        }

        /// <summary>
        /// <para>グレネード初期化を行います</para>
        /// </summary>
        private void initializeBomb()
        {
            instantiatePrefab(LiquidBombPrefab, LiquidBombList, MaxBombNum);
            LiquidBombList.setResetter(resetBomb);
        }

        /// <summary>
        /// <para>グレネード更新を行います</para>
        /// </summary>
        private void updateBomb()
        {
            LiquidBombList.update(checkBombUseEnd);
        }

        /// <summary>
        /// <para>グレネードクリアを行います</para>
        /// </summary>
        private void clearBomb()
        {
            LiquidBombList.clearAll();
        }

        private bool checkBombUseEnd(Bomb bomb)
        {
            return !bomb.isActive;
        }

        private void resetBomb(Bomb bomb)
        {
            bomb.deactivate();
        }

        /// <summary>
        /// プレハブを行列管理するために、プレハブの行列を確保します。
        /// DataMemberは非静的な型参照ができないので引数で渡します。
        /// ゲームオブジェクトのインスタンス生成は引数が不正でないか確認します。
        /// 指定の数までインスタンスの生成を行い、behavior型を作成します。
        /// 行列に格納します。
        /// </summary>
        /// <typeparam name="T">
        /// プレハブに指定するビヘイビアを指定してください
        /// </typeparam>
        /// <param name="prefab">gameobjectを格納したメモリ領域</param>
        /// <param name="list">プレハブの行列</param>
        /// <param name="num">プレハブの最大個数</param>
        private void instantiatePrefab<T>(Prefab prefab, ManageList<T> list, int num) where T : Behavior
        {
            // A null prefab leaves the pool empty, so every pop from it returns null.
            if(prefab == null)
            {
                return;
            }

            GameObject go = null;
            T behavior = null;

            for(int i =0; i< num; i++)
            {
                go = prefab.instantiate(vec3.Zero, Quaternion.Identity);
                // The loop stops at the first failed instantiate or missing component, which
                // leaves a pool smaller than num. A created object that lacks the component is
                // neither parented nor added.
                if(go == null)
                {
                    return;
                }

                behavior = go.getComponent<T>();
                if(behavior == null)
                {
                    return;
                }

                go.Transform.Parent = GameObject.Transform;

                list.addElement(behavior);
            }
        }

        private BulletBase setupBullet(ManageList<BulletBase> bulletList, WeaponGun owner, BulletType type, int shellID)
        {
            lock (bulletList)
            {
                // Pops an unused bullet, or recycles the oldest used one after resetting it. The
                // result is null only when the pool holds nothing.
                BulletBase bullet = bulletList.popElement();
                if (bullet != null)
                {
                    bullet.setup(owner, type, shellID);
                    return bullet;
                }

                return null;
            }
        }

        private void createCartridge(ManageList<Cartridge> cartridgeList, vec3 position, Quaternion rotation, vec3 linear, vec3 angular)
        {
            lock (cartridgeList)
            {
                Cartridge cartridge = cartridgeList.popElement();
                if (cartridge != null)
                {
                    cartridge.activate(position, rotation, linear, angular);
                }
            }
        }

        // 疑似配列構造
        // ビヘイビア初期化のためにT型
        private class Element<T> where T : Behavior
        {
            /// <summary>
            /// Next is the index of the following element in whichever chain holds this one; -1
            /// ends the chain.
            /// </summary>
            public T Behavior = null;
            public int Next = -1;
        }

        // 疑似配列構造
        private class ManageList<T> where T : Behavior
        {
            /// <summary>
            /// Holds every element ever added. Both chains link positions in this list, so indices
            /// stay valid until clearAll.
            /// </summary>
            private List<Element<T>> List = new List<Element<T>>();

            /// <summary>
            /// The unused chain holds elements ready to be popped, in the order they were added or
            /// released.
            /// </summary>
            private int UnusedHead = -1;
            private int UnusedTail = -1;
            private int UnusedCount = 0;

            /// <summary>
            /// The used chain is kept in pop order, with the oldest element at the head. popElement
            /// recycles from the head when the unused chain is empty.
            /// </summary>
            private int UsedHead = -1;
            private int UsedTail = -1;
            private int UsedCount = 0;

            /// <summary>
            /// Defaults to a no-op, and setResetter ignores null, so popElement and reset can call
            /// it without a check.
            /// </summary>
            private Action<T> Resetter = (param) => {};

            public void setResetter(Action<T> resetter)
            {
                if (resetter != null)
                {
                    Resetter = resetter;
                }
            }

            public void addElement(T behavior)
            {
                List.Add(new Element<T>{Behavior = behavior});
                int index = List.Count - 1;

                // Appends to the unused tail. After three adds, indices 0, 1 and 2 form the chain
                // 0, 1, 2 with head 0 and tail 2.
                if(UnusedCount <= 0)
                {
                    UnusedHead = index;
                }
                else
                {
                    List[UnusedTail].Next = index;
                }

                UnusedTail = index;

                UnusedCount += 1;
            }

            public void clearAll()
            {
                List.Clear();

                UnusedCount = 0;

                UnusedHead = -1;
                UnusedTail = -1;

                UsedCount = 0;

                UsedHead = -1;
                UsedTail = -1;
            }

            public T popElement()
            {
                T behavior = null;

                int index = -1;

                // Example with three elements, all popped, so the used chain is 0, 1, 2. The next
                // pop finds no unused element, takes index 0 from the used head, runs Resetter on
                // it and appends it, giving the used chain 1, 2, 0.
                if(UnusedCount <= 0)
                {
                    if(UsedCount <= 0)
                    {
                        return null;
                    }

                    index = UsedHead;
                    behavior = List[index].Behavior;
                    UsedHead = List[index].Next;
                    // When the only used element leaves, the tail is cleared. The append below
                    // then sets both head and tail to this index.
                    if (index == UsedTail)
                    {
                        UsedTail = -1;
                    }

                    UsedCount -= 1;

                    Resetter(behavior);
                }
                else
                {
                    index = UnusedHead;
                    behavior = List[index].Behavior;
                    UnusedHead = List[index].Next;
                    if (index == UnusedTail)
                    {
                        UnusedTail = -1;
                    }

                    UnusedCount -= 1;
                }

                // The popped index becomes the used tail, whichever chain it came from.
                List[index].Next = -1;
                if (UsedCount <= 0)
                {
                    UsedHead = index;
                }
                else
                {
                    List[UsedTail].Next = index;
                }

                UsedTail = index;

                UsedCount += 1;

                return behavior;
            }

            public void update(Func<T, bool> condition)
            {
                if(condition == null)
                {
                    return;
                }

                int prevIndex = -1;
                int index = UsedHead;
                int temp = -1;

                // Walks the used chain once, unlinking each element the condition accepts and
                // appending it to the unused tail. prevIndex advances only past kept elements, so
                // the splice links around the removed ones.
                while (index != -1)
                {
                    // Next is read before the element is moved, because the move overwrites it.
                    temp = List[index].Next;
                    if (condition(List[index].Behavior))
                    {
                        if (index == UsedHead)
                        {
                            UsedHead = temp;
                        }
                        else
                        {
                            List[prevIndex].Next = temp;
                        }

                        if(index == UsedTail)
                        {
                            // Removing the tail makes the last kept element the new tail, or -1
                            // when none was kept.
                            UsedTail = prevIndex;
                        }

                        UsedCount -= 1;

                        List[index].Next = -1;
                        if(UnusedCount <= 0)
                        {
                            UnusedHead = index;
                        }
                        else
                        {
                            List[UnusedTail].Next = index;
                        }
                        UnusedTail = index;

                        UnusedCount += 1;
                    }
                    else
                    {
                        prevIndex = index;
                    }

                    index = temp;
                }
            }

            /// <summary>
            /// すでにセットアップされている要素をリセットします。
            /// </summary>
            public void reset()
            {
                // Calls the resetter on each used element without moving it. Elements return to
                // the unused chain only through update.
                int index = UsedHead;
                while (index != -1)
                {
                    Resetter(List[index].Behavior);

                    index = List[index].Next;
                }
            }
        }
    }
}
