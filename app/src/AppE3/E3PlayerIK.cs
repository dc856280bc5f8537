/*
 * Drives the player's upper body toward a camera and a hand target on each late update. awake
 * resolves the referenced objects and creates a spine solver and an arm solver on this object's
 * skeleton. start fills a missing camera from the first E3CameraSwitch in the scene and a missing
 * hand reference from a child named TrackingTarget. lateUpdate records the animated hand matrices
 * and runs the spine solver first, so the arm solver sees the turned body. It then copies all
 * settings into the arm solver and runs it.
 */
using via;
using via.attribute;
using via.motion;
using app;

namespace AppE3
{
    /// <summary>
    /// アクション判定用スクリプト.
    /// 
    /// IKモーションによる体の可動調整をおこなう
    /// </summary>
    public class E3PlayerIK : via.Behavior
    {
        /// <summary>
        /// Used to capture each hand's world matrix before any IK runs.
        /// </summary>
        private uint _LHandHash = via.str.makeHash("L_Hand");
        private uint _RHandHash = via.str.makeHash("R_Hand");

        private readonly string _NameTrackingObject = "TrackingTarget";

        /// <summary>
        /// 全てのブレンド率
        /// </summary>
        [SliderAttribute(0, 1)]
        [DescriptionAttribute("IK全てのブレンド率")]
        public float BlendRate;

        /// <summary>
        /// 体用IKブレンド率
        /// </summary>
        [SliderAttribute(0, 1)]
        [DescriptionAttribute("体用IKのブレンド率")]
        public float SpineBlendRate = 1.0f;

        /// <summary>
        /// 腕用IKブレンド率
        /// </summary>
        [SliderAttribute(0, 1)]
        [DescriptionAttribute("腕用IKのブレンド率")]
        public float ArmBlendRate = 1.0f;

        /// <summary>
        /// カメラGameObject（このスクリプトにアタッチされるオブジェクトに指定）
        /// </summary>
        [DescriptionAttribute("カメラGameObject")]
        public GameObjectRef Camera;

        /// <summary>
        /// 開発用 手の位置用のGameObject（このスクリプトにアタッチされるオブジェクトに指定）
        /// </summary>
        [DescriptionAttribute("開発用 手の位置用のGameObject")]
        public GameObjectRef HandRefPos;
        
        /// <summary>
        /// 手の位置 HandRefPosがセットされている場合にはそちらが優先される 
        /// </summary>
        [DescriptionAttribute("手の位置 HandRefPosがセットされている場合にはそちらが優先される")]
        public vec3 HandPos;

        /// <summary>
        /// Chooses the arm solver mode: true uses the full effector matrix with twist limiting,
        /// false only its position.
        /// </summary>
        [DescriptionAttribute("手の向き補正")]
        public bool HandDirection;

        /// <summary>
        /// 手から先の長さ
        /// </summary>
        [DescriptionAttribute("手首からのエフェクタ距離")]
        public float EffectorOffset = 0.1f;

        /// <summary>
        /// 手首のねじれ
        /// </summary>
        [DescriptionAttribute("手のひねり制限")]
        public float HandTwistLimitDegree = 180.0f;

        /// <summary>
        /// 手のダンピング開始位置（長さの割合）
        /// </summary>
        [SliderAttribute(0.9, 1.0)]
        [DescriptionAttribute("手の位置ダンピング開始位置（長さの係数）")]
        public float HandDumpingStart = 0.98f;

        /// <summary>
        /// 手の長さの倍率
        /// </summary>
        [SliderAttribute(0.9, 1.0)]
        [DescriptionAttribute("手の長さの係数")]
        public float ArmLengthCoef = 0.995f;

        /// <summary>
        /// 手のダンピング影響距離
        /// </summary>
        [SliderAttribute(0.0, 0.5)]
        [DescriptionAttribute("手の位置ダンピング計算影響距離")]
        public float HandDumpingEffDistance = 0.10f;

