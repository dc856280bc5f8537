/*
 * Connects a button to an Elevator found through an object reference and answers whether its floor
 * is enabled, whether the elevator is security locked, and whether the car is at its floor.
 * Elevator.buttonSetup drives setInteractEnable and setLightState on every button, and
 * setFloorInfo rewrites FloorID on XOR inside buttons. callElevator hands FloorID to
 * Elevator.moveFloor. The light FSM is looked up once in doAwake.
 */
namespace app {
public class ElevatorButton : DoomsBehavior {
    [via.attribute.DataMemberAttribute]
    private via.GameObjectRef ElevatorObjRef = default(via.GameObjectRef);
    [via.attribute.DataMemberAttribute]
    private via.GameObjectRef InteractObjRef = default(via.GameObjectRef);
    /// <summary>
    /// This is the floor passed to moveFloor. For XOR buttons the elevator switches it to B1F while
    /// the car is at 1F and back to 1F otherwise.
    /// </summary>
    public Elevator.Floor FloorID = Elevator.Floor.Floor_1F;
    public bool IsXORButton;
    public bool IsUseLightFsm = false;
    [via.attribute.DataMemberAttribute]
    private via.GameObjectRef LightFsmObjRef = default(via.GameObjectRef);
    public bool IsInsideButton;

    private via.GameObject ElevatorObj;
    private Elevator MyElevator;
    /// <summary>
    /// The lookup is cached after the first time the target resolves. While the target is
    /// unresolved it is retried on every access.
    /// </summary>
    public Elevator Elevator {
        get {
            if(ElevatorObj == null) {
                ElevatorObj = ElevatorObjRef.Target;
                if(ElevatorObj == null) { MyElevator = null; return null; }
                MyElevator = ElevatorObj.getComponent<Elevator>();
            }
            return MyElevator;
        }
    }

    private via.fsm.Fsm LightFsm;

    /// <summary>
    /// All three getters return false when no elevator resolves, so an unlinked button reads as
    /// unused, unlocked and not at its floor.
    /// </summary>
    public bool IsUse {
        get {
            if (Elevator == null) return false;
            return Elevator.isUseFloor(FloorID);
        }
    }
    public bool IsSecurityLock {
        get {
            if (Elevator == null) return false;
            return Elevator.IsSecurityLock;
        }
    }

    public bool IsSameFloor {
        get {
            if (Elevator == null) return false;
            if (Elevator.CurrentFloor == FloorID) return true;
            return false;
        }
    }

    public class StateName {
        public const string SwitchOn = "SwitchOn";
        public const string LightOn = "LightOn";
        public const string LightOff = "LightOff";
    }
    /// <summary>
    /// Each value maps to the FSM state of the same name in setLightState.
    /// </summary>
    public enum LightState {
        LightOff = 0,
        LightOn = 1,
        SwitchOn = 2,
    }

    /// <summary>
    /// Hides and stops the interact object instead of destroying it, so it can be enabled again
    /// later.
    /// </summary>
    public void setInteractEnable(bool enable) {
        via.GameObject go = InteractObjRef.Target;
        if (go != null) {
            go.UpdateSelf = enable;
            go.DrawSelf = enable;
        }
    }

    public void callElevator() {
        // No lock check happens here. moveFloor sets IsMove and may take the accident route
        // instead of FloorID.
        Elevator.moveFloor(FloorID);
    }

    /// <summary>
    /// Once the light is in SwitchOn it stays latched and ignores all later requests.
    /// </summary>
    public void setLightState(LightState state) {
        if (!IsUseLightFsm || LightFsm == null) return;
        if (LightFsm.getCurrentState(0) == "SwitchOn") return;
        switch (state) {
            case LightState.LightOff: LightFsm.setCurrentState("LightOff"); break;
            case LightState.LightOn: LightFsm.setCurrentState("LightOn"); break;
            case LightState.SwitchOn: LightFsm.setCurrentState("SwitchOn"); break;
        }
    }

    protected override void doAwake() {
        base.doAwake();
        // LightFsm stays null when the flag is off or the target is missing, which turns
        // setLightState into a no-op.
        if (IsUseLightFsm) {
            via.GameObject obj = LightFsmObjRef.Target;
            if (obj) {
                LightFsm = obj.getSameComponent<via.fsm.Fsm>();
            }
        }
    }
}
}
