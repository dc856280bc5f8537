/*
 * Shows the Wwise driver's channel count on screen: awake reads the current count and subscribes
 * to change notifications, changed stores each new count, and update draws it while enabled.
 */
using via;
using via.attribute;
using via.timeline;

namespace app
{
	[MenuCategory("Behavior/Test/Dorvitra/")]
	public class TestWwiseChannelNumberChanged : Behavior
	{
		private uint Channels;

		public override void awake()
		{
			Channels = via.wwise.WwiseDriver.Channels;

			via.wwise.WwiseDriver.ChannelNumberChanged += changed;
		}

		public override void start()
		{
		}

		public override void update()
		{
			if (!base.Enabled)
			{
				return;
			}

			string valueString = "Channels(" + Channels.ToString() + ")";
			var textPos = new Point(50, 200);
			Color textColor = Color.White;
			via.gui.debug.drawString(valueString, textPos, new Size(30, 30), textColor);
		}

		public override void onDestroy()
		{
			// Unsubscribing stops the driver calling changed on a destroyed behavior.
			via.wwise.WwiseDriver.ChannelNumberChanged -= changed;
		}

		public void changed(uint channels)
		{
			Channels = channels;
		}
	}
}
