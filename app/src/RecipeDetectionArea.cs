/*
 * Tells a player-order component when something enters or leaves this area. Contact calls the
 * enter notification and separation calls the exit one, each only when the other collidable's
 * object yields an IPlayerOrder.
 */
using via;
using via.physics;

namespace app
{
    public class RecipeDetectionArea : Behavior, IColliders
    {
        public void onContact(CollisionInfo collisionInfo)
        {
            IPlayerOrder plOrder = Util.getCharacterOrder<IPlayerOrder>(collisionInfo.CollidableB.GameObject);

            if(plOrder != null)
            {
                plOrder.notifyEnterRecipeDetectionArea();
            }
        }

        /// <summary>
        /// Ongoing overlap is ignored; only entering and leaving are reported.
        /// </summary>
        public void onOverlapping(CollisionInfo collisionInfo) {}

        public void onSeparate(CollisionInfo collisionInfo)
        {
            IPlayerOrder plOrder = Util.getCharacterOrder<IPlayerOrder>(collisionInfo.CollidableB.GameObject);

            if(plOrder != null)
            {
                plOrder.notifyExitRecipeDetectionArea();
            }
        }
    }
}
