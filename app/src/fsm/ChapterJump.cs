/*
 * Requests a jump to the chapter named in ChapterJumpName through GameManager and ends the action
 * in start. An empty name skips the request.
 */
using System;
using via;
using via.fsm;
using via.attribute;

namespace app.fsm {
	/// <summary>
	/// チャプタージャンプ
	/// </summary>
	[DisplayName("appFsm.ChapterJump")]
	public class ChapterJump : via.fsm.Action {

		public string ChapterJumpName = "";

		/// <summary>
		/// Passed unchanged as the second argument of the chapter jump request.
		/// </summary>
		public bool IsNotDispLoadingGUI;

		//開始
		public override void start(ActionArg arg) {
			if( ChapterJumpName != "" ) {
				GameManager.Instance.chapterJumpRequest( ChapterJumpName, IsNotDispLoadingGUI );
			}
			//失礼
			arg.notifyActionEnd();
		}
		//活性
		public override void update(ActionArg arg) {
			//すでに処理が終わっているならば抜ける
			if (arg.DoneAction) {
				return;
			}
		
			//終了フラグ取ってくる
			if( ChapterJumpName != "" ) {
				if( GameManager.Instance.isChapterActivate() ) {
					//失礼
					arg.notifyActionEnd();
				}
			}
		}
	}
}
