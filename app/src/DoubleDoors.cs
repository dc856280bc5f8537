/*
 * Groups the DoorPush components found in this object's children so they act as a pair. The group
 * counts as locked if any one door is locked, and an interaction on one door is relayed to the
 * others. IsLittleOpenSync is set in data and only exposed here.
 */
namespace app {
public class DoubleDoors : DoomsBehavior {
    private DoorPush[] Doors;

    [via.attribute.DataMemberAttribute] [via.attribute.DescriptionAttribute("チョイ開けを同期するか")]
    private bool IsLittleOpenSync;
    public bool isLocked {
        get {
            foreach (DoorPush d in Doors) {
                if (d.isLocked) return true;
            }
            return false;
        }
    }
    public bool isLittleOpenSync {
        get { return IsLittleOpenSync; }
    }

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
    /// <summary>
    /// The interacted door is skipped, so each other door receives setInteract once for this user.
    /// </summary>
    public void notifyInteract(DoorPush interactedDoor, via.GameObject userObject) {
        foreach (var d in Doors) {
            if (d != interactedDoor) d.setInteract(userObject, true, true);
        }
    }

    ////////////////////////////////////////////////////////////////
    /// privateメソッド
    ////////////////////////////////////////////////////////////////

    private void gatherComponents() {
        Doors = Util.getComponentsInChildren<DoorPush>(base.GameObject);
    }
    private void releaseComponents() {
        Doors = null;
    }
}
}
