/*
 * Sends one request to the DoorPush component on a target door, then applies the optional
 * locked-door and rotation-speed settings and ends. The door is looked up first through
 * TargetDoorObj and then through the container name with GameManager.getCharacter. The found
 * object is cached in TargetDoorObjObj, so later calls skip the lookup. If the lookup fails, a
 * one-update wait is armed before the door is driven. The is…Browsable properties only decide
 * which serialized fields the editor shows for the current State or override type. start and
 * update both call coreAction, so the action can finish at once or keep retrying each update.
 */
using System;
using via.attribute;

namespace app.fsm
{
	[DisplayName("appFsm.SetDoorState")]
	public class SetDoorState : via.fsm.Action
	{
		/// <summary>
		/// NotSet leaves the door's current setting as it is. UseDefault clears the override.
		/// Override sets the paired value.
		/// </summary>
		private enum OverrideType
		{
			NotSet = 0,
			UseDefault = 1,
			Override = 2
		}

		/// <summary>
		/// An optional value that coreAction writes to the door only when enabled is true. The
		/// constructor fills Value with new T(), so it is 0 for float and uint until set.
		/// </summary>
		private class ChangeValue<T> where T : new()
		{
			[DataMember]
			[Description("変更するか")]
			private bool Enabled;
			[DynamicBrowsable("Enabled")]
			[DataMember]
			[Description("変更後の値")]
			private T Value;

			public bool enabled
			{
				get
				{
					return (Enabled);
				}
			}
			public T value
			{
				get
				{
					return (Value);
				}
			}

			public ChangeValue()
			{
				this.Value = new T();
			}
		}

		/// <summary>
		/// NotSet matches no case in coreAction, so only the locked-door and override settings are
		/// applied.
		/// </summary>
		private enum SetState
		{
			NotSet = 0,
			Lock,
			Unlock,
			OpenFront,
			OpenBack,
			LittleOpenFront,
			LittleOpenBack,
			ContinuousOpenFront,
			ContinuousOpenBack,
			ContinuousOpenAuto,
			ContinuousLittleOpenFront,
			ContinuousLittleOpenBack,
			ContinuousLittleOpenAuto,
			ContinuousLock,
			ContinuousUnlock,
		}

		/// <summary>
		/// This reference is tried first. TargetDoorObjContainer is used only when this reference
		/// yields no object.
		/// </summary>
		public via.GameObjectRef TargetDoorObj;
		[DataMember]
		private ObjectManager.SelectableContainerObjectName TargetDoorObjContainer = new ObjectManager.SelectableContainerObjectName();
		/// <summary>
		/// coreAction looks the door up only while this is null, so once it is set, changes to the
		/// references are not seen.
		/// </summary>
		protected via.GameObject TargetDoorObjObj = null;
		/// <summary>
		/// Re-read from TargetDoorObjObj on each coreAction that gets past the wait.
		/// </summary>
		private DoorPush Target = null;

		/// <summary>
		/// Read by OpenFront, OpenBack and all three ContinuousOpen states.
		/// </summary>
		[DataMember]
		[Description("ドアが開く時の角度")]
		[DynamicBrowsable("isOpenParameterBrowsable")]
		[Slider(0.0f, 179.0f)]
		private float MaxOpenAngle = 90.0f;
		[DataMember]
		[Description("ドアが開く時の速さ")]
		[DynamicBrowsable("isContinuousOpenParameterBrowsable")]
		private float ContinuousOpenSpeed = 50.0f;
		[DataMember]
		[Description("ドアが開く時の動き方")]
		[DynamicBrowsable("isContinuousOpenParameterBrowsable")]
		private via.curve.EaseType ContinuousOpenType = via.curve.EaseType.Linear;

		[DataMember]
		[Description("ドアの状態")]
		private SetState State;

		/// <summary>
		/// Read by LittleOpenFront, LittleOpenBack and all three ContinuousLittleOpen states.
		/// </summary>
		[DataMember]
		[Description("ドアがチョイ開きする時の角度")]
		[DynamicBrowsable("isLittleOpenParameterBrowsable")]
		[Slider(0.0f, 179.0f)]
		private float LittleOpenAngle = 20.0f;
		[DataMember]
		[Description("ドアがチョイ開きする時の速さ")]
		[DynamicBrowsable("isContinuousLittleOpenParameterBrowsable")]
		private float ContinuousLittleOpenSpeed = 50.0f;
		[DataMember]
		[Description("ドアがチョイ開きする時の動き方")]
		[DynamicBrowsable("isContinuousLittleOpenParameterBrowsable")]
		private via.curve.EaseType ContinuousLittleOpenType = via.curve.EaseType.InOutSin;

