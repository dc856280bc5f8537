using app;
using via;
using via.attribute;

namespace app
{
namespace SequenceTrackObject
{
	/// <summary>
	/// Em2000汎用制御シーケンストラック
	/// </summary>
	public class Em2000Track : SequenceController.TrackObject
	{
		/// <summary>
		/// スティック検知フラグ
		/// </summary>
		public bool DetectSticking;

		/// <summary>
		/// 武器破棄フラグ
		/// </summary>
		[Keyable(InterpolationFlag.None, InterpolationType.Stepped)]
		public bool DropWeapon;

		/// <summary>
		/// エンジンの回転を再開する
		/// </summary>
		public bool PlayChainSawMotion;

		/// <summary>
		/// Nga敵の顔をZDB敵にブレンドさせる
		/// </summary>
		public bool FaceChangeBlendToEnemy;

		/// <summary>
		/// ZDB敵の顔をNga敵にブレンドさせる
		/// </summary>
		public bool FaceChangeBlendToNpc;

		/// <summary>
		/// Na敵の顔とZDB敵の顔をブレンドさせる(Enemyで1.0f、NPCで0.0f)
		/// </summary>
		public float FaceChangeBlendRate;

		protected override void onInitialize()
		{
			DetectSticking = false;
			DropWeapon = false;
			PlayChainSawMotion = false;
			FaceChangeBlendToEnemy = false;
			FaceChangeBlendToNpc = false;
			// A negative rate lies outside the 0.0 (NPC) to 1.0 (enemy) blend range given in the
			// field comment, so no blend value is set until one is keyed.
			FaceChangeBlendRate = -1.0f;
		}
	}
}
}
