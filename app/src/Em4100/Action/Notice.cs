/*
 * Warning motion. A request starts the Notice tag with auto end off. Run ends the action when the
 * motion finishes or, if the directive enables cancelling, when the player comes within the notice
 * range or an attack permit is granted.
 */
using app;
using via;
using via.motion;

namespace app.Em4100.Action
{
	/// <summary>
	/// 警告モーション
	/// </summary>
	public class Notice : app.Em4100.Action.Base
	{
	    public override int ID { get { return 17; } }
		public override int Category { get { return 0; } }
		/// <summary>
		/// アクションをリクエストします
		/// </summary>
		/// <param name="actionCode">アクションコード</param>
		public override bool request(ActionCode actionCode)
		{
			IsAutoActionEnd = false;
			return requestEasyAction(Em4100ActionTag.Notice);
		}
		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em4100ActionTag.Notice);
			param.Enter = (MotionDelegate.HandlerArg arg) =>
			{
				this.enemyActionController.setPushBackNormal(false);
			};
			param.Run = (MotionDelegate.HandlerArg arg) =>
			{
				if (myThink.battleDirective.notice.isUseCancelSequence) {
					if (myStatus.isCancelTiming(MoldedActionController.CancelTimingType.NearPlayer, myThink.battleDirective.notice.nearPlayerRange) ||
					myStatus.isCancelTiming(MoldedActionController.CancelTimingType.HasAttackPermit, 0.0F)) {
						this.isActionEnd = true;
					}
				}

				// With auto end off, this check is the only way the action ends when cancelling is
				// disabled.
				if (MotionMgr.isMotionEnd(arg.LayerIndex))
				{
					this.isActionEnd = true;
				}
			};
		}
	}
}
