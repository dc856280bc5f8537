using app;
using via;

namespace app
{
namespace SequenceTrackObject
{

	/// <summary>
	/// デバッグ用シーケンストラック
	/// </summary>
	public class DevelopTrack : SequenceController.TrackObject
	{
		/// <summary>
		/// デバック用ブールフラグ
		/// </summary>
		public bool ValBool;

		/// <summary>
		/// デバック用整数
		/// </summary>
		public int ValInt;

		/// <summary>
		/// デバック用小数
		/// </summary>
		public float ValFloat;

		/// <summary>
		/// デバック用３次ベクトル
		/// </summary>
		public vec3 ValVec3;

		/// <summary>
		/// デバック用クォータニオン
		/// </summary>
		public Quaternion ValQuat;

		/// <summary>
		/// Neutral debug values: zero numbers, zero vector and the identity rotation, not a zero
		/// quaternion.
		/// </summary>
		protected override void onInitialize()
		{
			ValBool = false;
			ValInt = 0;
			ValFloat = 0.0F;
			ValVec3 = vec3.Zero;
			ValQuat = Quaternion.Identity;
		}
	}
}
}
