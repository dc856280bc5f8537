/*
 * Forwards each overlapping collision on this collider to the DoorPush found on a parent object,
 * and ignores contact and separation events. The DoorPush is looked up on awake and dropped on
 * destroy.
 */
using via.physics;

namespace app {
[via.attribute.MenuCategoryAttribute("Behavior/Props/Door/")]
public class DoorPushCollider : DoomsBehavior, IColliders {
    private DoorPush DoorPush;

    // 初期化
    protected override void doAwake() {
        base.doAwake();
        gatherComponents();
    }

    // 破棄
    protected override void doOnDestroy() {
        base.doOnDestroy();
        releaseComponents();
    }
    public void onContact(CollisionInfo collisionInfo) { }
    /// <summary>
    /// Does nothing when no parent object carries a DoorPush.
    /// </summary>
    public void onOverlapping(CollisionInfo collisionInfo) {
        if (DoorPush != null) {
            DoorPush.pushing(collisionInfo);
        }
    }
    public void onSeparate(CollisionInfo collisionInfo) { }

    ////////////////////////////////////////////////////////////////
    /// privateメソッド
    ////////////////////////////////////////////////////////////////

    private void gatherComponents() {
        DoorPush = Util.getComponentInParents<DoorPush>(base.GameObject);
    }
    private void releaseComponents() {
        DoorPush = null;
    }
}
}
