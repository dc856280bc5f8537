/*
 * Gives the MenuManager singleton a radar target object and a search distance, then ends on start.
 */
using System;
using via.attribute;

namespace app.fsm
{
	[DisplayName("appFsm.SetGenomeCodexRadarTarget")]
	public class SetGenomeCodexRadarTarget : via.fsm.Action
	{
		[Description("ターゲットのGameObject")]
		[DataMember]
		private via.GameObjectRef _TargetObject;

		[Description("サーチ範囲距離(0指定で無限)")]
		[DataMember]
		private float _SearchDist;

		public override void start(via.fsm.ActionArg arg)
		{
			// The object is read from the reference once, at start, so later changes to the
			// reference are not seen.
			SingletonBehavior<MenuManager>.Instance.GenomeCodexRaderTarget = this._TargetObject.Target;
			SingletonBehavior<MenuManager>.Instance.GenomeCodexRaderDist = this._SearchDist;
			arg.notifyActionEnd();
		}
	}
}
