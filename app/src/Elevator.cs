/*
 * Drives an elevator car whose inner door and per-floor outer doors are separate FSMs kept in
 * matching states, with floor requests, locks and auto-close. doLateUpdate polls AreaHitManager
 * for players and enemies in four areas, and doUpdate uses those flags to open the doors, run the
 * close timer and refresh the floor panels. setFloorInfo picks the outer door FSM for the current
 * floor, and the door methods act on the inner FSM plus that one unless IsSingleDoor is set. The
 * security lock lives in a separate state FSM that initialize reads.
 */
using System.Collections.Generic;
using via.fsm;
using System;

namespace app {
// オートクローズを搭載 & 扉の数可変化 & エリアヒット置き換え
public class Elevator : DoomsUpdater {
    // 前扉
    [via.attribute.DataMemberAttribute]
    private via.GameObjectRef InDoorObj = default(via.GameObjectRef);
    // 室内エリア
    [via.attribute.DataMemberAttribute]
    private via.GameObjectRef InsideCheckAreaObj = default(via.GameObjectRef);
    // 閉め初動制御エリア
    [via.attribute.DataMemberAttribute]
    private via.GameObjectRef CloseCheckAreaObj = default(via.GameObjectRef);
    // 閉め初動制御_裏扉版
    [via.attribute.DataMemberAttribute]
    private via.GameObjectRef CloseBackCheckAreaObj = default(via.GameObjectRef);
    // 開展開エリア
    [via.attribute.DataMemberAttribute]
    private via.GameObjectRef OpenCheckAreaObj = default(via.GameObjectRef);
    // 前扉の制御Fsm
    [via.attribute.DataMemberAttribute]
    private via.GameObjectRef StateFsmObj = default(via.GameObjectRef);

    /// <summary>
    /// Bit mask of usable floors, with one bit per Floor value named through FloorNames: bit 0 is
    /// Floor_4F and bit 5 is Floor_B2F.
    /// </summary>
    [via.attribute.BitsValueAttribute("FloorNames")]
    [via.attribute.DataMemberAttribute]
    private uint UseFloor;
    [via.attribute.DataMemberAttribute]
	private bool IsDefaultSecurityLock;
    [via.attribute.DataMemberAttribute]
	private bool IsSingleDoor;
    [via.attribute.DataMemberAttribute]
	private bool IsAlwaysUse;
    [via.attribute.DataMemberAttribute]
	private bool IsUseFloorPanel;

    [via.attribute.DataMemberAttribute]
    private List<FloorSetting> FloorSettings = new List<FloorSetting>();

    /// <summary>
    /// These are found in gatherComponents. OutDoorFsm is instead chosen per floor by setFloorInfo
    /// and stays null until a matching setting is found.
    /// </summary>
    private via.fsm.Fsm ElevatorFsm;
    private via.fsm.Fsm InDoorFsm;
    private via.fsm.Fsm OutDoorFsm;
    private via.fsm.Fsm StateFsm;

    private AreaHitObj InsideCheckArea;
    private AreaHitObj CloseCheckArea;
    private AreaHitObj CloseBackCheckArea;
    private AreaHitObj OpenCheckArea;

    private bool isLock = false;
    private bool isSecurityLock = false;
    /// <summary>
    /// Setting IsLock refreshes the buttons. Clearing it also ends IsMove, which stops the
    /// height-based floor tracking in updateRealTimeFloor.
    /// </summary>
    public bool IsLock {
        get { return isLock; }
        set {
            isLock = value;
            if (!isLock) IsMove = false;
            buttonSetup();
        }
    }
    /// <summary>
    /// IsAlwaysUse forces the getter to false whatever the stored flag is. Setting the lock
    /// switches StateFsm between SecurityLock and Default, and clearing it also runs
    /// unlockElevator.
    /// </summary>
    public bool IsSecurityLock {
        get {
            if (IsAlwaysUse) return false;
            return isSecurityLock;
        }
        set {
            isSecurityLock = value;
            if (isSecurityLock) {
                if (StateFsm) StateFsm.setCurrentState("SecurityLock");
            } else {
                if (StateFsm) StateFsm.setCurrentState("Default");
                unlockElevator();
            }
            buttonSetup();
        }
    }
    public bool IsMove { get; set; }

