/*
 * FSM actions built on an ElevatorButton component. The abstract base resolves the button in
 * start, taking the owner, then the owner's parent, then the ElevatorButtonObject reference, and
 * exposes it to subclasses. ElevatorButtonCheck tests one condition on the button or on its
 * elevator and ends the action with success or failure.
 */
using System;

namespace app.fsm
{
	/// <summary>
	/// エレベーターボタンを制御するアクションの継承元
	/// </summary>
	public abstract class ElevatorButtonActionBase : via.fsm.Action
	{
		[via.attribute.DataMember]
		[via.attribute.Description("エレベーターボタンのオブジェクト")]
		private via.GameObjectRef ElevatorButtonObject;

		[via.attribute.DataMember]
		[via.attribute.Description("オーナーがエレベーターのボタン")]
		private bool IsUseOwner;

		[via.attribute.DataMember]
		[via.attribute.Description("親オブジェクトがエレベーターのボタンである")]
		private bool IsUseParent;

		private ElevatorButton elevatorButton;
		protected ElevatorButton ElevatorButton
		{
			get { return this.elevatorButton; }
		}

		/// <summary>
		/// 開始
		/// </summary>
		/// <param name="arg">引数</param>
		public override void start(via.fsm.ActionArg arg)
		{
			base.start(arg);

			// Same priority as the elevator actions: owner, then parent, which must exist, then
			// reference; if none applies, the previous value is kept.
			if (this.IsUseOwner == true)
			{
				this.elevatorButton = arg.OwnerGameObject.getComponent<app.ElevatorButton>();
			}
			else if (this.IsUseParent == true)
			{
				this.elevatorButton = arg.OwnerGameObject.Transform.Parent.GameObject.getComponent<app.ElevatorButton>();
			}
			else if (this.ElevatorButtonObject.Target != null)
			{
				this.elevatorButton = this.ElevatorButtonObject.Target.getComponent<app.ElevatorButton>();
			}
		}
	}

	/// <summary>
	/// エレベーターボタンの状態確認アクション
	/// </summary>
	public class ElevatorButtonCheck : ElevatorButtonActionBase
	{
		public enum CheckType
		{
			/// <summary>ボタンが使用できるか</summary>
			Use
			/// <summary>エレベーターが指定されたフロアと同じか</summary>
			, SameFloor
			/// <summary>扉が開いた状態か</summary>
			, OpenDoor
			/// <summary>扉が閉じた状態か</summary>
			, CloseDoor
			/// <summary>セキュリティロックか</summary>
			, SecurityLock
		}

		[via.attribute.DataMember]
		[via.attribute.Description("チェックする種類")]
		private CheckType Type;

		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="arg">引数</param>
		public override void update(via.fsm.ActionArg arg)
		{
			// Calling base.start here resolves the button again on every update, so the check uses
			// whatever the owner, parent or reference points to on that frame.
			base.start(arg);

			if (this.ElevatorButton == null)
			{
				return;
			}

			// Each case ends the action at once: success if the condition holds, failure
			// otherwise.
			switch (this.Type)
			{
				case CheckType.Use:
					if (this.ElevatorButton.IsUse == true)
					{
						arg.notifyActionEnd();
					}
					else
					{
						arg.notifyActionFailed();
					}
					break;
				case CheckType.SameFloor:
					if (this.ElevatorButton.IsSameFloor == true)
					{
						arg.notifyActionEnd();
					}
					else
					{
						arg.notifyActionFailed();
					}
					break;
				// The door and lock cases read the button's Elevator property directly, so that
				// property must be non-null.
				case CheckType.OpenDoor:
					if (this.ElevatorButton.Elevator.checkOpen())
					{
						arg.notifyActionEnd();
					}
					else
					{
						arg.notifyActionFailed();
					}
					break;
				case CheckType.CloseDoor:
					if (this.ElevatorButton.Elevator.checkClose())
					{
						arg.notifyActionEnd();
					}
					else
					{
						arg.notifyActionFailed();
					}
					break;
				case CheckType.SecurityLock:
					if (this.ElevatorButton.Elevator.IsSecurityLock)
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
