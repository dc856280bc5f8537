/*
 * Uses two stepped flags, one that switches the hand light on and one that switches it off, rather
 * than a single on/off state.
 */
using app;
using via;
using via.attribute;

namespace app
{
namespace SequenceTrackObject
{

	/// <summary>
	/// ライト制御シーケンストラック
	/// </summary>
	public class HandLightTrack : SequenceController.TrackObject
	{
		/// <summary>
		/// ライト点灯
		/// </summary>
		[Keyable(InterpolationFlag.None, InterpolationType.Stepped)]
		public bool LightON;

		/// <summary>
		/// ライト消灯
		/// </summary>
		[Keyable(InterpolationFlag.None, InterpolationType.Stepped)]
		public bool LightOFF;

		/// <summary>
		/// Both reset to false, so initialization requests no change to the light.
		/// </summary>
		protected override void onInitialize()
		{
			LightON = false;
			LightOFF = false;
		}
	}
}
}
