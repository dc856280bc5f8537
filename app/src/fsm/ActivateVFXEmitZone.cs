/*
 * Sets the isActive flag of every VFXEmitZoneGroup on a target object or its children to the
 * configured Active value. start and update both call setActivate, which keeps the action running
 * until the ObjectSet resolves and the flags have been written once.
 */
using System;

namespace app.fsm
{
	/// <summary>
	/// VFXEmitZoneを使ってるエフェクト用アクション
	/// </summary>
	[via.attribute.DisplayName("Effect.ActivateVFXEmitZone")]
	public class ActivateVFXEmitZone : via.fsm.Action
	{
		[via.attribute.DataMember]
		private ObjectSet TargetZoneGroup = new ObjectSet();

		[via.attribute.DataMember]
		private bool Active;

		private VFXEmitZoneGroup[] ZoneGroups;

		public override void start(via.fsm.ActionArg arg)
		{
			base.start(arg);
			this.setActivate(arg);
		}

		public override void update(via.fsm.ActionArg arg)
		{
			base.update(arg);
			if (!arg.DoneAction)
			{
				this.setActivate(arg);
			}
		}

		private void setActivate(via.fsm.ActionArg arg)
		{
			// まだロード中で取得できてない可能性があるので、毎回呼ぶ
			bool updated = this.TargetZoneGroup.update();
			// Ending only after a successful resolve keeps the action alive across loading frames.
			if (!updated)
			{
				return;
			}

			// 各Stateの時にこのアクションを再呼び出し前提
			this.ZoneGroups = app.Util.getComponentsInGameObjectOrChildren<VFXEmitZoneGroup>(this.TargetZoneGroup.obj);
			// A missing component is only logged; the empty loop below changes nothing and the
			// action still ends.
			if (this.ZoneGroups.Length == 0)
			{
				via.debug.errorLine("ActivateVFXEmitZone: "
					+ this.TargetZoneGroup.obj.Name
					+ " またはその子供に VFXEmitZoneGroup ビヘイビアが存在しません");
			}

			foreach (VFXEmitZoneGroup zoneGroup in this.ZoneGroups)
			{
				zoneGroup.isActive = this.Active;
			}

			arg.notifyActionEnd();
		}
	}
}