        /// <summary>
        /// Forwarded to the arm solver's DebugDraw property each frame.
        /// </summary>
        [DescriptionAttribute("これはデバッグ描画用のフラグやで")]
        [VolatileDataMember]
        public bool DebugDrawHandPos;
        /// <summary>
        /// Forwarded to the arm solver each frame; 1 makes its matrix mode blend from the captured
        /// pre-IK hand matrices.
        /// </summary>
        public int Test = 0;

        E3PlayerSpineIK _Spine;
        E3PlayerArmIK _Arm;
        
        [DescriptionAttribute("カメラGameObject")]
        private via.GameObject CameraLocal;

        [DescriptionAttribute("開発用 手の位置用のGameObject")]
        private via.GameObject HandRefPosLocal;

        public override void awake()
        {
            CameraLocal = Camera.Target;
            HandRefPosLocal = HandRefPos.Target;
            // Player is this object, so both solvers pose the skeleton this behavior is attached
            // to.
            _Spine = new E3PlayerSpineIK() { Camera = CameraLocal, Player = GameObject };
            _Arm = new E3PlayerArmIK() { Player = GameObject };
        }

        public override void start()
        {
            base.start();
            // A null camera is looked up in the scene and handed to the spine solver; if it is
            // still null, start returns before the hand reference lookup.
            if (null == CameraLocal)
            {
                // カメラ設定
                CameraLocal = SceneManager.CurrentScene.findComponents<E3CameraSwitch>()[0].GameObject;
                _Spine.Camera = CameraLocal;
                if (null == CameraLocal)
                {
                    return;
                }
            }
            
            if (null == HandRefPosLocal)
            {
                // ハンドモーションのトラッキング位置を取得
                HandRefPosLocal = Util.findChild(GameObject, _NameTrackingObject);
            }
        }

        public override void lateUpdate()
        {
            // The overall blend is clamped to 0..1 and multiplied into each solver's own clamped
            // rate; e.g. 0.5 overall with 0.8 for the arm gives an arm BlendRate of 0.4.
            var blend = (float)math.clamp(BlendRate, 0.0f, 1.0f);
            var lHand = GameObject.Transform.getJointByHash(_LHandHash);
            // Captured before either solver changes the skeleton, so these are the animated hand
            // poses; a missing joint keeps the previous frame's value.
            if (lHand != null)
            {
                _Arm.LHandOrginalMat = lHand.WorldMatrix;
            }
            var rHand = GameObject.Transform.getJointByHash(_RHandHash);
            if (rHand != null)
            {
                _Arm.RHandOriginalMat = rHand.WorldMatrix;
            }
            // The spine solver returns early when this product is 0.
            _Spine.BlendRate = blend * (float)math.clamp(SpineBlendRate, 0.0f, 1.0f);
            _Spine.resolve();

            _Arm.Test = Test;
            _Arm.BlendRate = blend * (float)math.clamp(ArmBlendRate, 0.0f, 1.0f);
            // Degrees are converted to radians; the default of 180 disables twist limiting,
            // because the arm solver limits only below pi.
            _Arm.TwistLimit = (float)math.deg2rad(HandTwistLimitDegree);
            _Arm.LengthCoef = ArmLengthCoef;
            _Arm.DumpingStartCoef = HandDumpingStart;
            _Arm.DumpingEffRange = HandDumpingEffDistance;
            // A hand reference object supplies the full effector matrix. Otherwise HandPos becomes
            // the translation of an identity matrix, so matrix mode follows an identity
            // orientation.
            if (HandRefPosLocal != null)
            {
                _Arm.HandEffMat = HandRefPosLocal.Transform.WorldMatrix;
            }
            else
            {
                mat4 mat = mat4.Identity;
                mat.m3 = new vec4(HandPos, 1);
                _Arm.HandEffMat = mat;
            }
            if (HandDirection)
            {
                _Arm.Mode = E3PlayerArmIK.HandMode.Mat;
            }
            else
            {
                _Arm.Mode = E3PlayerArmIK.HandMode.Pos;
            }
            _Arm.DebugDraw = DebugDrawHandPos;
            _Arm.resolve();
        }
    }
}