		/// <summary>
		/// Passed only to requestAutoOpen.
		/// </summary>
		[DataMember]
		[Description("ドアが開く時の音をミュートにするか")]
		[DynamicBrowsable("isContinuousOpenParameterBrowsable")]
		private bool IsContinuousOpenSEMute = false;
		/// <summary>
		/// ContinuousLock and ContinuousUnlock both use these close settings. They differ only in
		/// the lock flag passed to requestAutoClose.
		/// </summary>
		[DataMember]
		[Description("ドアが閉まる時の速さ")]
		[DynamicBrowsable("isContinuousCloseParameterBrowsable")]
		private float ContinuousCloseSpeed = 50.0f;
		[DataMember]
		[Description("ドアが閉まる時の動き方")]
		[DynamicBrowsable("isContinuousCloseParameterBrowsable")]
		private via.curve.EaseType ContinuousCloseType = via.curve.EaseType.InOutSin;
		[DataMember]
		[Description("ドアが閉まる時の音をミュートにするか")]
		[DynamicBrowsable("isContinuousCloseParameterBrowsable")]
		private bool IsContinuousCloseSEMute = false;

		/// <summary>
		/// These values are applied after the State request, whatever State is.
		/// </summary>
		[DataMember]
		[Description("ロックされたドアの振動周期（秒）を変更するか")]
		private ChangeValue<float> ChangeLockedDoorPeriod = new ChangeValue<float>();
		[DataMember]
		[Description("ロックされたドアの振幅（度）を変更するか")]
		private ChangeValue<float> ChangeLockedDoorAmplitude = new ChangeValue<float>();
		[DataMember]
		[Description("ロックされたドアの振動数を変更するか")]
		private ChangeValue<uint> ChangeLockedDoorFrequency = new ChangeValue<uint>();

		/// <summary>
		/// An unset override type is NotSet (0), so by default the door's current setting is left
		/// alone.
		/// </summary>
		[DataMember]
		[Description("チョイ開けの回転速度の上書きタイプ")]
		private OverrideType LittleOpenRotationSpeedOverrideType;
		[DataMember]
		[Description("上書きするチョイ開けの回転速度（度/秒）")]
		[DynamicBrowsable("isOverrideLittleOpenRotationSpeedBrowsable")]
		private float OverrideLittleOpenRotationSpeed = 50.0f;
		[DataMember]
		[Description("押しの回転速度の上書きタイプ")]
		private OverrideType PushRotationSpeedOverrideType;
		[DataMember]
		[Description("上書きする押しの回転速度（度/秒）")]
		[DynamicBrowsable("isOverridePushRotationSpeedBrowsable")]
		private float OverridePushRotationSpeed = 50.0f;
		[DataMember]
		[Description("自動開けの回転速度の上書きタイプ")]
		private OverrideType AutoOpenRotationSpeedOverrideType;
		[DataMember]
		[Description("上書きする自動開けの回転速度（度/秒）")]
		[DynamicBrowsable("isOverrideAutoOpenRotationSpeedBrowsable")]
		private float OverrideAutoOpenRotationSpeed = 50.0f;
		[DataMember]
		[Description("ロックされたドアを揺らせるかの上書きタイプ")]
		private OverrideType LockedDoorShakableOverrideType;
		[DataMember]
		[Description("上書きするロックされたドアを揺らせるか")]
		[DynamicBrowsable("isOverrideLockedDoorShakableBrowsable")]
		private bool OverrideLockedDoorShakable = true;

