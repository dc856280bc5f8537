/*
 * Pairs a global user data ID with a bool value and an int value for sequences tied to mission
 * flow.
 */
using System;

using app;
using via.attribute;

namespace app
{
namespace SequenceTrackObject
{

	/// <summary>
	/// グローバルユーザー変数設定（ミッションフロー関連の演出で使うトラック）
	/// </summary>

	public class GlobalUserVariableTrack : SequenceController.TrackObject
	{
		[GlobalUserDataId] public Guid GlobalUserDataID;
		public bool BoolValue;
		public int IntValue;

		protected override void onInitialize()
		{
			// The defaults are an empty Guid and Int32.MaxValue rather than 0, so a keyed 0 can be
			// told apart from the default.
			GlobalUserDataID = Guid.Empty;
			BoolValue = false;
			IntValue = Int32.MaxValue;
		}
	}
}
}