    public bool IsEnemyInside { get; set; }
    public bool IsPlayerInside { get; set; }
    public bool IsCharacterInside { get; set; }
    public bool IsCloseAreaIn { get; set; }
    public bool IsCloseBackAreaIn { get; set; }
    public bool IsOpenAreaIn { get; set; }
    /// <summary>
    /// RealTimeFloor is what the panels show: CurrentFloor while idle, or a floor estimated from
    /// the car height while IsMove is set. PrevRealTimeFloor limits panel updates to actual
    /// changes.
    /// </summary>
    public Floor CurrentFloor { get; private set; }
    private Floor RealTimeFloor = Floor.Floor_1F;
    private Floor PrevRealTimeFloor = Floor.Floor_1F;
    public bool IsAccidentReady { get; set; }

    private bool isInitialize = false;

    /// <summary>
    /// Counts how long the doors have stood fully open with nobody inside. doUpdate resets it
    /// otherwise and calls closeDoor when CloseInterval elapses.
    /// </summary>
    private TinyTimer CloseTimer = new TinyTimer();
    private static readonly float CloseInterval = 5.0f;

    /// <summary>
    /// Values run downward from the top floor, so a larger value is a lower floor.
    /// updateRealTimeFloor and isUseFloor both rely on this order.
    /// </summary>
    public enum Floor {
        Floor_4F = 0,
        Floor_3F = 1,
        Floor_2F = 2,
        Floor_1F = 3,
        Floor_B1F = 4,
        Floor_B2F = 5,
    }

    public enum DoorAngleType {
        Front = 0,
        Back = 1,
    }

    public class StateName {
        public const string SecurityLock = "SwitchOn";
        public const string Initialize = "LightOn";
        public const string Default = "LightOff";
    }

    [via.attribute.IgnoreDataMemberAttribute]
    [via.attribute.BrowsableAttribute(false)]
    public string[] FloorNames { get { return Enum.GetNames(typeof(Floor)); } }


    public class FloorSetting {
        public Floor FloorID = Floor.Floor_1F;
        public via.GameObjectRef InButtonObjRef = default(via.GameObjectRef);
        public via.GameObjectRef OutButtonObjRef = default(via.GameObjectRef);
        public via.GameObjectRef OutDoorObjRef = default(via.GameObjectRef);
        public via.GameObjectRef FloorPanelObjRef = default(via.GameObjectRef);
        public DoorAngleType DoorAngle;
    }

    /// <summary>
    /// When the floor changes, buttons flagged IsXORButton are retargeted: at Floor_1F they point
    /// to Floor_B1F, and elsewhere to Floor_1F. For a double-door car, the outer door FSM of the
    /// matching floor becomes OutDoorFsm.
    /// </summary>
    public void setFloorInfo(Floor floorID) {
        bool change = false;
        if (CurrentFloor != floorID) change = true;
        CurrentFloor = floorID;
        foreach (FloorSetting f in FloorSettings) {
            if (change)
                if (f.InButtonObjRef.Target.getComponent<ElevatorButton>().IsXORButton)
                    if (CurrentFloor == Floor.Floor_1F)
                        f.InButtonObjRef.Target.getComponent<ElevatorButton>().FloorID = Floor.Floor_B1F;
                    else f.InButtonObjRef.Target.getComponent<ElevatorButton>().FloorID = Floor.Floor_1F;
            if (f.FloorID == CurrentFloor && !IsSingleDoor)
                if (f.OutDoorObjRef.Target)
                    OutDoorFsm = f.OutDoorObjRef.Target.getSameComponent<via.fsm.Fsm>();
        }
    }

