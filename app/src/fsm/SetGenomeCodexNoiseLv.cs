/*
 * Sets GenomeCodexGUI's global radar noise level, then ends on start.
 */
using System;
using via.attribute;

namespace app.fsm
{
	[DisplayName("appFsm.SetGenomeCodexNoiseLv")]
	public class SetGenomeCodexNoiseLv : via.fsm.Action
	{
		private enum RadarNoiseLvDef
		{
			None,
			Lv1,
			Lv2,
		};
		[DataMember]
		[Description("設定するモード")]
		private RadarNoiseLvDef _SetNoiseLv;

		public override void start(via.fsm.ActionArg arg)
		{
			exec(arg);
			arg.notifyActionEnd();
		}

		private void exec(via.fsm.ActionArg arg)
		{
			// The cast maps by numeric value, so None, Lv1 and Lv2 line up with
			// GenomeCodexGUI.RadarNoiseLvDef only while both enums keep the same order.
			GenomeCodexGUI.setGlobalVariableNoiseLv((GenomeCodexGUI.RadarNoiseLvDef)this._SetNoiseLv);
		}
	}
}
