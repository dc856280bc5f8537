/*
 * Opens a one-line tutorial message through MenuManager and decides when the FSM action finishes.
 * When a display time is set and waiting is on, update counts the time down and ends normally at
 * zero, or fails if the tutorial is cancelled or its handle or GUI is missing. In the other modes
 * the action ends right after opening. An empty message ID or a negative time logs an error and
 * ends without showing anything.
 */
using System;

namespace app.fsm
{
	/// <summary>
	/// チュートリアルを表示します。
	/// </summary>
	[via.attribute.DisplayName("appFsm.DispTutorial")]
	public class DispTutorial : via.fsm.Action
	{
		[via.attribute.MessageId]
		[via.attribute.Description("チュートリアルのメッセージID")]
		public Guid MessageID = Guid.Empty;

		[via.attribute.Description("表示時間を指定する？指定しない場合はEndTutorialが来るまで消えません。")]
		public bool IsSetDispTime = true;

		[via.attribute.Description("表示秒数")]
		[via.attribute.DynamicBrowsable("IsSetDispTime", true)]
		public float DispTime = 2.0f;

		[via.attribute.Description("表示の終了を待たずにActionEndする？")]
		public bool NoWaitActionEnd = false;

		private float _calcTime;
		private MenuHandle MenuHandle;
		private TutorialGUI TutorialGUI;

		public override void start(via.fsm.ActionArg arg)
		{
			if (this.MessageID == Guid.Empty)
			{
				via.debug.errorLine(arg.OwnerGameObject, "DispTutorial:メッセージIDが設定されていません。");
				arg.notifyActionEnd();
				return;
			}
			if (this.IsSetDispTime && this.DispTime < 0.0f)
			{
				via.debug.errorLine(arg.OwnerGameObject, "DispTutorial:表示時間の指定が0秒未満になっています。チュートリアルは表示されません。" +
					"メッセージID:" + via.gui.message.getName(this.MessageID) + "]");
				arg.notifyActionEnd();
				return;
			}
			// A time of exactly zero is raised to 0.01 seconds, so DispTime 0 still shows the
			// message briefly; with IsSetDispTime off, 0 is passed on instead.
			float dispTime = this.IsSetDispTime ? this.DispTime : 0;
			if (this.IsSetDispTime && this.DispTime <= 0.0f)
			{
				dispTime = 0.01f;
			}

			this.MenuHandle = MenuManager.Instance.openTutorial_OneLine(this.MessageID, dispTime);
			this.TutorialGUI = app.MenuManager.getTutorialGUI();

			if (this.IsSetDispTime)
			{
				if (this.NoWaitActionEnd == false)
				{
					// The countdown starts from the adjusted time; for example, DispTime 2.0 ends
					// once about 2 seconds of ElapsedSecond have been subtracted.
					this._calcTime = dispTime;
				}
				else
				{
					this.normalEnd(arg);
				}
			}
			else
			{
				//時間による終了を持たない場合は、即座にもう一つの指定をEndの条件として使用する。
				this.normalEnd(arg);
			}
		}
		public override void update(via.fsm.ActionArg arg)
		{
			// Only the waiting mode counts down; in the other modes start has already ended the
			// action.
			if (this.NoWaitActionEnd == false && this.IsSetDispTime == true)
			{
				this._calcTime -= 1.0f * via.Application.ElapsedSecond;
				// Expiry is checked before cancellation, so a cancel on the last frame still ends
				// normally.
				if (this._calcTime <= 0.0f)
				{
					this.normalEnd(arg);
				}
				else if (this.MenuHandle != null && this.TutorialGUI != null)
				{
					if (app.MenuManager.isTutorialDispCanceled(this.MenuHandle))
					{
						this.failedEnd(arg);
					}
				}
				else
				{
					//通知エラーだけど、チュートリアルが消えているから、
					//successじゃなくてこちらで扱う。
					this.failedEnd(arg);
				}
			}
		}

		/// <summary>
		/// Both exits clear MenuHandle; normalEnd reports success to the FSM and failedEnd reports
		/// failure.
		/// </summary>
		private void normalEnd(via.fsm.ActionArg arg)
		{
			this.MenuHandle = null;
			arg.notifyActionEnd();
		}

		private void failedEnd(via.fsm.ActionArg arg)
		{
			this.MenuHandle = null;
			arg.notifyActionFailed();
		}
	}

}
