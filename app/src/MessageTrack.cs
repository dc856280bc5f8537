using System;

using via.attribute;

namespace app
{
namespace SequenceTrackObject
{

	/// <summary>
	/// メッセージ表示設定
	/// </summary>

	public class MessageTrack : SequenceController.TrackObject
    {
		/// <summary>
		/// メッセージID
		/// </summary>
		[Keyable(via.InterpolationFlag.None, via.InterpolationType.Stepped)]
		[MessageId]
		public Guid MessageID;

		/// <summary>
		/// メッセージ表示タイマー設定使用
		/// </summary>
		public bool IsUseDispTimer;

		/// <summary>
		/// メッセージ表示タイマー
		/// </summary>
		public float DispTimer;

		protected override void onInitialize()
		{
			// An empty Guid means no message; IsUseDispTimer decides whether DispTimer is used at
			// all.
			MessageID = Guid.Empty;
			IsUseDispTimer = false;
			DispTimer = 0.0f;
		}
	}
}
}
