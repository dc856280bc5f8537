/*
 * Plays the death motion and holds its final pose. request clears both end flags so the action
 * never finishes on its own, logs the current motion frame, and requests the dead motion group
 * directly. start disables the Motion component after the base start, and end re-enables it, so
 * the freeze lasts exactly as long as the action. The tag handlers do nothing.
 */
using System;
using via;
using via.render;
using app;
using app.Command;

namespace app.Em2000.Action
{
	/// <summary>
	/// バトルチャプター1,行動2:戦闘中敵死亡
	/// </summary>
	public class Chapter1Battle2Dead : Base
	{
		#region member variables
		/// <summary>
		/// 死アニメタグ
		/// </summary>
		public class Tag
		{
			/// <summary>
			/// 死
			/// </summary>
			public static readonly uint Dead = MotionDelegate.makeHash("Battle2Dead");
		}
		#endregion

		#region overrides
		/// <summary>
		/// ID
		/// </summary>
		public override int ID { get { return 17; } }
		/// <summary>
		/// コマンドID
		/// </summary>
		public override uint commandID { get { return Em2000CommandID.Chapter1Battle2Dead; } }
		#endregion


		#region privates
		/// <summary>
		/// リクエスト
		/// </summary>
		/// <param name="actionCode">行動コード</param>
		/// <returns>可否</returns>
		public override bool request(ActionCode actionCode)
		{
			// Both end flags are cleared before requesting, keeping the action active after the
			// motion's last frame.
			isActionEnd = false;
			IsAutoActionEnd = false;
			via.debug.infoLine("Em2000: Dead Motion Requested " + this.MotionMgr.getMotionFrame(0));
			// リクエスト
			return requestAction(MotionGroupIDList.em2000.Chapter1Battle2Dead, commandID, getRotateSpeed());
		}

		/// <summary>
		/// スタート
		/// </summary>
		/// <param name="actionCode">行動コード</param>
		public override void start(ActionCode actionCode)
		{
			// The base start runs before the motion is disabled, so the base setup still sees an
			// enabled component.
			base.start(actionCode);
			// モーションがエンドフレームで止まる
			this.Motion.Enabled = false;
		}

		/// <summary>
		/// 終了処理
		/// </summary>
		public override void end()
		{
			base.end();
			// Re-enabled here so the next action's motion can play.
			this.Motion.Enabled = true;
		}
		/// <summary>
		/// 登録処理
		/// </summary>
		/// <param name="param">パラメータ</param>
		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			// One group under the Dead tag; request bypasses the tag and asks for the same group
			// ID directly.
			SmoothAnim.setTag(Tag.Dead, new MotionGroupID[] { MotionGroupIDList.em2000.Chapter1Battle2Dead });
			param.Hashes.Add(Tag.Dead);

			param.Enter = (MotionDelegate.HandlerArg arg) =>
				{
				};
			param.Run = (MotionDelegate.HandlerArg arg) =>
				{
				};
			param.Exit = (MotionDelegate.HandlerArg arg) =>
				{
				};
		}
		#endregion
	}
}
