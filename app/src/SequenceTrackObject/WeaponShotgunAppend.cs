/*
 * Shows and hides two bullet parts on a shotgun while it plays its repeating reload motion. At
 * start the behavior registers processReloadRepeat with WeaponGun as a motion delegate for the
 * ReloadRepeatStart and ReloadRepeat tags. On entering a tagged motion, the delegate raises
 * IsReload and decides whether this is the last round. While the motion runs, it shows bullet
 * parts whenever the sequence track's changeParts key is on. On exit it switches to the matching
 * after-state. lateUpdate watches IsReload and returns the parts to Default once a reload ends.
 */
using via;
using via.motion;
using System.Runtime.CompilerServices;
using via.physics;
using app.Collision;

namespace app.SequenceTrackObject
{
    /// <summary>
    /// 散弾銃用トラック
    /// </summary>
    public class ShotgunTrack : SequenceController.TrackObject
    {
        /// <summary>
        /// Keyed as an event on the sequence timeline, so the value changes only at the frames
        /// where a key is placed rather than blending between keys.
        /// </summary>
        [via.attribute.KeyableAttribute(via.InterpolationFlag.Event, via.InterpolationType.Event)]
        [via.attribute.DataMemberAttribute]
        [via.attribute.DescriptionAttribute("パーツ変更するか")]
        private bool ChangeParts;

        public bool changeParts
        {
            get
            {
                return ChangeParts;
            }
        }

        /// <summary>
        /// Each initialization clears the flag, so a track with no key leaves the parts alone.
        /// </summary>
        protected override void onInitialize()
        {
            ChangeParts = false;
        }
    }
}

namespace app
{
    /// <summary>
    /// 散弾銃追加分
    /// </summary>
    [via.attribute.UpdateOrder(20)]//WeaponGunプロパティの反映待ち
    public class WeaponShotgunAppend : DoomsBehavior
    {
        /// <summary>
        /// Part indices passed to WeaponGun.setPartsEnable to toggle the two bullet meshes.
        /// </summary>
        private static class PartsNo
        {
            public const int FirstBullet = 1;
            public const int SecondBullet = 2;
        }

        private static class MotionTag
        {
            /// <summary>
            /// Hashes of the motion tags, built once with the same hashing the motion delegate uses
            /// to match tags.
            /// </summary>
            public static readonly uint ReloadRepeatStart = MotionDelegate.makeHash("ReloadRepeatStart");
            public static readonly uint ReloadRepeat = MotionDelegate.makeHash("ReloadRepeat");
        }

        /// <summary>
        /// Each reload state comes in a Before/After pair, plus a last-round variant, so the bullet
        /// display can differ while a round is inserted and once it is seated.
        /// </summary>
        private enum PartsState
        {
            Default,
            ReloadBefore,
            ReloadAfter,
            LastReloadBefore,
            LastReloadAfter
        }

        //参照
        private WeaponGun WeaponGun;
        private SequenceController SequenceController;

        //Track
        SequenceTrackObject.ShotgunTrack ShotgunTrack = new SequenceTrackObject.ShotgunTrack();

        //フラグ
        private bool IsReload;
        /// <summary>
        /// The value of IsReload seen at the previous lateUpdate, kept to detect the frame where a
        /// reload ends.
        /// </summary>
        private bool IsReloadPrev;

        protected override void doAwake()
        {
            base.doAwake();
            gatherComponents();
        }

        protected override void doStart()
        {
            base.doStart();

            // Hides both bullets before any reload happens; this relies on WeaponGun having been
            // gathered in doAwake.
            changePartsState(PartsState.Default);

            if (WeaponGun != null)
            {
                // Without a WeaponGun nothing is registered, so the reload handlers never run and
                // IsReload stays false.
                WeaponGun.registerMotionDelegates(processReloadRepeat);
            }
        }

        public override void lateUpdate()
        {
            base.lateUpdate();
            // Only a true-to-false transition (LateExit clearing IsReload) resets the parts to
            // Default, which also replaces whichever after-state LateExit set.
            if (IsReloadPrev && !IsReload)
            {
                changePartsState(PartsState.Default);
            }
            IsReloadPrev = IsReload;
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();

            releaseComponents();
        }

