/*
 * Binds this boss's grab of the player to the ThrowingToLeft motion tag. Entering the tag logs a
 * message, and while the tag runs, the wall-hit check is updated with the tag's layer.
 */
using via;
using via.attribute;
using via.motion;

namespace app
{
    /// <summary>ボス（デーモン）用プレイヤー掴まれ処理</summary>
    [MenuCategory("Behavior/Player/")]
    public class PlayerGrappleEm0000 : PlayerGrappleBase
    {
        /// <summary>
        /// awake
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();
            addProcess(processThrowingToLeft);
        }

        /// <summary>
        /// throwing from the right hand to left wall
        /// </summary>
        /// <param name="param"></param>
        protected void processThrowingToLeft(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em0000Grapple.Hash.Tag.ThrowingToLeft);
            param.Enter = arg => {
                debug.infoLine("player throw start");
            };
            param.RunFull = arg => {
                // The layer index of the running tag is passed to the base class's wall check.
                this.updateCheckHitWall(arg.LayerIndex);
            };
        }
    }
}
