/*
 * Base behaviour for interactable objects: it holds editor-set parameters and registers each
 * object with the save, object and interact managers. doAwake creates the save record, registers
 * it, and collects InteractMaterialControl components whose interact level matches. doStart caches
 * the main camera, derives squared distances, decides whether the far icon stays enabled, and
 * joins InteractManager unless the category is NoManageInteract; doOnDestroy undoes this. The
 * category has to be set before base.doAwake runs. Interactions report success through
 * successInteract, which writes global FSM flags, and switch and drawer state travel through the
 * generic slots of the save record.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;

namespace app{
[UpdateOrder(0)]
public class InteractObjectBase : DoomsBehavior
{
	public enum Lv
	{
		None = 0,
		Level1 = 1,
		Level2 = 2,
		Level3 = 3,
		Level4 = 4,
		Level5 = 5,
	}

	/// <summary>
	/// Thresholds on Lv: from InteractAuto (the top level) up an interact is auto-recommended.
	/// </summary>
	public static class Level
	{
		public const Lv InteractAuto = Lv.Level5;
	}

	/// <summary>
	/// Each subclass picks one value in its doAwake; InteractAutoGUI uses AutoGUI.
	/// </summary>
	public enum Type
	{
		None = 0,
		ManualMovable = 1,
		ManualDetailSearch = 2,
		ManualSendFsmEvent = 3,
		AutoSendFsmEvent = 4,
		ManualSendMessage = 5,
		ManualDoor = 6,
		AutoGUI = 7,
		ManualPushMove = 8,
		NoManageShadowPuzzle = 9,
		NoManagePadlock = 10,
		NoManageNumberLock = 11,
		NoManageClock = 12,
		ManualArt = 13,
		ManualCardan = 14,
	}

	/// <summary>
	/// NoManageInteract makes doAwake set IsNoManage and keeps doStart and doOnDestroy away from
	/// InteractManager. AutoInteract makes doStart disable the far icon.
	/// </summary>
	public enum Category
	{
		None = 0,
		ManualInteract = 1,
		AutoInteract = 2,
		ChangeInteract = 3,
		NoManageInteract = 4,
	}

	/// <summary>
	/// Each group of five (plain plus EV0 to EV3) maps to one default sound trigger in
	/// checkAndCallNarrativeSound; None never plays.
	/// </summary>
	public enum NarrativeSoundType
	{
		None = 0,
		Icon = 1,
		Icon_EV0 = 2,
		Icon_EV1 = 3,
		Icon_EV2 = 4,
		Icon_EV3 = 5,
		Message = 6,
		Message_EV0 = 7,
		Message_EV1 = 8,
		Message_EV2 = 9,
		Message_EV3 = 10,
		FileMessage = 11,
		FileMessage_EV0 = 12,
		FileMessage_EV1 = 13,
		FileMessage_EV2 = 14,
		FileMessage_EV3 = 15,
	}

	/// <summary>
	/// A per-object save record. OtherFlags, OtherInt and OtherString0 are generic slots whose
	/// meaning depends on the subclass: a switch uses flag 0, a drawer uses both flags, the string
	/// and the int.
	/// </summary>
	[Serializable]
	public class InteractSaveDataClass : System.ICloneable
	{
		public Guid SaveGUID;

		public string FolderName = "";

		public bool IsUpdate = true;

		public bool IsDraw = true;

		public bool IsEnable = true;

		public bool[] OtherFlags = new bool[2];

		public int OtherInt;

		public string OtherString0 = "";

		public InteractSaveDataClass Clone()
		{
			// MemberwiseClone is shallow, so the clone shares the same OtherFlags array as the
			// original.
			return (InteractSaveDataClass)MemberwiseClone();
		}

		/// <summary>
		/// The untyped interface method forwards to the typed Clone.
		/// </summary>
		object ICloneable.Clone()
		{
			return Clone();
		}
	}

	[Serializable]
	public class FarIconDispParam
	{
		[DescriptionAttribute("遠距離アイコンを表示する？")]
		public bool IsEnable = true;

		[HideAttribute]
		public bool IsDisp = true;

		[HideAttribute]
		public bool IsDispFrameOut = true;

		[DescriptionAttribute("強制表示する？")]
		public bool ForceDisp;

		[DescriptionAttribute("EFFレイチェックする？")]
		public bool IsRayCheckEFF;

		[DescriptionAttribute("SCRレイチェックする？")]
		public bool IsRayCheckSCR;

		[DescriptionAttribute("距離チェックに追加する距離")]
		public float AddCameraInDist = 1.2f;

		/// <summary>
		/// The default is 1.2 squared. doStart replaces it with (AddCameraInDist + CameraInDistMax)
		/// squared, for example (1.2 + 2) squared = 10.24.
		/// </summary>
		[HideAttribute]
		public float FarCameraInDistSq = 1.44f;

		/// <summary>
		/// doStart copies AddCameraInDist here.
		/// </summary>
		[HideAttribute]
		public float BackUpAddCameraInDist = 1.2f;

		[HideAttribute]
		public GameObject FarIconObj;

		[HideAttribute]
		public GameObject FrameOutObj;

		/// <summary>
		/// Copies only the editor-visible settings; the hidden runtime fields of the target
		/// (IsDisp, the squared distance, the spawned objects) keep their values.
		/// </summary>
		public void copyFarIcon(ref FarIconDispParam faricon)
		{
			faricon.IsEnable = IsEnable;
			faricon.AddCameraInDist = AddCameraInDist;
			faricon.ForceDisp = ForceDisp;
			faricon.IsRayCheckEFF = IsRayCheckEFF;
			faricon.IsRayCheckSCR = IsRayCheckSCR;
		}
	}

	[Serializable]
	public class NarrativeSoundData
	{
		[DescriptionAttribute("コール条件")]
		public NarrativeSoundType Type = NarrativeSoundType.None;

		[DescriptionAttribute("登録ID")]
		[GlobalUserDataId]
		public Guid NarrativeID = Guid.Empty;

		/// <summary>
		/// An empty value is replaced, and written back, by checkAndCallNarrativeSound.
		/// </summary>
		[DescriptionAttribute("サウンドトリガID(空欄で自動設定)")]
		public string TriggerId = "";
	}

	[Serializable]
	public class InventoryInCheckParam
	{
		[DescriptionAttribute("アイテムGameObject")]
		public GameObjectRef ItemGameObj;

		[DescriptionAttribute("「？」アイコンで表示する")]
		public bool DispQuestionIcon;
	}

	[Serializable]
	public class EnemyCheckParam
	{
		[DescriptionAttribute("敵が近くにいるチェックを行うか？")]
		public bool IsEnemyTriggerInCheck;

		[DescriptionAttribute("PLを発見していない敵もチェックする")]
		public bool IsCheckNotDiscovery;

		[DescriptionAttribute("カスタム表示メッセージID（標準のメッセージでよい場合は指定しない）")]
		[MessageId]
		public Guid EnemyCheckMessage = Guid.Empty;
	}

	/// <summary>
	/// _WwiseContainer is resolved on first use by WwiseInit or WwisePlaySE.
	/// </summary>
	[Serializable]
	public class SePlayParam
	{
		[HideAttribute]
		public WwiseContainerApp _WwiseContainer;

		public GameObjectRef WwiseContainerObj;

		[DescriptionAttribute("トリガID")]
		public string TriggerId = "";
	}

	public bool IsEnable = true;

	public Lv InteractLevel = Lv.Level1;

	public float CheckRange = 75f;

	[DataMember]
	private ObjectManager.SelectableContainerObjectName FsmObjContainer = new ObjectManager.SelectableContainerObjectName();

	public float CameraInRateX = 0.5f;

	public float CameraInRateY = 1f;

	public float CameraInDistMax = 2f;

	/// <summary>
	/// doStart recomputes this from CameraInDistMax: 2 gives 4.
	/// </summary>
	[HideAttribute]
	public float CameraInDistMaxSq = 4f;

	[DescriptionAttribute("距離での優先設定\n(数値が大きい程優先される。0.0fとマイナス指定禁止。)")]
	public float CameraInPriority = 1f;

	[DescriptionAttribute("遠距離インタラクトアイコンの表示設定")]
	public FarIconDispParam FarIconDisp = new FarIconDispParam();

	/// <summary>
	/// While this is "none", successInteract skips the name-based bool flag.
	/// </summary>
	public string SetFsmBoolFlag = "none";

	public bool SetFsmBoolFlagValue = true;

	/// <summary>
	/// Used only when SetFsmIntFlagId is empty, and skipped while this is "none".
	/// </summary>
	public string SetFsmIntFlag = "none";

	public int AddFsmIntFlagValue = 1;

	[DescriptionAttribute("ターゲット時のキーヘルプ設定")]
	public KeyHelpPlayable.SettingData TargetKeyHelpSetting = new KeyHelpPlayable.SettingData();

	[DescriptionAttribute("ナラティブ達成感サウンドの設定")]
	public NarrativeSoundData NarrativeSound = new NarrativeSoundData();

	[DescriptionAttribute("指定Itemがインベントリに入る空きが有るかチェックして、空きが無ければインタラクトできない")]
	public InventoryInCheckParam InventoryInCheck = new InventoryInCheckParam();

	[DescriptionAttribute("敵が近くにいると(当りに入っていると)インタラクトできない")]
	public EnemyCheckParam EnemyCheck = new EnemyCheckParam();

	/// <summary>
	/// Created in doAwake and refreshed on every lateUpdate; getInteractSaveData hands out this
	/// same instance.
	/// </summary>
	protected InteractSaveDataClass InteractSaveData;

	[DynamicBrowsableAttribute("ErrorRayCheck", true)]
	[ReadOnlyAttribute(true)]
	[DescriptionAttribute("レイチェックに失敗したか？")]
	[DisplayName("レイチェックに失敗した！")]
	public bool ErrorRayCheck;

	[InstanceGuid]
	public Guid SaveGUID = Guid.Empty;

	/// <summary>
	/// Filled in doAwake.
	/// </summary>
	[HideAttribute]
	public List<InteractMaterialControl> MaterialControlList = new List<InteractMaterialControl>();

	/// <summary>
	/// Set once in doStart. While it is null the object was never registered, so ForcedTermination
	/// and doOnDestroy leave the manager's state alone.
	/// </summary>
	private InteractManager _IInteractManager;

	public bool IsDirectInventryIn;

	public bool IsAfterInventryIn;

	protected bool _IsDetailSearch;

	protected GameObject _UserObject;

	protected GameObject _SearchObject;

	protected float _KeyWait;

	public bool IsCheckAngle;

	public bool IsRayCheck;

	public GameObjectRef FsmObj;

	/// <summary>
	/// Cache that FsmExecute fills from FsmObj, or from FsmObjContainer as a fallback.
	/// </summary>
	protected GameObject FsmObjObj;

	[DescriptionAttribute("Fsmの実行終了まで待つ")]
	public bool WaitFsmExecuteOff;

	/// <summary>
	/// The last object passed to FsmExecute; waitFsmExecuteCheck polls its Fsm.
	/// </summary>
	[HideAttribute]
	public GameObject WaitFsmObj;

	public bool IsFootCheckCameraIn;

	protected Category _InteractCategory;

	protected Type _InteractType = Type.None;

	[GlobalUserDataIdAttribute]
	public Guid SetFsmBoolFlagId = Guid.Empty;

	[GlobalUserDataIdAttribute]
	public Guid SetFsmIntFlagId = Guid.Empty;

	[DescriptionAttribute("ターゲット時のキーヘルプ表示する？")]
	public bool IsDispTargetKeyHelp;

	protected GameObject _MainCameraObj;

	protected Camera _MainCamera;

	[HideAttribute]
	public vec2 ViewPos;

	[HideAttribute]
	public bool IsInteractOk;

	/// <summary>
	/// Set to the object's position in doStart.
	/// </summary>
	[HideAttribute]
	public vec3 CheckPos = new vec3(0f, 0f, 0f);

	[HideAttribute]
	public int InteractSuccessCount;

	[HideAttribute]
	public Item ItemBase;

	public bool IsDetailSearch
	{
		get
		{
			return _IsDetailSearch;
		}
		set
		{
			_IsDetailSearch = value;
		}
	}

	public float KeyWait
	{
		get
		{
			return _KeyWait;
		}
		set
		{
			_KeyWait = value;
		}
	}

	/// <summary>
	/// Set in doAwake when the category is NoManageInteract.
	/// </summary>
	[HideAttribute]
	public bool IsNoManage;

	public Category InteractCategory
	{
		get
		{
			return _InteractCategory;
		}
		set
		{
			_InteractCategory = value;
		}
	}

	public Type InteractType
	{
		get
		{
			return _InteractType;
		}
		set
		{
			_InteractType = value;
		}
	}

	/// <summary>
	/// Plays the narrative sound at most once per NarrativeID. It returns false when no ID is set,
	/// when the type differs from the configured one, or when the global bool for that ID is
	/// already true. Otherwise it plays the trigger, sets that bool and returns true. For example,
	/// Type Message_EV1 with an empty TriggerId stores "SND_DF_HIGHLIGHT_TEXT", plays it, and later
	/// calls return false.
	/// </summary>
	public bool checkAndCallNarrativeSound(NarrativeSoundType type)
	{
		if (NarrativeSound.NarrativeID == Guid.Empty)
		{
			return false;
		}
		if (NarrativeSound.Type != type)
		{
			return false;
		}
		// The default trigger is written back into NarrativeSound, so later calls reuse it.
		if (NarrativeSound.TriggerId == "")
		{
			switch (type)
			{
			case NarrativeSoundType.Icon:
			case NarrativeSoundType.Icon_EV0:
			case NarrativeSoundType.Icon_EV1:
			case NarrativeSoundType.Icon_EV2:
			case NarrativeSoundType.Icon_EV3:
				NarrativeSound.TriggerId = "SND_DF_HIGHLIGHT_INTERACT_ICON";
				break;
			case NarrativeSoundType.Message:
			case NarrativeSoundType.Message_EV0:
			case NarrativeSoundType.Message_EV1:
			case NarrativeSoundType.Message_EV2:
			case NarrativeSoundType.Message_EV3:
				NarrativeSound.TriggerId = "SND_DF_HIGHLIGHT_TEXT";
				break;
			case NarrativeSoundType.FileMessage:
			case NarrativeSoundType.FileMessage_EV0:
			case NarrativeSoundType.FileMessage_EV1:
			case NarrativeSoundType.FileMessage_EV2:
			case NarrativeSoundType.FileMessage_EV3:
				NarrativeSound.TriggerId = "SND_DF_HIGHLIGHT_FILE";
				break;
			case NarrativeSoundType.None:
			default:
				return false;
			}
		}
		if (NarrativeSound.NarrativeID != Guid.Empty)
		{
			// The global bool under NarrativeID marks the sound as already played.
			if (GameManager.getFsmGlobalBoolValueId(NarrativeSound.NarrativeID, null))
			{
				return false;
			}
			SingletonBehavior<InteractManager>.Instance.seCall(NarrativeSound.TriggerId);
			GameManager.setFsmGlobalBoolValueId(NarrativeSound.NarrativeID, true, null);
			return true;
		}
		return false;
	}

	public virtual void setInteract(GameObject userObject)
	{
		_ = IsDetailSearch;
	}

	public virtual void setAutoInteract(GameObject userObject)
	{
		_ = IsDetailSearch;
	}

	public virtual void resetAutoInteract(GameObject userObject)
	{
		_ = IsDetailSearch;
	}

	/// <summary>
	/// The default is false; InteractAutoGUI returns true.
	/// </summary>
	public virtual bool isMoveInteractPause()
	{
		return false;
	}

	/// <summary>
	/// The user argument is ignored; InteractManager decides.
	/// </summary>
	public bool getInteractButton(GameObject user)
	{
		return SingletonBehavior<InteractManager>.Instance.getInteractButton();
	}

	/// <summary>
	/// True when the Cancel UI command is satisfied.
	/// </summary>
	public bool getInteractOffButton(GameObject user)
	{
		if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Cancel, true))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Reads the Decide UI command.
	/// </summary>
	public bool getInteractHoldOffButton(GameObject user)
	{
		return SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Decide, true);
	}

	/// <summary>
	/// Each stick helper reads one axis value from MenuManager's command.
	/// </summary>
	public float getRStickX()
	{
		return SingletonBehavior<MenuManager>.Instance.Command.getStickValue(Command.UICommandID.RStickX, true);
	}

	public float getRStickY()
	{
		return SingletonBehavior<MenuManager>.Instance.Command.getStickValue(Command.UICommandID.RStickY, true);
	}

	public float getLStickX()
	{
		return SingletonBehavior<MenuManager>.Instance.Command.getStickValue(Command.UICommandID.LStickX, true);
	}

	public float getLStickY()
	{
		return SingletonBehavior<MenuManager>.Instance.Command.getStickValue(Command.UICommandID.LStickY, true);
	}

	public bool getKeyUp()
	{
		return SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Up, true);
	}

	public bool getKeyDown()
	{
		return SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Down, true);
	}

	public bool getKeyLeft()
	{
		return SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Left, true);
	}

	public bool getKeyRight()
	{
		return SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Right, true);
	}

	/// <summary>
	/// Acts only during a detail search. It ends the search, and for a registered, managed object
	/// also clears the manager's static current interaction and sets its KeyWait to 1. Destruction
	/// and disabling both call it.
	/// </summary>
	public virtual void ForcedTermination()
	{
		if (IsDetailSearch)
		{
			IsDetailSearch = false;
			if (_IInteractManager != null && !IsNoManage)
			{
				InteractManager.IsNowInteract = false;
				InteractManager.NowInteractObject = null;
				InteractManager.KeyWait = 1;
			}
		}
	}

	/// <summary>
	/// Each bool flag (by ID and by name) is written when it is configured, so both can apply. For
	/// the int flag the ID takes precedence over the name, and it is added to only when the value
	/// exists: 3 plus an AddFsmIntFlagValue of 1 stores 4.
	/// </summary>
	public virtual void successInteract()
	{
		InteractSuccessCount++;
		if (SetFsmBoolFlagId != Guid.Empty)
		{
			GameManager.setFsmGlobalBoolValueId(SetFsmBoolFlagId, SetFsmBoolFlagValue, null);
		}
		if (SetFsmBoolFlag != "none")
		{
			GameManager.setFsmGlobalBoolValue(SetFsmBoolFlag, SetFsmBoolFlagValue);
		}
		if (SetFsmIntFlagId != Guid.Empty)
		{
			if (GameManager.isExistFsmGlobalIntValueId(SetFsmIntFlagId))
			{
				int newValue = GameManager.getFsmGlobalIntValueId(SetFsmIntFlagId, null) + AddFsmIntFlagValue;
				GameManager.setFsmGlobalIntValueId(SetFsmIntFlagId, newValue, null);
			}
		}
		else if (SetFsmIntFlag != "none" && GameManager.isExistFsmGlobalIntValue(SetFsmIntFlag))
		{
			int newValue = GameManager.getFsmGlobalIntValue(SetFsmIntFlag) + AddFsmIntFlagValue;
			GameManager.setFsmGlobalIntValue(SetFsmIntFlag, newValue);
		}
	}

	/// <summary>
	/// Returns the live record, not a copy, refreshed with the GUID, folder path, enable state and
	/// subclass state. Use Clone for a snapshot.
	/// </summary>
	public virtual InteractSaveDataClass getInteractSaveData()
	{
		if (InteractSaveData == null)
		{
			InteractSaveData = new InteractSaveDataClass();
		}
		InteractSaveData.SaveGUID = SaveGUID;
		if (base.GameObject.Folder != null)
		{
			InteractSaveData.FolderName = base.GameObject.Folder.Path;
		}
		InteractSaveData.IsEnable = IsEnable;
		InteractSwitch interactSwitch = this as InteractSwitch;
		if (interactSwitch != null)
		{
			InteractSaveData.OtherFlags[0] = interactSwitch.NowSwitchOn;
		}
		InteractDrawer interactDrawer = this as InteractDrawer;
		if (interactDrawer != null)
		{
			InteractSaveData.OtherFlags[0] = interactDrawer.NowDrawerOpen;
			InteractSaveData.OtherFlags[1] = interactDrawer.IsFirst;
			InteractSaveData.OtherString0 = interactDrawer.SetItemID;
			InteractSaveData.OtherInt = interactDrawer.ItemStackNum;
		}
		return InteractSaveData;
	}

	/// <summary>
	/// savedata must be non-null. A drawer reads both flags, and gets its item back only when the
	/// data shows it both open and first. SetSwitch then applies the open state.
	/// </summary>
	public virtual void setInteractSaveData(InteractSaveDataClass savedata)
	{
		GameManager.setUpdateSelf(base.GameObject, savedata.IsUpdate);
		base.GameObject.DrawSelf = savedata.IsDraw;
		IsEnable = savedata.IsEnable;
		InteractSwitch interactSwitch = this as InteractSwitch;
		if (interactSwitch != null)
		{
			interactSwitch.NowSwitchOn = savedata.OtherFlags[0];
		}
		InteractDrawer interactDrawer = this as InteractDrawer;
		if (interactDrawer != null)
		{
			interactDrawer.NowDrawerOpen = savedata.OtherFlags[0];
			interactDrawer.IsFirst = savedata.OtherFlags[1];
			if (interactDrawer.NowDrawerOpen && interactDrawer.IsFirst)
			{
				interactDrawer.SetItemID = savedata.OtherString0;
				interactDrawer.setItemCore(savedata.OtherInt);
			}
			interactDrawer.SetSwitch(interactDrawer.NowDrawerOpen);
		}
	}

	/// <summary>
	/// Looks for this object's own Item, then the parent's; null if neither has one.
	/// </summary>
	protected Item findItemBehavior()
	{
		Item component = base.GameObject.getComponent<Item>();
		if (component == null && base.GameObject.Transform.Parent != null)
		{
			component = base.GameObject.Transform.Parent.GameObject.getComponent<Item>();
		}
		return component;
	}

	/// <summary>
	/// Returns null when the user has no Inventory. Shell, Drug and Material items play a pickup
	/// sound. addItem still runs when no Item was found, and the coin achievement counts only a
	/// successful add.
	/// </summary>
	public virtual GameObject insertInventry(GameObject userObject)
	{
		Inventory component = userObject.getComponent<Inventory>();
		if (component == null)
		{
			return null;
		}
		Item item = findItemBehavior();
		if (item != null)
		{
			item.setMapObjectState(MapManager.MapObjectState.Disable);
			ItemData itemData = SingletonBehavior<ItemManager>.Instance.findItemData(item.ItemDataID);
			if (itemData != null)
			{
				switch (itemData.Category)
				{
				case Item.ItemCategoryType.Shell:
				case Item.ItemCategoryType.Drug:
				case Item.ItemCategoryType.Material:
					SingletonBehavior<InteractManager>.Instance.ItemGetSeCall(item.ItemDataID);
					break;
				}
			}
		}
		GameObject outItemObject;
		Inventory.AddItemResult addItemResult = component.addItem(item, out outItemObject);
		if (SingletonBehavior<Achievement>.Instance != null && item != null && item.ItemDataID == "Coin" && Inventory.isSuccessAddItemResult(addItemResult))
		{
			SingletonBehavior<Achievement>.Instance.addCount(Achievement.VariablesTagID.CountOfCoins);
		}
		return outItemObject;
	}

	public virtual bool isDispTargetKeyHelp()
	{
		return IsDispTargetKeyHelp;
	}

	/// <summary>
	/// Constant offset used by the foot-position camera check.
	/// </summary>
	public float getCameraCheckPosOffsetY_IsFootCheckCameraIn()
	{
		return 1f;
	}

	/// <summary>
	/// Constant vertical offset used by the foot-position distance check.
	/// </summary>
	public float getDistCheckOffsetY_IsFootCheckCameraIn()
	{
		return -1.5f;
	}

	public void changeMaterialStatus(InteractMaterialControl.Status st)
	{
		_ = MaterialControlList.Count;
	}

	protected override void doAwake()
	{
		base.doAwake();
		// The record has to exist before it is registered with SaveDataManager.
		InteractSaveData = new InteractSaveDataClass();
		if (base.GameObject.Folder != null)
		{
			InteractSaveData.FolderName = base.GameObject.Folder.Path;
		}
		SingletonBehavior<SaveDataManager>.Instance.setSaveDataInteract(this);
		InteractSaveData.IsUpdate = GameManager.getUpdateSelf(base.GameObject);
		InteractSaveData.IsDraw = base.GameObject.DrawSelf;
		GameObject gameObject = base.GameObject;
		if (base.GameObject.Transform.Parent != null)
		{
			gameObject = base.GameObject.Transform.Parent.GameObject;
		}
		List<InteractMaterialControl> materialControls = new List<InteractMaterialControl>();
		// The search starts from the parent when there is one, so sibling parts are included.
		Util.getComponentsInChildren(gameObject, materialControls);
		foreach (InteractMaterialControl item in materialControls)
		{
			bool isSameLevel = true;
			List<InteractObjectBase> childInteracts = new List<InteractObjectBase>();
			Util.getComponentsInChildren(item.GameObject, childInteracts);
			// Only the first interact found under the control is compared. With this object at
			// Level1 and that interact at Level3, the control is skipped and stays with the other
			// interact.
			if (childInteracts != null && childInteracts.Count > 0 && childInteracts[0] != null && childInteracts[0].InteractLevel != InteractLevel)
			{
				isSameLevel = false;
			}
			if (isSameLevel)
			{
				MaterialControlList.Add(item);
			}
		}
		InteractMaterialControl component = gameObject.getComponent<InteractMaterialControl>();
		if (component != null)
		{
			MaterialControlList.Add(component);
		}
		// The subclass must have set the category before this runs.
		if (_InteractCategory == Category.NoManageInteract)
		{
			IsNoManage = true;
		}
		SingletonBehavior<ObjectManager>.Instance.addBehaviorList(ObjectManager.ListType.InteractObjectBase, this);
	}

	protected override void doStart()
	{
		_MainCamera = SingletonBehavior<CameraManager>.Instance.mainCamera;
		// The main camera must exist at this point; it is dereferenced immediately.
		_MainCameraObj = _MainCamera.GameObject;
		CheckPos = base.GameObject.Transform.Position;
		CameraInDistMaxSq = CameraInDistMax * CameraInDistMax;
		FarIconDisp.BackUpAddCameraInDist = FarIconDisp.AddCameraInDist;
		// The far icon stays enabled only for objects that show key help and are not AutoInteract;
		// for example, 1.2 and 2 give a squared distance of 10.24.
		if (isDispTargetKeyHelp())
		{
			if (InteractCategory != Category.AutoInteract)
			{
				FarIconDisp.FarCameraInDistSq = (FarIconDisp.AddCameraInDist + CameraInDistMax) * (FarIconDisp.AddCameraInDist + CameraInDistMax);
			}
			else
			{
				FarIconDisp.IsEnable = false;
			}
		}
		else
		{
			FarIconDisp.IsEnable = false;
		}
		// The null guard keeps a repeated start from registering twice.
		if (_IInteractManager == null)
		{
			_IInteractManager = SingletonBehavior<InteractManager>.Instance;
			if (_InteractCategory != Category.NoManageInteract && _IInteractManager != null)
			{
				_IInteractManager.addInteractManager(this);
			}
		}
	}

	protected override void doOnDestroy()
	{
		// Ends any running interaction first, so the manager's current interaction is cleared
		// before the object is removed.
		ForcedTermination();
		if (SingletonBehavior<SaveDataManager>.Instance != null)
		{
			SingletonBehavior<SaveDataManager>.Instance.getSaveDataInteract(this);
		}
		if (_InteractCategory != Category.NoManageInteract && _IInteractManager != null)
		{
			_IInteractManager.removeInteractManager(this);
		}
		if (FarIconDisp.FarIconObj != null)
		{
			// Spawned icon objects are destroyed and their references cleared.
			GameObject.destroy(FarIconDisp.FarIconObj);
			FarIconDisp.FarIconObj = null;
		}
		if (FarIconDisp.FrameOutObj != null)
		{
			GameObject.destroy(FarIconDisp.FrameOutObj);
			FarIconDisp.FrameOutObj = null;
		}
		if (SingletonBehavior<ObjectManager>.Instance != null)
		{
			SingletonBehavior<ObjectManager>.Instance.delBehaviorList(ObjectManager.ListType.InteractObjectBase, this);
		}
	}

	protected virtual void onDisableMessage()
	{
		ForcedTermination();
	}

	public override void lateUpdate()
	{
		base.lateUpdate();
		InteractObjectBase_lateUpdate();
	}

	/// <summary>
	/// Keeps the save record's update and draw flags current, so a save taken at any time reflects
	/// them.
	/// </summary>
	public void InteractObjectBase_lateUpdate()
	{
		InteractSaveData.IsUpdate = GameManager.getUpdateSelf(base.GameObject);
		InteractSaveData.IsDraw = base.GameObject.DrawSelf;
	}

	public virtual void setActiveMessage()
	{
		// Reads UpdateSelf from the GameObject directly, where lateUpdate goes through
		// GameManager.
		InteractSaveData.IsUpdate = base.GameObject.UpdateSelf;
		InteractSaveData.IsDraw = base.GameObject.DrawSelf;
	}

	/// <summary>
	/// Does nothing when TriggerId is empty. It looks for the container on the referenced target
	/// first, then on this object, then on the parent.
	/// </summary>
	public void WwiseInit(SePlayParam _Se)
	{
		if (_Se == null)
		{
			return;
		}
		if (_Se.TriggerId != "")
		{
			if (!_Se.WwiseContainerObj.IsEmpty && _Se.WwiseContainerObj.Target != null)
			{
				_Se._WwiseContainer = _Se.WwiseContainerObj.Target.getComponent<WwiseContainerApp>();
			}
			if (_Se._WwiseContainer == null)
			{
				_Se._WwiseContainer = base.GameObject.getComponent<WwiseContainerApp>();
			}
			if (_Se._WwiseContainer == null && base.GameObject.Transform.Parent != null)
			{
				_Se._WwiseContainer = base.GameObject.Transform.Parent.GameObject.getComponent<WwiseContainerApp>();
			}
		}
	}

	/// <summary>
	/// Resolves the container on first use; with no container found, nothing plays.
	/// </summary>
	public void WwisePlaySE(SePlayParam _Se)
	{
		if (_Se == null)
		{
			return;
		}
		if (_Se.TriggerId != "")
		{
			if (_Se._WwiseContainer == null)
			{
				WwiseInit(_Se);
			}
			if (_Se._WwiseContainer != null)
			{
				_Se._WwiseContainer.trigger(_Se.TriggerId);
			}
		}
	}

	/// <summary>
	/// Resolves FsmObj into the cache, falls back to the container lookup, then starts that
	/// object's Fsm.
	/// </summary>
	public void FsmExecute()
	{
		GameManager.getGameObject(FsmObj, ref FsmObjObj);
		if (FsmObjObj == null)
		{
			GameManager.getCharacter(null, FsmObjContainer, ref FsmObjObj);
		}
		FsmExecute(FsmObjObj);
	}

	public void FsmExecute(GameObjectRef fsmObjRef)
	{
		if (!fsmObjRef.IsEmpty)
		{
			FsmExecute(fsmObjRef.Target);
		}
	}

	public void FsmExecute(GameObject fsmObj)
	{
		if (!(fsmObj == null))
		{
			// Recorded even when the object has no Fsm, so waitFsmExecuteCheck then finds nothing
			// to poll.
			WaitFsmObj = fsmObj;
			via.fsm.Fsm sameComponent = fsmObj.getSameComponent<via.fsm.Fsm>();
			if (sameComponent != null)
			{
				sameComponent.setExecute(true);
			}
		}
	}

	/// <summary>
	/// Acts only when WaitFsmExecuteOff is set and an Fsm object was recorded. IsEnable is false
	/// while the Fsm reports execution and true again once it stops; without an Fsm, IsEnable is
	/// left unchanged.
	/// </summary>
	public void waitFsmExecuteCheck()
	{
		if (!WaitFsmExecuteOff || !(WaitFsmObj != null))
		{
			return;
		}
		via.fsm.Fsm sameComponent = WaitFsmObj.getSameComponent<via.fsm.Fsm>();
		if (sameComponent != null)
		{
			if (!sameComponent.queryExecute(0u))
			{
				IsEnable = true;
				return;
			}
			IsEnable = false;
		}
	}

	/// <summary>
	/// Override calls pair up: start, then position and rotation updates, then end to hand the
	/// camera back to HMD tracking.
	/// </summary>
	protected void vrStartCameraOverride()
	{
		SingletonBehavior<app.vr.VrManager>.Instance.HmdTrackingController.IsOverrideCameraTransform = true;
	}

	protected void vrUpdateCameraPosition(vec3 pos)
	{
		SingletonBehavior<app.vr.VrManager>.Instance.HmdTrackingController.OverrideCameraPosition = pos;
	}

	protected void vrUpdateCameraRotation(Quaternion rot)
	{
		SingletonBehavior<app.vr.VrManager>.Instance.HmdTrackingController.OverrideCameraRotation = rot;
	}

	protected void vrEndCameraOverride()
	{
		SingletonBehavior<app.vr.VrManager>.Instance.HmdTrackingController.IsOverrideCameraTransform = false;
	}
}
}
