/*
 * Base class for area-hit reactions: both IAreaHitAction callbacks receive the GameObject entering
 * or leaving the area and do nothing by default, so subclasses override only the ones they need.
 */
using app;
using app.AI;
using via;
using via.navigation;

namespace app.AI
{
    public abstract class AIAreaHitAction : DoomsBehavior, IAreaHitAction
    {
        /// <summary>
        /// エリアへの入場した時のアクション
        /// </summary>
        /// <param name="targetGameObject"></param>
        public virtual void actionInAreaHit(GameObject targetGameObject)
        {
        }

        /// <summary>
        /// エリアから退場した時のアクション
        /// </summary>
        /// <param name="targetGameObject"></param>
        public virtual void actionOutAreaHit(GameObject targetGameObject)
        {
        }
    }
}
