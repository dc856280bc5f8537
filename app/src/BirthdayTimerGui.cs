/*
 * Shows the birthday timer's minutes:seconds and milliseconds in two text elements found when the
 * menu opens. Both are refreshed on open and on every open update from
 * BirthdayGameMaster.TimerService. They turn ForestGreen during a bonus freeze and otherwise go
 * back to the color captured on open.
 */
using via.gui;
using via;

namespace app
{
	/// <summary>
	/// タイマー用GUI
	/// </summary>
	public class BirthdayTimerGui : MenuBase
	{
		private Text TimeText;
		private Text TimeText_ms;
		/// <summary>
		/// Captured in onOpen and restored whenever the timer is not in a bonus freeze.
		/// </summary>
		private Color defaultColor;

		protected override void onAwake() { }
		protected override void onStart() { }

		protected override void onOpen()
		{
			this.TimeText = this.getGUIElement<Text>("/main/time/m_time");
			if(this.TimeText != null)
			{
				this.defaultColor = TimeText.Color;
			}
			this.TimeText_ms = this.getGUIElement<Text>("/main/time/m_ms");
			if (this.TimeText_ms != null)
			{
				this.defaultColor = TimeText.Color;
			}
			this.updateTime();
		}

		protected override void onClose() { }
		protected override void onClosed() { }

		protected override void onOpenUpdate()
		{
			this.updateTime();
		}

		private void updateTime()
		{
			// If either element is missing, neither one is updated.
			if (this.TimeText == null ||
				this.TimeText_ms == null)
			{
				return;
			}

			this.TimeText.Message = BirthdayGameMaster.TimerService.CurrentGameTime;
			this.TimeText_ms.Message = BirthdayGameMaster.TimerService.CurrentGameTime_ms;
			if (BirthdayGameMaster.TimerService.isBonus)
			{
				this.TimeText.Color = Color.ForestGreen;
				this.TimeText_ms.Color = Color.ForestGreen;
			}
			else
			{
				this.TimeText.Color = this.defaultColor;
				this.TimeText_ms.Color = this.defaultColor;
			}
		}
	}
}
