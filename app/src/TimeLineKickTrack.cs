/*
 * Keys two stepped container indices, one for the cut post and one alternate, that are used to
 * advance the timeline.
 */
using app;
using via;
using via.attribute;

namespace app
{
namespace SequenceTrackObject
{
	/// <summary>
	/// TimeLineを次に進ませる
	/// </summary>
	public class TimeLineKickTrack : SequenceController.TrackObject
	{
		/// <summary>
		/// カット用ポスト連番
		/// </summary>
		[Keyable(InterpolationFlag.None, InterpolationType.Stepped)]
		public int PostContainerIndex;
		/// <summary>
		/// 別のカット用ポスト連番
		/// </summary>
		[Keyable(InterpolationFlag.None, InterpolationType.Stepped)]
		public int PlayerContainerIndex;

		protected override void onInitialize()
		{
			// Both start at -1, outside the range of valid indices, so by default nothing is
			// selected.
			PostContainerIndex = -1;
			PlayerContainerIndex = -1;
		}
	}
}
}
