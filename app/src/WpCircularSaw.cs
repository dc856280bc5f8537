/*
 * Circular saw weapon whose blade spin rate ramps between 0 and 1. The ramp follows rotateBlade
 * each frame, rising over AccelSec and falling over DecelSec, and the result is fed to the motion
 * as a variable. At 60 fps each frame adds about 0.083, reaching full speed in 12 frames. Slowing
 * down removes about 0.033 per frame, stopping in 30 frames.
 */
using via;
using static app.CharacterDefine;

namespace app
{
    /// <summary>
    /// 丸ノコ
    /// </summary>
    [via.attribute.MenuCategoryAttribute("Behavior/Weapons")]
    public class WpCircularSaw : Weapon, IHasRotationSaw
    {
        private static class MotionVariable
        {
            /// <summary>
            /// 刃の回転率
            /// </summary>
            public static readonly uint fRotationSpeedRate = via.str.makeHash("fRotationSpeedRate");
        }

        /// <summary>
        /// 刃を回転させる
        /// </summary>
        public bool rotateBlade { get; set; }

        private float RotationSpeedRate; //刃回転率 0:稼働していない 1:稼働完了
        private const float AccelSec = 0.2f; //アクセルを踏んでから100%出るまで0.2秒
        private const float DecelSec = 0.5f; //完全回転の状態から刃が止まるまで0.5秒で減速させる


        public override void update()
        {
            base.update();

            //回転率更新
            if (rotateBlade)
            {
                RotationSpeedRate += Application.ElapsedSecond / AccelSec;
            }
            else
            {
                RotationSpeedRate -= Application.ElapsedSecond / DecelSec;
            }
            // The clamp keeps the rate from overshooting when a frame's step passes 0 or 1.
            RotationSpeedRate = math.clamp(RotationSpeedRate, 0, 1);

            setMotionVariable(MotionVariable.fRotationSpeedRate, RotationSpeedRate);
        }

        /// <summary>
        /// 歯車回転方向計算させる場所
        /// </summary>
        public via.vec3 getSawRotationVec(via.vec3 pos)
        {
            //回転方向
            return MathEx.multiplyNormal(GameObject.Transform.WorldMatrix, vec3.AxisZ);
        }
    }
}
