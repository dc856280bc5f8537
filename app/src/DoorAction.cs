/*
 * Applies up to three optional changes to a FloorDoor component on a referenced object: a
 * requested state change, the openable flag and the auto-close flag. Each change has its own
 * enabled switch inside a ChangeValue wrapper. start and update both run processCore, so a door
 * that cannot be resolved on the first frame is tried again on later frames until the action
 * reports its end.
 */
using System;

namespace app
{
	/// <summary>
	/// 扉の状態を制御するクラス
	/// </summary>
	[via.attribute.DisplayName("appFsm.DoorAction")]
	public class DoorAction : via.fsm.Action
	{
		/// <summary>
		/// Each ChangeValue pairs an enabled switch with the value to apply; while the switch is
		/// off, the door keeps its current setting.
		/// </summary>
		[via.attribute.DataMember]
		[via.attribute.Description("状態を変更するか")]
		private ChangeValue<FloorDoor.State> ChangeState = new ChangeValue<FloorDoor.State>();

		[via.attribute.DataMember]
		[via.attribute.Description("開けられるフラグを変更するか")]
		private ChangeValue<bool> ChangeOpenable = new ChangeValue<bool>();

		[via.attribute.DataMember]
		[via.attribute.Description("自動的に閉じるフラグを変更するか")]
		private ChangeValue<bool> ChangeAutoClosable = new ChangeValue<bool>();

		[via.attribute.DataMember]
		[via.attribute.Description("制御対象のドア")]
		private via.GameObjectRef TargetDoor;

		/// <summary>
		/// 値を変更する場合の参照するクラス
		/// </summary>
		/// <typeparam name="T"></typeparam>
		private class ChangeValue<T> 
			where T : new()
		{
			[via.attribute.DataMember]
			[via.attribute.Description("変更するか")]
			private bool Enabled;

			[via.attribute.DataMember]
			[via.attribute.DynamicBrowsable("Enabled", true)]
			[via.attribute.Description("変更後の値")]
			private T Value;

			public bool enabled
			{
				get { return this.Enabled; }
			}
			public T value
			{
				get { return this.Value; }
			}

			public ChangeValue()
			{
				// The new() constraint lets the constructor fill Value with T's default, so a bool
				// starts false and an enum starts at its zero member.
				this.Value = new T();
			}
		}

		/// <summary>
		/// スタート
		/// </summary>
		/// <param name="arg"></param>
		public override void start(via.fsm.ActionArg arg)
		{
			this.processCore(arg);
		}
		/// <summary>
		/// アップデート
		/// </summary>
		/// <param name="arg"></param>
		public override void update(via.fsm.ActionArg arg)
		{
			// Once processCore has notified the end, later updates do nothing, so the door calls
			// are not repeated every frame.
			if (arg.DoneAction == true)
			{
				return;
			}
			this.processCore(arg);
		}

		/// <summary>
		/// コア処理
		/// </summary>
		/// <param name="arg"></param>
		private void processCore(via.fsm.ActionArg arg)
		{
			// With an empty reference, the action ends at once without touching any door.
			if (this.TargetDoor.IsEmpty == false)
			{
				via.GameObject target = this.TargetDoor.Target;
				// A set reference whose target is not resolved yet returns without notifying the
				// end, so update tries again next frame.
				if (target == null)
				{
					return;
				}

				FloorDoor doorCtrl = target.getComponent<app.FloorDoor>();
				// If the target has no FloorDoor, nothing changes, but the action still ends
				// below.
				if (doorCtrl != null)
				{
					if (this.ChangeState.enabled == true)
					{
						doorCtrl.requestChangeState(this.ChangeState.value);
					}
					if (this.ChangeOpenable.enabled == true)
					{
						doorCtrl.setOpenable(this.ChangeOpenable.value);
					}
					if (this.ChangeAutoClosable.enabled == true)
					{
						doorCtrl.setAutoClosable(this.ChangeAutoClosable.value);
					}

				}
			}
			// Reached for an empty reference, for a missing FloorDoor, or after the changes are
			// applied; only an unresolved target skips it.
			arg.notifyActionEnd();
		}
	}
}