		/// <summary>
		/// Each of these properties is true only for the States whose branch in coreAction reads
		/// the fields that name the property in DynamicBrowsable.
		/// </summary>
		[IgnoreDataMember()]
		[Browsable(false)]
		private bool isOpenParameterBrowsable
		{
			get {
				switch(State) {
					case SetState.OpenFront:
					case SetState.OpenBack:
					case SetState.ContinuousOpenFront:
					case SetState.ContinuousOpenBack:
					case SetState.ContinuousOpenAuto:
						return (true);
					default:
						return (false);
				}
			}
		}
		[IgnoreDataMember()]
		[Browsable(false)]
		private bool isContinuousOpenParameterBrowsable
		{
			get {
				switch(State) {
					case SetState.ContinuousOpenFront:
					case SetState.ContinuousOpenBack:
					case SetState.ContinuousOpenAuto:
						return (true);
					default:
						return (false);
				}
			}
		}
		[IgnoreDataMember()]
		[Browsable(false)]
		private bool isLittleOpenParameterBrowsable
		{
			get {
				switch(State) {
					case SetState.LittleOpenFront:
					case SetState.LittleOpenBack:
					case SetState.ContinuousLittleOpenFront:
					case SetState.ContinuousLittleOpenBack:
					case SetState.ContinuousLittleOpenAuto:
						return (true);
					default:
						return (false);
				}
			}
		}
		[IgnoreDataMember()]
		[Browsable(false)]
		private bool isContinuousLittleOpenParameterBrowsable
		{
			get {
				switch(State) {
					case SetState.ContinuousLittleOpenFront:
					case SetState.ContinuousLittleOpenBack:
					case SetState.ContinuousLittleOpenAuto:
						return (true);
					default:
						return (false);
				}
			}
		}
		[IgnoreDataMember()]
		[Browsable(false)]
		private bool isContinuousCloseParameterBrowsable
		{
			get {
				switch(State) {
					case SetState.ContinuousLock:
					case SetState.ContinuousUnlock:
						return (true);
					default:
						return (false);
				}
			}
		}
		/// <summary>
		/// An override value is shown only when its type is Override, the only case in which
		/// coreAction reads it.
		/// </summary>
		[IgnoreDataMember()]
		[Browsable(false)]
		private bool isOverrideLittleOpenRotationSpeedBrowsable
		{
			get
			{
				switch(this.LittleOpenRotationSpeedOverrideType)
				{
					case OverrideType.Override: return (true);
				}

				return (false);
			}
		}
		[IgnoreDataMember()]
		[Browsable(false)]
		private bool isOverridePushRotationSpeedBrowsable
		{
			get
			{
				switch(this.PushRotationSpeedOverrideType)
				{
					case OverrideType.Override: return (true);
				}

				return (false);
			}
		}
		[IgnoreDataMember()]
		[Browsable(false)]
		private bool isOverrideAutoOpenRotationSpeedBrowsable
		{
			get
			{
				switch(this.AutoOpenRotationSpeedOverrideType)
				{
					case OverrideType.Override: return (true);
				}

				return (false);
			}
		}
		[IgnoreDataMember()]
		[Browsable(false)]
		private bool isOverrideLockedDoorShakableBrowsable
		{
			get
			{
				switch(this.LockedDoorShakableOverrideType)
				{
					case OverrideType.Override: return (true);
				}

				return (false);
			}
		}

		/// <summary>
		/// A failed lookup arms a one-update countdown. Trace: update 1 finds no door, so the flag
		/// is set to true and the counter to 1. Update 2 finds the door, the counter drops to 0 and
		/// coreAction returns. Update 3 clears the flag and acts.
		/// </summary>
		private bool isLateExecute = false;
		private int LateExecuteFlame = 1;

		/// <summary>
		/// Running coreAction here lets the action finish in the same frame it starts.
		/// </summary>
		public override void start(via.fsm.ActionArg arg)
		{
			coreAction(arg);
		}

		public override void update(via.fsm.ActionArg arg)
		{
			if(arg.DoneAction == false) {
				coreAction(arg);
			}
		}

