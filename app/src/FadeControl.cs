/*
 * Wraps the SystemImageSlide on the same GameObject to fade the screen to and from black and
 * tracks which side it is on. Requests that arrive while the slide is playing are parked in
 * FadeRequest. When a fade finishes, the slide's FadeEvent calls requestEnd. That pauses the
 * slide, records the new status, notifies BlackOutManager, replays a matching parked request and
 * restores the default fade time. awake must subscribe before any request, since only that event
 * changes FadeStatus.
 */
using via;
using via.gui;

namespace app {
public class FadeControl : Behavior{
	public enum FadeStatusEnum{
		OffBlack,
		OnBlack,
	}

	GUI GuiComp;
	SystemImageSlide ImageSlideRef;
	FadeStatusEnum FadeStatus;

	bool ChangeSegment;
	/// <summary>
	/// Both are seeded in awake from the first fade texture's time and written back at the end of
	/// every fade, so a setupFadeTime value lasts for one fade.
	/// </summary>
	float DefaultFadeOutTime = 1.0f;
	float DefaultFadeInTime = 1.0f;


	public enum FadeRequestEnum{
		None,		// 非表示
		FadeIn,		// フェードイン
		FadeOut,	// フェードアウト
	}
	/// <summary>
	/// Holds at most one parked request; a later request made while playing overwrites an earlier
	/// one.
	/// </summary>
	FadeRequestEnum FadeRequest;

#region プロパティ
	public FadeStatusEnum FadeState{
		get{ return this.FadeStatus; }
	}
#endregion

#region オーバーライド
	public override void awake () {
		this.ImageSlideRef = base.GameObject.getComponent<SystemImageSlide>();

		if( this.ImageSlideRef != null ){
			this.ImageSlideRef.FadeEvent += new void__via_gui_FadeMode__u32_(this.requestEnd);

			if( this.ImageSlideRef.FadeTextureList.Count > 0 )
			{
				var fadeTex = this.ImageSlideRef.FadeTextureList[0];
				if (fadeTex != null)
				{
					this.DefaultFadeOutTime = fadeTex.FadeTime;
					this.DefaultFadeInTime = fadeTex.FadeTime;
				}
			}

			// Paused until the first request so nothing plays on its own; each fade end pauses it
			// again.
			this.ImageSlideRef.pause();
		}
	}

	public override void start () {
		this.GuiComp = base.GameObject.getComponent<GUI>();

		if( this.GuiComp ){
			this.GuiComp.Segment = 44;
		}
	}

	public override void onDestroy () {
		this.GuiComp = null;
		this.ImageSlideRef = null;
	}
#endregion


#region プライベートメソッド
	/// <summary>フェードアウト(暗転する)始めに参照する。GUIコンポーネントが現在処理途中であればリクエストを予約しておく</summary>
	public void requestFadeOut(){
		if( this.ImageSlideRef == null )	return;

		// Parked here and replayed from requestEnd only if the fade that finishes is the opposite
		// one.
		if( this.ImageSlideRef.Playing ){
			//処理途中であれば呼ぶまで保留する
			this.FadeRequest = FadeRequestEnum.FadeOut;
			return;
		}

		// Already black, so the request does nothing; FadeStatus changes only in requestEnd.
		if( this.FadeStatus == FadeStatusEnum.OnBlack )	return;

		this.ImageSlideRef.resume();
		this.ImageSlideRef.fadeIn(0);
	}

	/// <summary>フェードインに遷移させるリクエスト</summary>
	public void requestFadeIn(){
		if( this.ImageSlideRef == null )	return;

		if( this.ImageSlideRef.Playing ){
			//処理途中であれば呼ぶまで保留する
			this.FadeRequest = FadeRequestEnum.FadeIn;
			return;
		}

		if( this.FadeStatus == FadeStatusEnum.OffBlack )return;

		this.ImageSlideRef.resume();
		this.ImageSlideRef.fadeOut(0);
	}

	public void setupFadeTime(float time){
		if( this.ImageSlideRef == null ) return;

		if (this.ImageSlideRef.FadeTextureList[0] != null)
		{
			this.ImageSlideRef.FadeTextureList[0].FadeTime = time;
		}
	}

	/// <summary>
	/// セグメントを変更する。
	///  * コンポーネントがアクティブ中に呼び出すとエラーになってしまうため注意
	/// </summary>
	public void setupFadeSegment(GUISegmentOrder order, bool isChange = true){
		// With isChange true, the next FadeOutBlackEnd sets the segment back to
		// GUISegmentOrder.Fade once and clears the flag.
		if( this.GuiComp != null ){
			this.GuiComp.Segment = (uint)order;
			this.ChangeSegment = isChange;
		}
	}


	void requestEnd(via.gui.FadeMode mode, uint id){
		float retTime = 1.0f;

		//targetで変更されると予測する。
		switch( mode ){
			case FadeMode.FadeInBlackEnd :
				this.ImageSlideRef.pause();
				retTime = this.DefaultFadeOutTime;
				this.FadeStatus = FadeStatusEnum.OnBlack;

				if( SingletonBehavior<BlackOutManager>.Instance != null ){
					SingletonBehavior<BlackOutManager>.Instance.ExecuteBlackOutCounter = true;

					if( SingletonBehavior<BlackOutManager>.Instance.FadeEndAction != null ){
						//ブラックアウト処理終了時実行初の処理を実行
						SingletonBehavior<BlackOutManager>.Instance.FadeEndAction();
					}
				}

				// A fade-in parked during this fade to black starts now, after the black-out
				// callback has run.
				if( this.FadeRequest == FadeRequestEnum.FadeIn ){
					this.requestFadeIn();
				}

				this.commonEndProc( retTime );
				break;

			case FadeMode.FadeOutBlackEnd :
				this.ImageSlideRef.pause();
				retTime = this.DefaultFadeInTime;
				this.FadeStatus = FadeStatusEnum.OffBlack;

				if( SingletonBehavior<BlackOutManager>.Instance != null ){
					SingletonBehavior<BlackOutManager>.Instance.ExecuteBlackOutCounter = false;

					if( SingletonBehavior<BlackOutManager>.Instance.FadeEndAction != null ){
						//ブラックアウト処理終了時実行初の処理を実行
						SingletonBehavior<BlackOutManager>.Instance.FadeEndAction();
					}
				}

				if( this.FadeRequest == FadeRequestEnum.FadeOut ){
					this.requestFadeOut();
				}

				if( this.ChangeSegment ){
					this.setupFadeSegment( GUISegmentOrder.Fade, false );
				}

				this.commonEndProc( retTime );
				break;
		}
	}

	/// <summary>
	/// Clears any parked request and restores the default time, so a parked request in the same
	/// direction as the finished fade is discarded.
	/// </summary>
	void commonEndProc(float time){
		this.FadeRequest = FadeRequestEnum.None;

		if( this.ImageSlideRef.FadeTextureList[0] != null )
		{
			this.ImageSlideRef.FadeTextureList[0].FadeTime = time;
		}
	}
#endregion
}

}
