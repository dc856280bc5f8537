/*
 * Keeps a blend rate for the player's animation camera and adds rotation from motion joints onto
 * the player camera. Components are gathered on awake and joint indices are resolved on start, so
 * lateUpdate relies on both having run. Each lateUpdate ramps AnimationBlendRate toward 1 while
 * IsEnable is set and toward 0 otherwise. Then, when both camera and motion exist, it
 * pre-multiplies the camera rotation by the animated local rotations of the CamAdd_A and CamAdd_D
 * joints.
 */
using via;
using via.attribute;
using via.motion;

namespace app
{
    /// <summary>
    /// プレイヤーアニメーションカメラ
    /// </summary>
    public class PlayerAnimationCamera : DoomsBehavior
    {
        /// <summary>アニメーションカメラ開始の補間時間</summary>
        [DescriptionAttribute("アニメーションカメラ開始の補間時間")]
        [DataMember]
        private float AnimationInSec = 0.1f;

        /// <summary>アニメーションカメラ終了の補間時間</summary>
        [DescriptionAttribute("アニメーションカメラ終了の補間時間")]
        [DataMember]
        private float AnimationOutSec = 0.2f;

        /// <summary>アニメーション効果の有効化</summary>
        public bool IsEnable
        {
            get;
            set;
        }

        /// <summary>カメラ</summary>
        private Camera Camera;

        /// <summary>モーション</summary>
        private Motion Motion;

        /// <summary>カメラジョイントローカルの回転</summary>
        private Quaternion CameraJointLocalRotation = Quaternion.Identity;

        /// <summary>アニメーションレート(0〜1)</summary>
        private float AnimationBlendRate;

        /// <summary>カメラジョイントの回転</summary>
        private Joint CameraJoint;

        /// <summary>カメラジョイントの回転ビットセット</summary>
        private int CameraMotionJointIndex = 0;

        /// <summary>ダメージカメラレイヤー</summary>
        private TreeLayer DamageCameraLayer;

        /// <summary>
        /// Motion joint indices for the CamAdd_A and CamAdd_D joints, resolved in doStart; they
        /// stay 0 when there is no Motion component.
        /// </summary>
        private int CamAddAJointIndex = 0;
        private int CamAddDJointIndex = 0;

        /// <summary>
        /// awake
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();

            this.gatherComponents();
        }

        /// <summary>
        /// start
        /// </summary>
        protected override void doStart()
        {
            base.doStart();
            this.CameraJoint = this.GameObject.Transform.getJointByHash(PlayerJoint.Hash.Cam);
            
            if (this.Motion != null)
            {
                this.CameraMotionJointIndex = this.Motion.getJointIndexByNameHash(PlayerJoint.Hash.Cam);
                this.CamAddAJointIndex = this.Motion.getJointIndexByNameHash(PlayerJoint.Hash.CamAdd_A);
                this.CamAddDJointIndex = this.Motion.getJointIndexByNameHash(PlayerJoint.Hash.CamAdd_D);

                // Layer 6 is read only when there are at least seven layers, which keeps the index
                // in range; otherwise DamageCameraLayer stays null.
                uint layerCnt = this.Motion.getLayerCount();
                // ダメージカメラレイヤー
                if (6 < layerCnt)
                {
                    this.DamageCameraLayer = this.Motion.Layer[6];
                }
            }
        }

        /// <summary>
        /// last update 
        /// </summary>
        public override void lateUpdate()
        {
            base.lateUpdate();

            // アニメーションレートを更新する
            if (this.IsEnable)
            {
                if (this.AnimationInSec > 0.0f)
                {
                    // The rate rises linearly. With AnimationInSec at 0.1 and a 1/60 second frame
                    // it gains about 0.167 per frame and reaches 1 after six frames. A zero or
                    // negative duration jumps straight to 1.
                    this.AnimationBlendRate += Application.ElapsedSecond / this.AnimationInSec;
                }
                else
                {
                    this.AnimationBlendRate = 1.0f;
                }

                // アニメーションジョイントの初期ローカル回転を記録しておく
                if (this.CameraJoint != null)
                {
                    // The local rotation is sampled on every frame while enabled, so it follows
                    // the latest pose rather than the pose at enable time.
                    this.CameraJointLocalRotation = this.CameraJoint.LocalRotation;
                }
            }
            else
            {
                if (this.AnimationOutSec > 0.0f)
                {
                    // With AnimationOutSec at 0.2 and a 1/60 second frame, the rate drops about
                    // 0.083 per frame and reaches 0 after twelve frames.
                    this.AnimationBlendRate -= Application.ElapsedSecond / this.AnimationOutSec;
                }
                else
                {
                    this.AnimationBlendRate = 0.0f;
                }
            }
            // Clamping keeps the rate within 0 to 1 when a long frame overshoots, so a ramp in the
            // other direction starts from the bound.
            this.AnimationBlendRate = math.clamp(this.AnimationBlendRate, 0.0f, 1.0f);

            if (this.Camera != null && this.Motion != null)
            {
                //カメラ回転の加算アニメーションを行う
                if( this.Motion.isRotationAnimated( this.CamAddAJointIndex ) ) {
                    // A joint's rotation is applied only when that joint is rotation-animated this
                    // frame, multiplied on the left of the camera's current rotation. CamAdd_A is
                    // applied before CamAdd_D, so the D rotation ends up outermost.
                    this.Camera.GameObject.Transform.Rotation
                        = this.Motion.getLocalRotation( this.CamAddAJointIndex ) * this.Camera.GameObject.Transform.Rotation;
                }
                if( this.Motion.isRotationAnimated( this.CamAddDJointIndex ) ) {
                    this.Camera.GameObject.Transform.Rotation
                        = this.Motion.getLocalRotation( this.CamAddDJointIndex ) * this.Camera.GameObject.Transform.Rotation;
                }
            }
        }

        /// <summary>
        /// destroy
        /// </summary>
        protected override void doOnDestroy()
        {
            base.doOnDestroy();
            this.releaseComponents();
        }

        /// <summary>
        /// コンポーネント収集
        /// </summary>
        private void gatherComponents()
        {
            // The camera comes from the PlayerCamera component on the same object. Without that
            // component, Camera stays null and lateUpdate skips the added rotation.
            var playerCamera = this.GameObject.getComponent<PlayerCamera>();
            if (playerCamera != null)
            {
                this.Camera = playerCamera.camera;
            }

            this.Motion = this.GameObject.getComponent<Motion>();
        }

        /// <summary>
        /// コンポーネント開放
        /// </summary>
        private void releaseComponents()
        {
            this.Camera = null;
            this.Motion = null;
        }
    }

}
