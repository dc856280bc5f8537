/*
 * Registers a handler with the GameEventActionController at start, so the EnableDamageFromJack
 * motion tag enables a collider request set.
 */
using via.physics;

namespace app
{
    public class Em6100InGarage : DoomsBehavior
    {
        private static readonly uint EnableDamageFromJack = MotionDelegate.makeHash("EnableDamageFromJack");

        /// <summary>
        /// Request set index passed to registerRequestSet.
        /// </summary>
        private static readonly uint DamageID = 0u;

        private RequestSetCollider RequestSet;

        protected override void doStart()
        {
            base.doStart();
            RequestSet = base.GameObject.getComponent<RequestSetCollider>();
            GameEventActionController component = base.GameObject.getComponent<GameEventActionController>();
            if (component != null)
            {
                component.addProcess(processEnableDamage);
            }
        }

        private void processEnableDamage(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(EnableDamageFromJack);
            // Registers the set each time Run fires for the tag.
            param.Run = delegate
            {
                RequestSet.registerRequestSet(DamageID);
            };
        }
    }
}
