/*
 * FSM actions that read or drive an Elevator component. The abstract base resolves the elevator in
 * start, taking the owner, then the owner's parent, then the ElevatorObject reference, and exposes
 * it through the Elevator property; each subclass skips its work while that is null.
 * ElevatorSetting applies chosen settings and ends. ElevatorDoor opens or closes the door and
 * waits for the result. ElevatorMove requests a floor and waits for arrival, and ElevatorCheck
 * reports success or failure for one condition.
 */
using System;

namespace app.fsm
{
	/// <summary>
	/// エレベーターを制御するアクション
	/// </summary>
	public abstract class ElevatorAction : via.fsm.Action
	{
		[via.attribute.DataMember]
		[via.attribute.Description("エレベーター本体のオブジェクト")]
		private via.GameObjectRef ElevatorObject;

		[via.attribute.DataMember]
		[via.attribute.Description("オーナーがエレベーター")]
		private bool IsUseOwner;

		[via.attribute.DataMember]
		[via.attribute.Description("親オブジェクトがエレベーターである")]
		private bool IsUseParent;

		private Elevator elevator;
		protected Elevator Elevator
		{
			get { return this.elevator; }
		}

		/// <summary>
		/// 開始
		/// </summary>
		/// <param name="arg">引数</param>
		public override void start(via.fsm.ActionArg arg)
		{
			base.start(arg);

			// IsUseOwner takes priority over IsUseParent, and the reference is used only when both
			// are off.
			if (this.IsUseOwner == true)
			{
				this.elevator = arg.OwnerGameObject.getComponent<app.Elevator>();
			}
			else if (this.IsUseParent == true)
			{
				// Requires the owner to have a parent transform.
				this.elevator = arg.OwnerGameObject.Transform.Parent.GameObject.getComponent<app.Elevator>();
			}
			else if (this.ElevatorObject.Target != null)
			{
				this.elevator = this.ElevatorObject.Target.getComponent<app.Elevator>();
			}
		}
	}

	/// <summary>
	/// エレベーター設定アクション
	/// </summary>
	public class ElevatorSetting : ElevatorAction
	{
		[via.attribute.DataMember]
		[via.attribute.Description("フロア情報を設定するか")]
		private bool IsSetCurrentFloor;
		[via.attribute.DataMember]
		[via.attribute.DynamicBrowsable("IsSetCurrentFloor", true)]
		[via.attribute.Description("現在のフロア")]
		private app.Elevator.Floor FloorID = app.Elevator.Floor.Floor_1F;

		[via.attribute.DataMember]
		[via.attribute.Description("フロアの利用可能設定を設定するか")]
		private bool IsSetUseFloor;
		/// <summary>
		/// A bit set edited through the FloorNames bit labels and passed to setUseFloor unchanged.
		/// </summary>
		[via.attribute.DataMember]
		[via.attribute.DynamicBrowsable("IsSetUseFloor", true)]
		[via.attribute.BitsValue("FloorNames")]
		[via.attribute.Description("利用可能なフロア番号")]
		private UInt32 UseFloor;

		[via.attribute.DataMember]
		[via.attribute.Description("ロック設定を変更する")]
		private bool IsSettingLock;
		[via.attribute.DataMember]
		[via.attribute.DynamicBrowsable("IsSettingLock", true)]
		[via.attribute.Description("ロックの有効/無効")]
		private bool IsLock;

		[via.attribute.DataMember]
		[via.attribute.Description("セキュリティロックON/OFFを変更する")]
		private bool IsSettingSecurityLock;
		[via.attribute.DataMember]
		[via.attribute.DynamicBrowsable("IsSettingSecurityLock", true)]
		[via.attribute.Description("セキュリティロックON/OFFを変更する")]
		private bool IsSecurityLock;

		[via.attribute.DataMember]
		[via.attribute.Description("事故が発生する状態か")]
		private bool IsSettingAccident;
		[via.attribute.DataMember]
		[via.attribute.DynamicBrowsable("IsSettingAccident", true)]
		[via.attribute.Description("事故が発生する状態化")]
		private bool IsAccident;


		/// <summary>
		/// 開始
		/// </summary>
		/// <param name="arg">引数</param>
		public override void start(via.fsm.ActionArg arg)
		{
			base.start(arg);

			// With no elevator, the action returns without notifying its end, so the state stays
			// in this action.
			if (this.Elevator == null)
			{
				return;
			}

			// Each setting is applied only when its own switch is on, so unrelated elevator state
			// is left alone.
			if (this.IsSetCurrentFloor)
			{
				this.Elevator.setFloorInfo(this.FloorID);
			}

			if (this.IsSetUseFloor)
			{
				this.Elevator.setUseFloor(this.UseFloor);
			}

			if (this.IsSettingLock)
			{
				this.Elevator.IsLock = this.IsLock;
			}

			if (this.IsSettingSecurityLock)
			{
				this.Elevator.IsSecurityLock = this.IsSecurityLock;
			}

			if (this.IsSettingAccident)
			{
				this.Elevator.IsAccidentReady = this.IsAccident;
			}

			// All enabled settings are applied in a single start call, so the action ends on its
			// first frame.
			arg.notifyActionEnd();
		}
	}

