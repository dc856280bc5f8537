/*
 * At start, fires the chosen trigger by name on this object's WwiseContainerApp, and each update
 * draws Result. When hosting it also records whether the name exists and appends a line from the
 * end-of-event callback; otherwise Result stays empty.
 */
using System;
using via;
using via.attribute;
using via.timeline;

namespace app.test
{
	[MenuCategory("Behavior/Test/Dorvitra/")]
	class TestWwiseContainerApp : Behavior
	{
		public enum TriggerIds
		{
			SND_DF_WP0060_SE_IDLE,
			SND_DF_TEST_SOFT_CALL_LP,
			SND_MSG_VOICE_S0110_030_01,
			SND_MSG_VOICE_S0110_030_02,
			INVALID_TRIGGER_ID,
		}
		public TriggerIds TriggerId;


		string Result = String.Empty;

		public override void start()
		{
			WwiseContainerApp wwiseContainerApp = this.GameObject.getComponent<WwiseContainerApp>();
			if (!wwiseContainerApp)
			{
				return;
			}

			if (via.Application.Hosting)
			{
				// The enum member's name serves as the trigger string.
				Result = "Triggering : Trigger ID(" + TriggerId.ToString() + "), Exists(" + wwiseContainerApp.exists(TriggerId.ToString()) + ").";
				wwiseContainerApp.trigger(TriggerId.ToString(), (via.wwise.RequestInfo ri) =>
				{
					Result += "\nCallback when the end of event : RequestInfo.IsValid(" + ri.IsValid + ").";
				});
			}
			else
			{
				wwiseContainerApp.trigger(TriggerId.ToString());
			}
		}

		public override void update()
		{
			var textPos = new Point(50, 200);
			Color textColor = Color.White;
			via.gui.debug.drawString(Result, textPos, new Size(30, 30), textColor);
		}
	}
}
