using via.attribute;

namespace app
{
namespace SequenceTrackObject
{
	 /// <summary>
	 /// コインパネル制御
	 /// </summary>
	public class PanelBoardTrack : SequenceController.TrackObject
	{
		/// <summary>
		/// パネル変更判定成功
		/// </summary>
		public bool ChangeSuccess;

		/// <summary>
		/// パネル変更キャンセルなし
		/// </summary>
		public bool NoCanceled;

		/// <summary>
		/// Both panel results start false until the sequence keys them.
		/// </summary>
		protected override void onInitialize()
		{
			ChangeSuccess = false;
			NoCanceled = false;
		}
	}
}
}
