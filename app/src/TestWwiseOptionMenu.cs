/*
 * Drives a WwiseOptionMenu from inspector fields: start copies all six values in and applies them
 * with updateAllSettings, then each update copies across any value that differs from the menu's.
 * Volume sliders run from 0 to 10.
 */
using via;
using via.attribute;
using via.timeline;
using app.wwise;

namespace app
{
	[MenuCategory("Behavior/Test/Dorvitra/")]
	public class TestWwiseOptionMenu : Behavior
	{
		[Slider(0, 10)]
		public uint VolumeDialog = 10;
		[Slider(0, 10)]
		public uint VolumeMusic = 10;
		[Slider(0, 10)]
		public uint VolumeSoundEffect = 10;

		public WwiseOptionMenu.DynamicRangeControl DynamicRangeControl;
		public WwiseOptionMenu.Speaker Speaker;
		public WwiseOptionMenu.VirtualSurround VirtualSurround;

		private WwiseOptionMenu Wom = new WwiseOptionMenu();

		public override void start()
		{
			Wom.VolumeDialogValue = VolumeDialog;
			Wom.VolumeMusicValue = VolumeMusic;
			Wom.VolumeSoundEffectValue = VolumeSoundEffect;
			Wom.DynamicRangeControlValue = DynamicRangeControl;
			Wom.SpeakerValue = Speaker;
			Wom.VirtualSurroundValue = VirtualSurround;

			// Only start calls updateAllSettings; update just assigns changed properties.
			Wom.updateAllSettings();
		}

		public override void update()
		{
			// Each property is assigned only when it differs, so unchanged values are not written
			// every frame.
			if(Wom.VolumeDialogValue != VolumeDialog)
			{
				Wom.VolumeDialogValue = VolumeDialog;
			}
			if(Wom.VolumeMusicValue != VolumeMusic)
			{
				Wom.VolumeMusicValue = VolumeMusic;
			}
			if(Wom.VolumeSoundEffectValue != VolumeSoundEffect)
			{
				Wom.VolumeSoundEffectValue = VolumeSoundEffect;
			}
			if(Wom.DynamicRangeControlValue != DynamicRangeControl)
			{
				Wom.DynamicRangeControlValue = DynamicRangeControl;
			}
			if(Wom.SpeakerValue != Speaker)
			{
				Wom.SpeakerValue = Speaker;
			}
			if(Wom.VirtualSurroundValue != VirtualSurround)
			{
				Wom.VirtualSurroundValue = VirtualSurround;
			}
		}
	}
}
