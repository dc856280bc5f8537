/*
 * Carries one request flag that marks when the player should move from the Cp1 vehicle scene back
 * to the normal scene.
 */
using app;
using via.attribute;

namespace app
{
namespace SequenceTrackObject
{
	/// <summary>
	/// プレイヤーをCp1両シーンから通常シーンに戻すタイミング制御トラック
	/// </summary>

	public class Cp1ChangeSceneTrack : SequenceController.TrackObject
	{
		/// <summary>
		/// 車シーンからの切り替えリクエストフラグ
		/// </summary>
		[Description("車シーンからの切り替えリクエストフラグ")]
		public bool Execute;

		protected override void onInitialize()
		{
			// Starts true, so the request is on unless a key turns it off.
			Execute = true;
		}
	}
}
}
