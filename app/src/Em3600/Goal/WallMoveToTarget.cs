/*
 * Adds WallMoveToBase constructors that set the target object, optionally followed by an offset on
 * the AI target.
 */
using via;
using via.motion;
using via.navigation;


namespace app.Em3600.Goal {

    /// <summary>
    /// 壁移動ゴール ターゲット用
    /// </summary>
    public class WallMoveToTarget : WallMoveToBase
    {
        public WallMoveToTarget() : base() { }

        public WallMoveToTarget(GameObject targetObj) : base()
        {
            target = targetObj;
        }

        public WallMoveToTarget(GameObject targetObj, vec3 offset) : this(targetObj)
        {
            // The offset is applied after the chained constructor has set the target.
            aiTarget.OffsetPos = offset;
        }

    }
}
