/*
 * Move goal whose target is a fixed world position given at construction.
 */
using via;
using app.AI;

namespace app.Em3600.Goal
{
    public class MoveToPosition : MoveToBase
    {
        public MoveToPosition(vec3 targetPos)
        {
            aiTarget = new AITarget();
            aiTarget.TargetPos = targetPos;
        }
    }
}