        /// <summary>
        /// リロード中に最終弾かどうか判定し、弾を戻す
        /// </summary>
        private void processReloadRepeat(MotionDelegate.AddTagHandlerParam param)
        {
            // This local is captured by all three handlers of this registration, so LateEnter's
            // decision carries over to Run and LateExit.
            bool isLastReload = false;

            param.Hashes.Add(MotionTag.ReloadRepeatStart);
            param.Hashes.Add(MotionTag.ReloadRepeat);
            // The handlers stay active until the motion transitions away, not merely until the tag
            // ends.
            param.ExitMode = MotionDelegate.ExitModeEnum.TransitionOfMotion;

            param.LateEnter = (MotionDelegate.HandlerArg arg) =>
            {
                IsReload = true;
                isLastReload = true;
                //リロード回数から2発前から最後とみなす
                if (WeaponGun != null)
                {
                    // Counts as the last round when fewer than 2 rounds of room remain or fewer
                    // than 2 spare rounds are left; e.g. maxLoadNum 8 and loadNum 7 gives 1 < 2,
                    // so the last-reload path is used. Without a WeaponGun it stays true.
                    isLastReload = (WeaponGun.maxLoadNum - WeaponGun.loadNum < 2) || (WeaponGun.bulletStackNum < 2);
                }
            };

            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
                if (SequenceController != null)
                {
                    // Visits the ShotgunTrack objects of the sequence, using the field as the
                    // track type to look for, and shows parts only while the changeParts key is
                    // on.
                    SequenceController.foreachTrackObj(0, ShotgunTrack, (SequenceTrackObject.ShotgunTrack track) =>
                    {
                        if (track.changeParts)
                        {
                            if (isLastReload)
                            {
                                changePartsState(PartsState.LastReloadBefore);
                            }
                            else
                            {
                                changePartsState(PartsState.ReloadBefore);
                            }
                        }
                    });
                }
            };

            param.LateExit = (MotionDelegate.HandlerArg arg) =>
            {
                IsReload = false;
                // The after-state matches the before-state chosen in Run, because both read the
                // same isLastReload.
                if (isLastReload)
                {
                    changePartsState(PartsState.LastReloadAfter);
                }
                else
                {
                    changePartsState(PartsState.ReloadAfter);
                }
            };
        }

        /// <summary>
        /// コンポーネント参照取得
        /// </summary>
        private void gatherComponents()
        {
            WeaponGun = GameObject.getComponent<WeaponGun>();
            SequenceController = GameObject.getComponent<SequenceController>();
        }

        /// <summary>
        /// コンポーネント参照開放
        /// </summary>
        private void releaseComponents()
        {
            WeaponGun = null;
            SequenceController = null;
        }

        /// <summary>
        /// パーツの状態を変更する
        /// </summary>
        private void changePartsState(PartsState state)
        {
            // With no WeaponGun, every state change is silently ignored.
            if (WeaponGun != null)
            {
                switch (state)
                {
                    case PartsState.ReloadBefore: //リロード中
                        // Mid reload: both bullets are visible.
                        WeaponGun.setPartsEnable(true, PartsNo.FirstBullet, PartsNo.SecondBullet);
                        break;
                    case PartsState.ReloadAfter: //リロード完了
                        // Reload finished: only the second bullet stays visible.
                        WeaponGun.setPartsEnable(false, PartsNo.FirstBullet);
                        WeaponGun.setPartsEnable(true, PartsNo.SecondBullet);
                        break;
                    case PartsState.LastReloadBefore: //最終弾リロード中
                        // Last round being loaded: only the first bullet is visible.
                        WeaponGun.setPartsEnable(false, PartsNo.SecondBullet);
                        WeaponGun.setPartsEnable(true, PartsNo.FirstBullet);
                        break;
                    case PartsState.LastReloadAfter: //最終弾リロード完了
                    case PartsState.Default: //それ以外
                    default:
                        // Default, LastReloadAfter and any unlisted value hide both bullets.
                        WeaponGun.setPartsEnable(false, PartsNo.FirstBullet, PartsNo.SecondBullet);
                        break;
                }
            }
        }
    }
}
