/*
 * Keeps the grenade launcher's visible model parts (a flame and an acid bullet, a flame and an
 * acid cartridge) in step with the loaded ammo type and the playing motion. On awake it caches the
 * gun and sequence components and subscribes to shots. On start it sets the default look and
 * registers two motion handlers with the gun. During Reload and ChangeMode motions each handler
 * snapshots the bullet type on entry, swaps the shown part while a sequence track asks for it, and
 * returns to Default on exit. Shots also return to Default, and every visibility change goes
 * through changePartsState.
 */
using System;

namespace app
{
    public class WeaponGrenadeLauncherAppend : DoomsBehavior
    {
        /// <summary>
        /// モーション一覧
        /// </summary>
        private static class MotionTag
        {
            /// <summary>
            /// Hash keys that processReload and processChangeMode add to their param.Hashes, tying
            /// each handler to the motion of that name.
            /// </summary>
            public static readonly uint Reload = MotionDelegate.makeHash("Reload");
            public static readonly uint ChangeMode = MotionDelegate.makeHash("ChangeMode");
        }

        /// <summary>
        /// パーツ一覧
        /// </summary>
        private static class PartsNo
        {
            /// <summary>
            /// Part indices passed to WeaponGun.setPartsEnable; every branch of changePartsState
            /// that acts enables exactly one of these four and disables the other three.
            /// </summary>
            public const int FlameBullet = 1;
            public const int AcidBullet = 2;
            public const int FlameCartridge = 3;
            public const int AcidCartridge = 4;
        }

        /// <summary>
        /// 状態一覧
        /// </summary>
        private enum PartsState
        {
            /// <summary>
            /// Default derives the shown part from the bullet type and magazine state; the other
            /// four states force a bullet part whatever the magazine holds.
            /// </summary>
            Default,

            ReloadFlame,
            ReloadAcid,

            /// <summary>
            /// The ChangeMode states name the target type: processChangeMode picks the opposite of
            /// the loaded one, so a flame-loaded gun enters ChangeModeToAcid.
            /// </summary>
            ChangeModeToFlame,
            ChangeModeToAcid
        }

        /// <summary>
        /// 共通
        /// </summary>
        private WeaponGun WeaponGun;

        /// <summary>
        /// シーケンス
        /// </summary>
        private SequenceController SequenceController;
        /// <summary>
        /// Passed to foreachTrackObj on track 0; the callback reads changeParts from the track it
        /// receives.
        /// </summary>
        private SequenceTrackObject.GrenadeLauncherTrack GrenadeLauncherTrack = new SequenceTrackObject.GrenadeLauncherTrack();

        #region Behavior

        /// <summary>
        /// 生成時
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();

            // キャッシュ
            gatherComponents();

            // 射撃
            if (this.WeaponGun != null)
            {
                // After each shot the shown part is recomputed from the magazine state, so the
                // model can switch from bullet to cartridge once the magazine reads empty.
                this.WeaponGun.ShootHandler += onShoot; ;
            }
        }

        /// <summary>
        /// 開始時
        /// </summary>
        protected override void doStart()
        {
            base.doStart();

            // Sets visibility from the loaded bullet type before any motion handler is registered.
            changePartsState(PartsState.Default);

            if (this.WeaponGun != null)
            {
                // Each delegate fills in the param it is given with its tag hash and its
                // LateEnter, Run and LateExit callbacks.
                this.WeaponGun.registerMotionDelegates(new Action<MotionDelegate.AddTagHandlerParam>[]
                {
                    processReload,
                    processChangeMode,
                });
            }
        }

        /// <summary>
        /// 破棄時
        /// </summary>
        protected override void doOnDestroy()
        {
            base.doOnDestroy();

            // Cleared references make every later callback fall through its null check and leave
            // the parts untouched.
            releaseComponents();
        }

        #endregion

        private void processReload(MotionDelegate.AddTagHandlerParam param)
        {
            // Local captured by this handler's LateEnter and Run lambdas. It starts as NoName, so
            // if Run happens before LateEnter no case matches and nothing changes.
            ItemID bulletItemID = ItemID.NoName;

            param.Hashes.Add(MotionTag.Reload);
            param.LateEnter = arg =>
            {
                // Snapshot taken at motion entry, so Run keeps using the type loaded when the
                // motion began even if the gun's value changes while it plays.
                bulletItemID = (this.WeaponGun != null ? this.WeaponGun.bulletItemID : ItemID.NoName);
            };
            param.Run = arg =>
            {
                if (this.SequenceController != null)
                {
                    // The swap happens only while a track object on track 0 has changeParts set,
                    // so sequence data chooses its timing. For example, with FlameBulletS loaded
                    // this enters ReloadFlame, which shows only FlameBullet.
                    this.SequenceController.foreachTrackObj(0, GrenadeLauncherTrack, ((track) =>
                    {
                        if (track.changeParts)
                        {
                            switch (bulletItemID)
                            {
                                case ItemID.FlameBulletS: { changePartsState(PartsState.ReloadFlame); break; }
                                case ItemID.AcidBulletS: { changePartsState(PartsState.ReloadAcid); break; }
                            }
                        }
                    }));
                }
            };
            param.LateExit = arg =>
            {
                // On exit the look is recomputed, so a magazine that is still empty shows a
                // cartridge again and a filled one shows the bullet.
                changePartsState(PartsState.Default);
            };
        }