    /// <summary>
    /// forceOpen bypasses both locks but not the other checks. The doors must report CloseEnd (or
    /// CloseEndBack) before Open or OpenBack is set.
    /// </summary>
    public bool openDoor(bool forceOpen = false) {
        if (IsSecurityLock && !forceOpen) return false;
        if (IsLock && !forceOpen) return false;
        if (OutDoorFsm == null && !IsSingleDoor) return false;
        if (!checkDoorState("CloseEnd")) return false;
        setDoorState(getDoorAngleStateName("Open"));
        return true;
    }
    /// <summary>
    /// Unlike openDoor, this ignores the security lock. It refuses while an enemy is inside or
    /// while anyone stands in the close area on the side the current floor's door faces.
    /// </summary>
    public bool closeDoor() {
        if (OutDoorFsm == null && !IsSingleDoor) return false;
        if (IsLock) return false;
        if (IsEnemyInside) return false;
        if (isDoorAngleFront()) {
            if (IsCloseAreaIn) return false;
        } else {
            if (IsCloseBackAreaIn) return false;
        }
        setDoorState(getDoorAngleStateName("Close"));
        return true;
    }
    public bool checkOpen() {
        if (checkDoorState("OpenEnd")) return true;
        return false;
    }
    public bool checkClose() {
        if (checkDoorState("CloseEnd")) return true;
        return false;
    }
    /// <summary>
    /// Example: Floor_1F has value 3, so it tests mask 8; a UseFloor of 8 allows only Floor_1F.
    /// </summary>
    public bool isUseFloor(Floor floorID) {
        return ((UseFloor & (uint)(1 << (int)floorID)) != 0);
    }
    public void setUseFloor(uint useFloorData) {
        UseFloor = useFloorData;
        buttonSetup();
    }
    /// <summary>
    /// IsMove is set on both paths; within this class, only clearing IsLock resets it.
    /// </summary>
    public void moveFloor(Floor floorID) {
        IsMove = true;
        // With IsAccidentReady set and the player inside, the requested floor is ignored. The car
        // goes to Goto_Accident, the Floor_2F outer doors are put straight into OpenEnd, and the
        // flag is consumed so this happens once.
        if (IsAccidentReady && IsPlayerInside) {
            ElevatorFsm.setCurrentState("Goto_Accident");
        foreach (FloorSetting f in FloorSettings) {
            if (f.FloorID == Floor.Floor_2F && f.OutDoorObjRef.Target != null) {
                f.OutDoorObjRef.Target.getSameComponent<via.fsm.Fsm>().setCurrentState("OpenEnd");
            }
        }
            IsAccidentReady = false;
            return;
        }
        switch (floorID) {
            case Floor.Floor_B2F: ElevatorFsm.setCurrentState("Goto_B2F"); break;
            case Floor.Floor_B1F: ElevatorFsm.setCurrentState("Goto_B1F"); break;
            case Floor.Floor_1F: ElevatorFsm.setCurrentState("Goto_1F"); break;
            case Floor.Floor_2F: ElevatorFsm.setCurrentState("Goto_2F"); break;
            case Floor.Floor_3F: ElevatorFsm.setCurrentState("Goto_3F"); break;
            case Floor.Floor_4F: ElevatorFsm.setCurrentState("Goto_4F"); break;
            default: break;
        }
    }


    // 初期化
    protected override void doAwake() {
        base.doAwake();
        gatherComponents();
    }

    protected override void doStart() {
        base.doStart();
        initialize();
    }

    /// <summary>
    /// initialize is retried each frame until it completes, because StateFsm may have no state yet
    /// at start. Auto open and close are skipped while locked, or while a double-door car has no
    /// outer door FSM.
    /// </summary>
    protected override void doUpdate() {
        base.doUpdate();
        if (!isInitialize) initialize();
        updateRealTimeFloor();
        if (IsSecurityLock) return;
        if (IsLock) return;
        if (!IsSingleDoor && OutDoorFsm == null) return;

        if (IsOpenAreaIn) openDoor();

        // The close timer runs only while both doors are at OpenEnd and nobody is inside, so the
        // doors close one CloseInterval after the last character leaves.
        if (!checkDoorState("OpenEnd") || IsCharacterInside) CloseTimer.reset();
        if (CloseTimer.checkUpdate()) closeDoor();

    }

    /// <summary>
    /// Area flags are refreshed after the update, so doUpdate sees the previous frame's values.
    /// Under a security lock they keep their last values. The non-short-circuit | runs every query.
    /// </summary>
    protected override void doLateUpdate() {
        base.doLateUpdate();
        if (IsSecurityLock) return;
        IsOpenAreaIn = SingletonBehavior<AreaHitManager>.Instance.isStayAreaHitObj("Player", OpenCheckArea);
        IsCloseAreaIn =  SingletonBehavior<AreaHitManager>.Instance.isStayAreaHitObj("Player",CloseCheckArea) |
                         SingletonBehavior<AreaHitManager>.Instance.isStayAreaHitObj("Enemy", CloseCheckArea);
        IsCloseBackAreaIn = SingletonBehavior<AreaHitManager>.Instance.isStayAreaHitObj("Player", CloseBackCheckArea) | 
                         SingletonBehavior<AreaHitManager>.Instance.isStayAreaHitObj("Enemy", CloseBackCheckArea);
        IsEnemyInside = SingletonBehavior<AreaHitManager>.Instance.isStayAreaHitObj("Enemy", InsideCheckArea);
        IsPlayerInside = SingletonBehavior<AreaHitManager>.Instance.isStayAreaHitObj("Player", InsideCheckArea);
        IsCharacterInside = IsEnemyInside | IsPlayerInside;
    }