	/// <summary>
	/// ドア制御アクション
	/// </summary>
	public class ElevatorDoor : ElevatorAction
	{
		public enum ActionType
		{
			Open
			, Close
		}

		[via.attribute.DataMember]
		[via.attribute.Description("実行するアクション")]
		private ActionType actionType;

		[via.attribute.DataMember]
		private bool IsForce;

		/// <summary>
		/// 開始
		/// </summary>
		/// <param name="arg">引数</param>
		public override void start(via.fsm.ActionArg arg)
		{
			base.start(arg);

			if (this.Elevator == null)
			{
				return;
			}

			switch (this.actionType)
			{
				case ActionType.Open:
					// Only Open passes IsForce; closeDoor takes no force flag. A refused request
					// fails the action at once.
					if (this.Elevator.openDoor(this.IsForce) == false)
					{
						arg.notifyActionFailed();
					}
					break;

				case ActionType.Close:
					if (this.Elevator.closeDoor() == false)
					{
						arg.notifyActionFailed();
					}
					break;
			}
		}

		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="arg">引数</param>
		public override void update(via.fsm.ActionArg arg)
		{
			base.update(arg);

			if (this.Elevator == null)
			{
				return;
			}

			if (arg.DoneAction)
			{
				return;
			}

			switch (this.actionType)
			{
				case ActionType.Open:
					// While opening, a door reported closed is asked to open again each frame
					// until checkOpen succeeds.
					if (this.Elevator.checkClose())
					{
						this.Elevator.openDoor(this.IsForce);
					}
					if (this.Elevator.checkOpen())
					{
						arg.notifyActionEnd();
					}
					break;

				case ActionType.Close:
					if (this.Elevator.checkClose())
					{
						arg.notifyActionEnd();
					}
					break;
			}
		}
	}

	/// <summary>
	/// 移動アクション
	/// </summary>
	public class ElevatorMove : ElevatorAction
	{
		[via.attribute.DataMember]
		[via.attribute.Description("目標のフロア")]
		private app.Elevator.Floor FloorID = app.Elevator.Floor.Floor_1F;

		[via.attribute.DataMember]
		private bool NoWaitActionEnd;

		/// <summary>
		/// 開始
		/// </summary>
		/// <param name="arg">引数</param>
		public override void start(via.fsm.ActionArg arg)
		{
			base.start(arg);

			if (this.Elevator == null)
			{
				return;
			}

			this.Elevator.moveFloor(this.FloorID);

			// With NoWaitActionEnd the action ends right after the request; otherwise update waits
			// for arrival.
			if (this.NoWaitActionEnd)
			{
				arg.notifyActionEnd();
			}
		}

		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="arg">引数</param>
		public override void update(via.fsm.ActionArg arg)
		{
			base.update(arg);

			if (this.Elevator == null)
			{
				return;
			}

			if (arg.DoneAction)
			{
				return;
			}

			// A target equal to the current floor ends the action on the first update.
			if (this.Elevator.CurrentFloor == this.FloorID)
			{
				arg.notifyActionEnd();
			}
		}
	}

	/// <summary>
	/// エレベーター状態確認アクション
	/// </summary>
	public class ElevatorCheck : ElevatorAction
	{
		public enum CheckType
		{
			/// <summary>エレベーターの現在キーとして使用可能確認</summary>
			UseFloor
			, CurrentFloor
			, SecurityLock
		}

		[via.attribute.DataMember]
		[via.attribute.Description("チェックする種類")]
		private CheckType Type;

		/// <summary>
		/// Read by the UseFloor and CurrentFloor checks; the SecurityLock check ignores it.
		/// </summary>
		[via.attribute.DataMember]
		[via.attribute.Description("チェックするフロア番号")]
		private app.Elevator.Floor FloorID = app.Elevator.Floor.Floor_1F;

		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="arg">引数</param>
		public override void update(via.fsm.ActionArg arg)
		{
			base.update(arg);

			if (this.Elevator == null)
			{
				return;
			}

			// There is no waiting: each update ends the action as success or failure for the
			// chosen condition.
			switch (this.Type)
			{
				case CheckType.UseFloor:
					if (this.Elevator.isUseFloor(this.FloorID) == true)
					{
						arg.notifyActionEnd();
					}
					else
					{
						arg.notifyActionFailed();
					}
					break;
				case CheckType.CurrentFloor:
					if (this.Elevator.CurrentFloor == this.FloorID)
					{
						arg.notifyActionEnd();
					}
					else
					{
						arg.notifyActionFailed();
					}
					break;
				case CheckType.SecurityLock:
					if (this.Elevator.IsSecurityLock == true)
					{
						arg.notifyActionEnd();
					}
					else
					{
						arg.notifyActionFailed();
					}
					break;
			}
		}
	}
}