        private void processChangeMode(MotionDelegate.AddTagHandlerParam param)
        {
            // Same capture pattern as processReload; only the tag hash and the state chosen in Run
            // differ.
            ItemID bulletItemID = ItemID.NoName;

            param.Hashes.Add(MotionTag.ChangeMode);
            param.LateEnter = arg =>
            {
                bulletItemID = (this.WeaponGun != null ? this.WeaponGun.bulletItemID : ItemID.NoName);
            };
            param.Run = arg =>
            {
                if (this.SequenceController != null)
                {
                    this.SequenceController.foreachTrackObj(0, GrenadeLauncherTrack, ((track) =>
                    {
                        if (track.changeParts)
                        {
                            switch (bulletItemID)
                            {
                                // Shows the type being switched to: FlameBulletS loaded leads to
                                // ChangeModeToAcid, which shows only AcidBullet.
                                case ItemID.FlameBulletS: { changePartsState(PartsState.ChangeModeToAcid); break; }
                                case ItemID.AcidBulletS: { changePartsState(PartsState.ChangeModeToFlame); break; }
                            }
                        }
                    }));
                }
            };
            param.LateExit = arg =>
            {
                // As in processReload, exit restores the look implied by the bullet type then
                // loaded.
                changePartsState(PartsState.Default);
            };
        }

        /// <summary>
        /// 射撃
        /// </summary>
        private void onShoot()
        {
            // Bound to WeaponGun.ShootHandler in doAwake.
            changePartsState(PartsState.Default);
        }

        /// <summary>
        /// コンポーネントキャッシュ
        /// </summary>
        private void gatherComponents()
        {
            // Both lookups may return null; every use in this class checks before calling.
            this.WeaponGun = GameObject.getComponent<WeaponGun>();
            this.SequenceController = GameObject.getComponent<SequenceController>();
        }

        /// <summary>
        /// コンポーネントキャッシュ解放
        /// </summary>
        private void releaseComponents()
        {
            this.WeaponGun = null;
            this.SequenceController = null;
        }

        /// <summary>
        /// Does nothing without a cached WeaponGun. Every acting branch disables three parts and
        /// then enables the fourth, so one part is left visible.
        /// </summary>
        private void changePartsState(PartsState state)
        {
            if (this.WeaponGun != null)
            {
                switch (state)
                {
                    case PartsState.ReloadFlame:
                    case PartsState.ChangeModeToFlame:
                    {
                        // Flame states disable the acid bullet and both cartridges, leaving only
                        // FlameBullet shown.
                        this.WeaponGun.setPartsEnable(false, new int[]
                        {
                            PartsNo.AcidBullet,
                            PartsNo.FlameCartridge,
                            PartsNo.AcidCartridge
                        });
                        this.WeaponGun.setPartsEnable(true, new int[]
                        {
                            PartsNo.FlameBullet
                        });
                        break;
                    }
                    case PartsState.ReloadAcid:
                    case PartsState.ChangeModeToAcid:
                    {
                        // Acid states mirror this, leaving only AcidBullet shown.
                        this.WeaponGun.setPartsEnable(false, new int[]
                        {
                            PartsNo.FlameBullet,
                            PartsNo.FlameCartridge,
                            PartsNo.AcidCartridge
                        });
                        this.WeaponGun.setPartsEnable(true, new int[]
                        {
                            PartsNo.AcidBullet
                        });
                        break;
                    }
                    case PartsState.Default:
                    default:
                    {
                        // Default case. FlameBulletS with an empty magazine shows only
                        // FlameCartridge; with rounds left, only FlameBullet. Acid works the same
                        // way. Any other bullet ID, such as NoName, matches no case and leaves
                        // visibility as it was.
                        switch (this.WeaponGun.bulletItemID)
                        {
                            case ItemID.FlameBulletS:
                            {
                                if (this.WeaponGun.isMagazineEmpty)
                                {
                                    this.WeaponGun.setPartsEnable(false, new int[]
                                    {
                                        PartsNo.FlameBullet,
                                        PartsNo.AcidBullet,
                                        PartsNo.AcidCartridge
                                    });
                                    this.WeaponGun.setPartsEnable(true, new int[]
                                    {
                                        PartsNo.FlameCartridge
                                    });
                                }
                                else
                                {
                                    this.WeaponGun.setPartsEnable(false, new int[]
                                    {
                                        PartsNo.AcidBullet,
                                        PartsNo.FlameCartridge,
                                        PartsNo.AcidCartridge
                                    });
                                    this.WeaponGun.setPartsEnable(true, new int[]
                                    {
                                        PartsNo.FlameBullet
                                    });
                                }
                                break;
                            }
                            case ItemID.AcidBulletS:
                            {
                                // An empty acid magazine shows the acid cartridge in place of the
                                // acid bullet.
                                if (this.WeaponGun.isMagazineEmpty)
                                {
                                    this.WeaponGun.setPartsEnable(false, new int[]
                                    {
                                        PartsNo.FlameBullet,
                                        PartsNo.AcidBullet,
                                        PartsNo.FlameCartridge
                                    });
                                    this.WeaponGun.setPartsEnable(true, new int[]
                                    {
                                        PartsNo.AcidCartridge
                                    });
                                }
                                else
                                {
                                    this.WeaponGun.setPartsEnable(false, new int[]
                                    {
                                        PartsNo.FlameBullet,
                                        PartsNo.FlameCartridge,
                                        PartsNo.AcidCartridge
                                    });
                                    this.WeaponGun.setPartsEnable(true, new int[]
                                    {
                                        PartsNo.AcidBullet
                                    });
                                }
                                break;
                            }
                        }
                        break;
                    }
                }
            }
        }
    }
}
