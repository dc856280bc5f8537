/*
 * Keys showing or hiding a numbered part on this object or on a named child. isValid rejects any
 * track whose part number is still unset.
 */
using via;
using via.attribute;

namespace app
{
namespace SequenceTrackObject
{
	/// <summary>
	/// パーツ表示シーケンストラック
	/// </summary>
	public class PartsEnableTrack : SequenceController.TrackObject
	{
		/// <summary>
		/// The name that ChildObjName uses to mean the owning object itself.
		/// </summary>
		public static readonly string MyObject = "Base";

		/// <summary>
		/// ゲームオブジェクト名
		/// </summary>
		[Description("Baseなら自分、もしくは子供のゲームオブジェクト名を指定。" +
			"最初のPartsEnableTrackの指定が有効（複数トラックの場合）")]
		public string ChildObjName;

		/// <summary>
		/// パーツの表示フラグ
		/// </summary>
		[Keyable(InterpolationFlag.None, InterpolationType.Stepped)]
		[Description("パーツを表示/非表示")]
		public bool Disp;
		/// <summary>
		/// パーツの番号
		/// </summary>
		[Description("パーツ番号")]
		[Keyable(InterpolationFlag.None, InterpolationType.Stepped)]
		public int PartsNo;

		public bool isValid
		{
			// onInitialize sets PartsNo to -1, so an unkeyed track reports false here; part 0
			// counts as valid.
			get { return PartsNo >= 0; }
		}

		protected override void onInitialize()
		{
			ChildObjName = "";
			Disp = false;
			PartsNo = -1;
		}
	}
}
}
