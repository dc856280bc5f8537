/*
 * Chainsaw weapon that tracks whether its engine is running and whether its blade motion plays.
 * Equip and unequip events toggle the engine and play a sound only when the state actually
 * changes. Each update reads the highest-weighted Em2000 sequence track on the owner. The blade
 * motion plays only while that track asks for it; otherwise the motion is frozen at play speed 0.
 * getSawRotationVec picks the blade's spin direction at a given point.
 */
using via;
using via.motion;
using static app.CharacterDefine;

namespace app
{
    /// <summary>
    /// チェンソー
    /// </summary>
    [via.attribute.MenuCategoryAttribute("Behavior/Weapons")]
    public class WpChainSaw : Weapon, IHasRotationSaw
    {
        /// <summary>
        /// エンジンが動いているかどうか
        /// </summary>
        private bool IsEngineOn;

        /// <summary>
        /// 回転しているか（回転させるかではない）
        /// </summary>
        private bool IsSawRotating;

        /// <summary>
        /// Speed the motion had at awake, restored when the blade resumes.
        /// </summary>
        private float OriginalMotionPlaySpeed = 1f;

        /// <summary>
        /// Used only to name the track type looked up on the owner's sequence controller.
        /// </summary>
        private SequenceTrackObject.Em2000Track Em2000Track = new SequenceTrackObject.Em2000Track();

        private via.motion.Motion Motion;
        /// <summary>
        /// チェンソーを持つ
        /// </summary>
        public void equipChainSaw()
        {
            // The guard keeps repeated equips from replaying the engine sound.
            if (IsEngineOn == false)
            {
                IsEngineOn = true;
                callWeaponSE(0xE003E3E4);
            }
        }

        /// <summary>
        /// チェンソーを離す
        /// </summary>
        public void dropChainSaw()
        {
            if (IsEngineOn)
            {
                IsEngineOn = false;
                callWeaponSE(0xBE20EA03);
            }
        }

        /// <summary>
        /// チェンソーの電源だけ落とす（敵に死亡演出をさせるとき用）
        /// </summary>
        public void fadeoutChainSaw()
        {
            // Same state change as dropChainSaw, but with a different sound.
            if (IsEngineOn)
            {
                IsEngineOn = false;
                callWeaponSE(0xD6AC581C);
            }
        }

        /// <summary>
        /// 歯車回転方向計算させる場所
        /// </summary>
        public via.vec3 getSawRotationVec(via.vec3 pos)
        {
            // Only the y component is compared below; with y = 0, the split is the object's local
            // XZ plane.
            vec3 sawPos = new vec3(-0.060f, 0.000f, 0.100f);

            vec3 localPos = MathEx.multiply(MathEx.inverse(GameObject.Transform.WorldMatrix), pos);

            vec3 rotationVec = vec3.AxisZ;
            // Points below the saw's local y get the reverse direction; e.g. local y = -0.02 gives
            // -Z, and y = 0.05 gives +Z.
            if (localPos.y < sawPos.y)
            {
                rotationVec = -vec3.AxisZ;
            }

            // The local direction is turned back into world space without translation.
            return MathEx.multiplyNormal(GameObject.Transform.WorldMatrix, rotationVec);
        }

        protected override void doAwake()
        {
            base.doAwake();

            Motion = (via.motion.Motion)GameObject.getComponent(typeof(via.motion.Motion));

            if (Motion != null)
            {
                // The speed is captured before pausing; otherwise it would record 0.
                OriginalMotionPlaySpeed = Motion.PlaySpeed;
                setPauseMotion(true);
            }

            //装備されたとき
            OnEquipHandler += () => { equipChainSaw(); };
            OffEquipHandler += () => { dropChainSaw(); };
        }

        public override void update()
        {
            base.update();

            updateSawRotationSequence();
        }

        /// <summary>
        /// フレーム毎の処理
        /// </summary>
        private void updateSawRotationSequence()
        {
            // Without an owner sequence controller the blade state is left as it is.
            if(OwnerSequenceController == null)
            {
                return;
            }

            // Defaults to off when no track has a key set.
            bool IsOn = false;
            OwnerSequenceController.doSomethingFromHighestWeightTrackObjAtAllLayers(Em2000Track, (SequenceTrackObject.Em2000Track obj) =>
            {
                if (obj.IsSet == true)
                {
                    IsOn = obj.PlayChainSawMotion;
                }
            });

            setSawRotationOnOff(IsOn);
        }
        /// <summary>
        /// モーションをポーズさせるかどうか
        /// </summary>
        private void setPauseMotion(bool isPause)
        {
            if (Motion != null)
            {
                if (isPause == true)
                {
                    Motion.PlaySpeed = 0.0f;
                }
                else
                {
                    Motion.PlaySpeed = OriginalMotionPlaySpeed;
                }
            }
        }

        /// <summary>
        /// ノコギリ片面をぐるぐるするモーションをさせるかどうか
        /// </summary>
        private void setSawRotationOnOff(bool isOn)
        {
            if (IsSawRotating != isOn)
            {
                // Runs only on a change, so the play speed is not rewritten every frame.
                setPauseMotion(isOn == false);

                IsSawRotating = isOn;
            }
        }
    }
}