    ////////////////////////////////////////////////////////////////
    /// privateメソッド
    ////////////////////////////////////////////////////////////////
    private void gatherComponents() {

        // Each reference is optional here, and an unset one leaves its field null.
        if(InDoorObj.Target != null)
            InDoorFsm = InDoorObj.Target.getSameComponent<via.fsm.Fsm>();
        
        if (InsideCheckAreaObj.Target != null)
            InsideCheckArea = InsideCheckAreaObj.Target.getSameComponent<AreaHitObj>();
        if (CloseCheckAreaObj.Target != null)
            CloseCheckArea = CloseCheckAreaObj.Target.getSameComponent<AreaHitObj>();
        if (CloseBackCheckAreaObj.Target != null)
            CloseBackCheckArea = CloseBackCheckAreaObj.Target.getSameComponent<AreaHitObj>();
        if (OpenCheckAreaObj.Target != null)
            OpenCheckArea = OpenCheckAreaObj.Target.getSameComponent<AreaHitObj>();
        if (StateFsmObj.Target != null)
        StateFsm = StateFsmObj.Target.getSameComponent<via.fsm.Fsm>();
        ElevatorFsm = base.GameObject.getSameComponent<via.fsm.Fsm>();
    }

    /// <summary>
    /// Inner buttons are enabled only for used floors while IsLock is off. Outer buttons are lit
    /// unless security locked, and enabled only for used floors outside a security lock, so IsLock
    /// does not affect them.
    /// </summary>
    private void buttonSetup() {
        via.GameObject inButton;
        via.GameObject outButton;
        foreach (FloorSetting f in FloorSettings) {
        inButton = f.InButtonObjRef.Target;
        if (inButton != null) {
            if (IsLock || !isUseFloor(f.FloorID))
                inButton.getComponent<ElevatorButton>().setInteractEnable(false);
            else
                inButton.getComponent<ElevatorButton>().setInteractEnable(true);
        }
        outButton = f.OutButtonObjRef.Target;
        if(outButton != null) {
            var ob = outButton.getComponent<ElevatorButton>();
            if (!IsSecurityLock) ob.setLightState(ElevatorButton.LightState.LightOn);
            else ob.setLightState(ElevatorButton.LightState.LightOff);
            if (!isUseFloor(f.FloorID))
                ob.setInteractEnable(false);
            else if (IsSecurityLock)
                ob.setInteractEnable(false);
            else
                ob.setInteractEnable(true);
        }
        }
    }

    /// <summary>
    /// Front and back variants must match. For a double door, CloseEnd on the inner FSM with
    /// CloseEndBack on the outer FSM returns false.
    /// </summary>
    private bool checkDoorState(string stateName) {
            string bs = stateName + "Back";
            if (IsSingleDoor)
                return InDoorFsm.getCurrentState(0) == stateName || InDoorFsm.getCurrentState(0) == bs;
            else
                return
                (InDoorFsm.getCurrentState(0) == stateName & OutDoorFsm.getCurrentState(0) == stateName) ||
                (InDoorFsm.getCurrentState(0) == bs & OutDoorFsm.getCurrentState(0) == bs);
    }
    private void setDoorState(string stateName) {
        if (IsSingleDoor) {
            InDoorFsm.setCurrentState(stateName);
            return;
        }
        InDoorFsm.setCurrentState(stateName);
        OutDoorFsm.setCurrentState(stateName);
        return;
    }

