/*
 * Sequence track holding a keyable, discretely stepped flag for swapping parts, read through
 * changeParts and reset to false on initialize.
 */
using via;
using via.attribute;

namespace app.SequenceTrackObject
{
	public class GrenadeLauncherTrack : SequenceController.TrackObject
	{
		[Description("パーツ変更するか")]
		[DataMember]
		[Keyable(InterpolationFlag.Linear, InterpolationType.Discrete)]
		private bool ChangeParts;
		public bool changeParts { get { return ChangeParts; } }

		protected override void onInitialize()
		{
			ChangeParts = false;
		}
	}
}