		private void coreAction(via.fsm.ActionArg arg)
		{
			// Lookup order: the GameObjectRef first, then the container name.
			if(TargetDoorObjObj == null) {
				GameManager.getGameObject(TargetDoorObj, ref TargetDoorObjObj);
			}
			if(TargetDoorObjObj == null) {
				GameManager.getCharacter(null, TargetDoorObjContainer, ref TargetDoorObjObj);
			}
			// The counter is reset on every failed lookup, so the wait is counted from the update
			// in which the door first appears.
			if(TargetDoorObjObj == null) {
				isLateExecute = true;
				LateExecuteFlame = 1;
				return;
			}
			if(isLateExecute == true) {
				if(LateExecuteFlame > 0) {
					--LateExecuteFlame;
					return;
				}

				isLateExecute = false;
			}

			Target = TargetDoorObjObj.getComponent<DoorPush>();
			// Without a DoorPush component the action returns without ending, so it retries on
			// each update.
			if(Target == null) {
				return;
			}

			// The Continuous states pass a speed and an ease type. The Continuous…Auto states pass
			// OpenSide.Auto.
			switch(State) {
				case SetState.Lock:
				Target.requestClosed(true);
				break;
				case SetState.Unlock:
				Target.requestClosed(false);
				break;
				case SetState.OpenFront:
				Target.requestOpened(DoorPush.OpenSide.Front, MaxOpenAngle, true);
				break;
				case SetState.OpenBack:
				Target.requestOpened(DoorPush.OpenSide.Back, MaxOpenAngle, true);
				break;
				case SetState.LittleOpenFront:
				Target.requestPush(DoorPush.OpenSide.Front, LittleOpenAngle, true);
				break;
				case SetState.LittleOpenBack:
				Target.requestPush(DoorPush.OpenSide.Back, LittleOpenAngle, true);
				break;
				case SetState.ContinuousOpenFront:
				Target.requestAutoOpen(DoorPush.OpenSide.Front, MaxOpenAngle, ContinuousOpenSpeed, ContinuousOpenType, true, IsContinuousOpenSEMute);
				break;
				case SetState.ContinuousOpenBack:
				Target.requestAutoOpen(DoorPush.OpenSide.Back, MaxOpenAngle, ContinuousOpenSpeed, ContinuousOpenType, true, IsContinuousOpenSEMute);
				break;
				case SetState.ContinuousOpenAuto:
				Target.requestAutoOpen(DoorPush.OpenSide.Auto, MaxOpenAngle, ContinuousOpenSpeed, ContinuousOpenType, true, IsContinuousOpenSEMute);
				break;
				case SetState.ContinuousLittleOpenFront:
				Target.requestLittleOpen(DoorPush.OpenSide.Front, LittleOpenAngle, ContinuousLittleOpenSpeed, ContinuousLittleOpenType, true);
				break;
				case SetState.ContinuousLittleOpenBack:
				Target.requestLittleOpen(DoorPush.OpenSide.Back, LittleOpenAngle, ContinuousLittleOpenSpeed, ContinuousLittleOpenType, true);
				break;
				case SetState.ContinuousLittleOpenAuto:
				Target.requestLittleOpen(DoorPush.OpenSide.Auto, LittleOpenAngle, ContinuousLittleOpenSpeed, ContinuousLittleOpenType, true);
				break;
				case SetState.ContinuousLock:
				Target.requestAutoClose(ContinuousCloseSpeed, ContinuousCloseType, true, IsContinuousCloseSEMute);
				break;
				case SetState.ContinuousUnlock:
				Target.requestAutoClose(ContinuousCloseSpeed, ContinuousCloseType, false, IsContinuousCloseSEMute);
				break;
			}

			if(ChangeLockedDoorPeriod.enabled == true) {
				Target.lockedDoorPeriod = ChangeLockedDoorPeriod.value;
			}
			if(ChangeLockedDoorAmplitude.enabled == true) {
				Target.lockedDoorAmplitude = ChangeLockedDoorAmplitude.value;
			}
			if(ChangeLockedDoorFrequency.enabled == true) {
				Target.lockedDoorFrequency = ChangeLockedDoorFrequency.value;
			}
			// NotSet matches no case in these switches, so the door's current override is left
			// untouched.
			switch(LittleOpenRotationSpeedOverrideType)
			{
				case OverrideType.UseDefault: Target.clearOverrideLittleOpenRotationSpeed(); break;
				case OverrideType.Override: Target.setOverrideLittleOpenRotationSpeed(OverrideLittleOpenRotationSpeed); break;
			}
			switch(PushRotationSpeedOverrideType)
			{
				case OverrideType.UseDefault: Target.clearOverridePushRotationSpeed(); break;
				case OverrideType.Override: Target.setOverridePushRotationSpeed(OverridePushRotationSpeed); break;
			}
			switch(AutoOpenRotationSpeedOverrideType)
			{
				case OverrideType.UseDefault: Target.clearOverrideAutoOpenRotationSpeed(); break;
				case OverrideType.Override: Target.setOverrideAutoOpenRotationSpeed(OverrideAutoOpenRotationSpeed); break;
			}
			switch(LockedDoorShakableOverrideType)
			{
				case OverrideType.UseDefault: Target.clearOverrideLockedDoorShakable(); break;
				case OverrideType.Override: Target.setOverrideLockedDoorShakable(OverrideLockedDoorShakable); break;
			}

			arg.notifyActionEnd();
		}
	}
}
