/*
 * Registers motion tag handlers for the start, loop and end phases of this boss's throw, each tied
 * to its own tag hash. Every Enter, Run and Exit callback is empty, so while these tags play, this
 * class adds no work beyond the registration itself.
 */
using via.attribute;
using via.motion;

namespace app
{
    /// <summary>ボス（プレジデント）用プレイヤー掴まれ処理</summary>
    [MenuCategory("Behavior/Player/")]
    public class PlayerGrappleEm0010 : PlayerGrappleBase
    {
        /// <summary>
        /// awake
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();
            // Each handler method fills in the parameter object it receives; the tag hash it adds
            // decides which motion tag its callbacks are bound to.
            addProcess(processThrowStart);
            addProcess(processThrowLoop);
            addProcess(processThrowEnd);
        }

        /// <summary>
        /// throwing start
        /// </summary>
        /// <param name="param"></param>
        protected void processThrowStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em0010Grapple.Hash.Tag.ThrowStart);
            // Empty callbacks are still assigned, so the tag is bound but does nothing on enter,
            // run or exit.
            param.Enter = arg => {
            };
            param.Run = arg => {
            };
            param.Exit = arg => {
            };
        }

        /// <summary>
        /// throwing loop
        /// </summary>
        /// <param name="param"></param>
        protected void processThrowLoop(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em0010Grapple.Hash.Tag.ThrowLoop);
            param.Enter = arg => {
            };
            param.Run = arg => {
            };
            param.Exit = arg => {
            };
        }

        /// <summary>
        /// throwing end
        /// </summary>
        /// <param name="param"></param>
        protected void processThrowEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em0010Grapple.Hash.Tag.ThrowEnd);
            param.Enter = arg => {
            };
            param.Run = arg => {
            };
            param.Exit = arg => {
            };
        }
    }
}
