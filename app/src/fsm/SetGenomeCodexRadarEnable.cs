/*
 * Turns GenomeCodexGUI's global radar flag on when _SetState is Enable and off otherwise, then
 * ends on start.
 */
using System;
using via.attribute;

namespace app.fsm
{
	[DisplayName("appFsm.SetGenomeCodexRadarEnable")]
	public class SetGenomeCodexRadarEnable : via.fsm.Action
	{
		/// <summary>
		/// Disable is 0, so an unset field turns the radar off.
		/// </summary>
		private enum StateDef
		{
			Disable,
			Enable,
		};
		[DataMember]
		[Description("設定するフラグ。Enable=レーダー有効化、Disable=レーダー無効化")]
		private StateDef _SetState;

		public override void start(via.fsm.ActionArg arg)
		{
			exec(arg);
			arg.notifyActionEnd();
		}

		private void exec(via.fsm.ActionArg arg)
		{
			GenomeCodexGUI.setGlobalVariableEnableRadarFlag(this._SetState == StateDef.Enable);
		}
	}
}
