using via;
using via.attribute;

namespace app
{
namespace SequenceTrackObject
{
	/// <summary>
	/// Em2000掴み制御シーケンストラック
	/// </summary>
	public class Em2000GrappleTrack : SequenceController.TrackObject
	{
		/// <summary>
		/// 戦闘1でナイフ非表示
		/// </summary>
		public bool Battle1KnifeOff;

		/// <summary>
		/// 戦闘2でプレイヤー武器を非表示
		/// </summary>
		[Keyable(InterpolationFlag.None, InterpolationType.Stepped)]
		public bool Battle2DropPlayerWeapon;

		/// <summary>
		/// チャプター4での死亡タイムライン開始
		/// </summary>
		[Keyable(InterpolationFlag.None, InterpolationType.Stepped)]
		public bool Chapter4StartDeadTimeline;

		/// <summary>
		/// 戦闘4でのチェーンソー鎮火
		/// </summary>
		public bool Battle4ChainsawOff;
		/// <summary>
		/// BGM停止
		/// </summary>
		public bool BGMOff;

		/// <summary>
		/// Every staged event flag starts off; each battle or chapter effect fires only when its
		/// own key sets it.
		/// </summary>
		protected override void onInitialize()
		{
			Battle1KnifeOff = false;
			Battle2DropPlayerWeapon = false;
			Chapter4StartDeadTimeline = false;
			Battle4ChainsawOff = false;
			BGMOff = false;
		}
	}
}
}
