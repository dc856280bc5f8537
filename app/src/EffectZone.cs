/*
 * Makes every Colliders component in the zone's transform hierarchy static, then runs doStart, the
 * hook that subclasses override in place of the sealed start.
 */
using via;
using via.attribute;
using via.physics;

namespace app
{
    [Browsable(false)]
    public class EffectZone : Zone
    {
        /// <summary>
        /// Sealed, so subclasses cannot skip the collider setup. doStart is called afterwards.
        /// </summary>
        public sealed override void start()
        {
            processColliders(GameObject.Transform);
            doStart();
        }

        protected virtual void doStart()
        {
        }

        /// <summary>
        /// Depth-first walk: a node without Colliders is skipped, but its children are still
        /// visited.
        /// </summary>
        private void processColliders(Transform parent)
        {
            var colliders = parent.GameObject.getComponent<Colliders>();
            if (colliders != null)
            {
                colliders.Static = true;
            }

            foreach (var c in parent.Children)
            {
                processColliders(c);
            }
        }
    }
}
