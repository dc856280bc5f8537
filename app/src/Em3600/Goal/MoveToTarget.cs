/*
 * Move goal that follows a game object, optionally at an offset; the parameterless constructor
 * assigns no target.
 */
using via;
using app.AI;

namespace app.Em3600.Goal
{
    public class MoveToTarget : MoveToBase
    {
        public MoveToTarget()
        { }

        public MoveToTarget(GameObject targetObj)
        {
            aiTarget = new AITarget();
            aiTarget.TargetObj = targetObj;
        }

        public MoveToTarget(GameObject targetObj, vec3 offset)
		: this(targetObj)
        {
            aiTarget.OffsetPos = offset;
        }
    }
}
