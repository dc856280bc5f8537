using app;

namespace app
{
namespace SequenceTrackObject
{

	/// <summary>
	/// メトロン汎用制御シーケンストラック
	/// </summary>

	public class Em5400Track : SequenceController.TrackObject
	{
		/// <summary>
		/// 回転線形補間フラグ
		/// </summary>
		public bool RotateLerp;

		/// <summary>
		/// Rotation interpolation is off by default.
		/// </summary>
		protected override void onInitialize()
		{
			RotateLerp = false;
		}
	}
}
}
