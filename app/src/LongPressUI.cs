/*
 * Shows a long-press gauge. setProgress clamps its input to 0..1, maps it to gauge frames 0..100,
 * and switches the unlock panel to UNLOCK only at exactly 1. onOpen resets both panels and stops
 * the gauge animation, so setProgress alone sets the frame.
 */
using via;
using via.gui;
using via.attribute;

namespace app
{
	internal class LongPressUI : MenuBase
	{
        
        public void setProgress(float progress)
		{
			progress = math.clamp(progress, 0f, 1f);
			if (this._PanelGauge)
			{
				this._PanelGauge.PlayFrame = progress * 100f;
			}
			if (this._PanelUnlock)
			{
				if (progress == 1f)
				{
					this._PanelUnlock.PlayState = "UNLOCK";
					return;
				}
				this._PanelUnlock.PlayState = "DEFAULT";
			}
		}
		
		protected override void onOpen()
		{
			this._PanelUnlock = base.getGUIElement<Panel>("main/c_unlock");
			this._PanelGauge = base.getGUIElement<Panel>("main/c_unlock/c_gauge");
			if (this._PanelUnlock)
			{
				this._PanelUnlock.PlayState = "DEFAULT";
			}
			if (this._PanelGauge)
			{
				this._PanelGauge.PlayFrame = 0f;
				this._PanelGauge.Play = false;
			}
		}
        
		
		private Panel _PanelUnlock;
		
		private Panel _PanelGauge;
	}
}