    /// <summary>
    /// Without a StateFsm, it finishes at once and keeps the stored security flag. Otherwise it
    /// waits for a non-empty state, resolves Initialize into SecurityLock or Default by
    /// IsDefaultSecurityLock, and reads the flag from the state. The field is written directly, so
    /// unlockElevator does not run.
    /// </summary>
    private void initialize() {
        if (StateFsm == null) {
            CloseTimer.set(CloseInterval);
            buttonSetup();
            isInitialize = true;
            return;
        }
        if (StateFsm.getCurrentState(0) == "") return;
        CloseTimer.set(CloseInterval);
        if (StateFsm.getCurrentState(0) == "Initialize") {
            if (IsDefaultSecurityLock) {
                StateFsm.setCurrentState("SecurityLock");
                isSecurityLock = true;
            } else {
                StateFsm.setCurrentState("Default");
                isSecurityLock = false;
            }
        } else if (StateFsm.getCurrentState(0) == "SecurityLock")
            isSecurityLock = true;
        else
            isSecurityLock = false;
        buttonSetup();
        isInitialize = true;
    }

  
    /// <summary>
    /// While moving, it picks the lowest floor whose outer door height plus 3.5 is above the car.
    /// Example: doors at 0 (1F) and 5 (2F) with the car at 4: 1F fails 4 &lt; 3.5 and 2F passes 4
    /// &lt; 8.5, giving 2F. With no match, the result stays Floor_4F.
    /// </summary>
    private void updateRealTimeFloor() {
        if (!IsUseFloorPanel) return;
        if (!IsMove) {
            RealTimeFloor = CurrentFloor;
            if(PrevRealTimeFloor != RealTimeFloor) {
                updateFloorPanel();
                PrevRealTimeFloor = RealTimeFloor;
            }
            return;
        }
        float y = this.GameObject.Transform.Position.y;
        Floor floor = Floor.Floor_4F;
        foreach (FloorSetting f in FloorSettings) {
            if (f.OutDoorObjRef.Target == null) continue;
            if(y < f.OutDoorObjRef.Target.Transform.Position.y + 3.5f) {
                if(floor < f.FloorID) {
                    floor = f.FloorID;
                }
            }
        }
        RealTimeFloor = floor;
        if (PrevRealTimeFloor != RealTimeFloor) {
            updateFloorPanel();
            PrevRealTimeFloor = RealTimeFloor;
        }
    }

    /// <summary>
    /// Every floor's panel is set to the same RealTimeFloor.
    /// </summary>
    private void updateFloorPanel() {
        via.GameObject panelObj;
        via.fsm.Fsm panelFsm;
        foreach(FloorSetting f in FloorSettings) {
            panelObj = f.FloorPanelObjRef.Target;
            panelFsm = panelObj.getSameComponent<via.fsm.Fsm>();
            switch (RealTimeFloor) {
                case Floor.Floor_B2F: panelFsm.setCurrentState("B2F"); break;
                case Floor.Floor_B1F: panelFsm.setCurrentState("B1F"); break;
                case Floor.Floor_1F: panelFsm.setCurrentState("1F"); break;
                case Floor.Floor_2F: panelFsm.setCurrentState("2F"); break;
                case Floor.Floor_3F: panelFsm.setCurrentState("3F"); break;
                case Floor.Floor_4F: panelFsm.setCurrentState("4F"); break;
            }
        }
        
    }

    /// <summary>
    /// Sets the inner door and every outer door to CloseEnd on the current floor's side, then
    /// clears IsLock and parks the car in Stay_2F.
    /// </summary>
    private void unlockElevator() {
        InDoorFsm.setCurrentState(getDoorAngleStateName("CloseEnd"));
        foreach (FloorSetting f in FloorSettings) {
            if (f.OutDoorObjRef.Target == null) continue;
            via.fsm.Fsm outFsm = f.OutDoorObjRef.Target.getSameComponent<via.fsm.Fsm>();
            outFsm.setCurrentState(getDoorAngleStateName("CloseEnd"));
        }
        IsLock = false;
        ElevatorFsm.setCurrentState("Stay_2F");
    }

    /// <summary>
    /// Uses the first setting for CurrentFloor. With none, the doors use the Back state names.
    /// </summary>
    private bool isDoorAngleFront() {
        foreach (FloorSetting f in FloorSettings) {
            if(f.FloorID == CurrentFloor) {
                if (f.DoorAngle == DoorAngleType.Front)
                     return true; 
                else
                    return false;
            }
        }
        return false;
    }

    private string getDoorAngleStateName(string statename) {
        if (isDoorAngleFront()) return statename;
        return statename + "Back";
    }
}
}
