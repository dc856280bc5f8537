/*
 * Holds one hit-stop check flag, which is cleared to false on initialize.
 */
namespace app
{
namespace SequenceTrackObject
{
	public class HitStopTrack : SequenceController.TrackObject
	{
		public bool CheckHitStop;

		protected override void onInitialize()
		{
			CheckHitStop = false;
		}
	}
}
}
