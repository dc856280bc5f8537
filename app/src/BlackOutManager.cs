/*
 * Arbitrates fades among many callers, with typed fade-outs setting bits in a request mask and
 * event fade-outs setting a separate flag. Plain and typed fade-ins reach the FadeControl only
 * once both are clear, while the event fade-in clears both first. The first fade-out of a cycle
 * picks the black or white control into FadeCtrlRef, and fadeIn releases it. Each update times how
 * long the counter runs, and once a limit passes it flags the loading UI so the next fade-in calls
 * MenuManager.fadeOutNowLoadingScreen.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.render;
using via.physics;
using via.navigation;
using via.motion;

namespace app {
public class BlackOutManager : SingletonBehavior<BlackOutManager>
{
	public enum FadeColorEnum
	{
		Black,
		White,
		Max
	}

	/// <summary>
	/// Values are single bits so several callers can hold the fade out at once; 256 is not
	/// assigned.
	/// </summary>
	public enum RequestTypeEnum
	{
		None = 0,
		SceneJump = 1,
		ShadowPazzle = 2,
		FSMAction = 4,
		SceneActivater = 8,
		LoadGame = 16,
		Title = 32,
		Birthday = 64,
		VrModeChange = 128,
		ScenarioJump = 512
	}

	public GameObjectRef FadeCtrlObj;

	public GameObjectRef FadeCtrlObj_White;

	[HideAttribute]
	public System.Action FadeEndAction;

	[HideAttribute]
	public bool ExecuteBlackOutCounter;

	/// <summary>
	/// Indexed by FadeColorEnum, so slot 0 is the Black control and slot 1 the White one; doAwake
	/// fills each slot only if its object has a FadeControl.
	/// </summary>
	private FadeControl[] FadeColor = new FadeControl[2];

	private FadeControl FadeCtrlRef;

	private List<Behavior> OutRequester = new List<Behavior>();

	/// <summary>
	/// Bit mask of held request types. Example: SceneJump and LoadGame fade-outs give 1|16 = 17,
	/// and a SceneJump fade-in leaves 16, so fading in still waits for LoadGame.
	/// </summary>
	private uint CurrentRequest;

	private bool EventRequest;

	private float BlackOutCounter;

	private bool isDispLoadingUI;

	private bool hideLoadingIcon;

	private float dispLoadingTime_Default = 5.0f;

	private float dispLoadingTime = 5.0f;

	public bool EventRequestProp
	{
		get { return EventRequest; }
	}

	public uint CurrentRequestProp
	{
		get { return CurrentRequest; }
	}

	public bool isFadeOut
	{
		get {
			return (CurrentRequest!=0 || EventRequest);
		}
	}

	protected override void doAwake()
	{
		base.doAwake();
		if( FadeCtrlObj.Target != null )
		{
			FadeControl fc = FadeCtrlObj.Target.getComponent<FadeControl>();
			if( fc != null )
				FadeColor[0] = fc;
		}

		if( FadeCtrlObj_White.Target != null )
		{
			FadeControl fc = FadeCtrlObj_White.Target.getComponent<FadeControl>();
			if( fc != null )
				FadeColor[1] = fc;
		}
	}

	protected override void doUpdate()
	{
		base.doUpdate();

		loadingCountProc();
	}

	public void requestFadeIn( Behavior requester )
	{
		// Every request method locks the singleton instance so the mask, event flag and
		// FadeCtrlRef change together.
		lock( SingletonBehavior<BlackOutManager>._Instance ) {
			// FadeEndAction fires when a fade-in is requested while the state already reads
			// OffBlack, including when no control is selected.
			if( compFadeState( FadeControl.FadeStatusEnum.OffBlack ) ) {
				if( FadeEndAction != null )
					FadeEndAction();
			}
			hideLoadingIcon = false;

			// This overload clears no request bits, so it is blocked by an event fade or any pending typed request.
			if( EventRequest || (CurrentRequest != 0) )
				return;

			fadeIn();
		}
	}

	public void requestFadeIn( RequestTypeEnum type )
	{
		lock( SingletonBehavior<BlackOutManager>._Instance ) {
			if (compFadeState(FadeControl.FadeStatusEnum.OffBlack)) {
				if (FadeEndAction != null)
					FadeEndAction();
			}
			CurrentRequest &= ~((uint)type);
			hideLoadingIcon = false;

			if( EventRequest || (CurrentRequest != 0) )
				return;

			fadeIn();
		}
	}

	public void requestFadeOut( Behavior requester, bool hideLoading= false )
	{
		lock( SingletonBehavior<BlackOutManager>._Instance ) {
			if( compFadeState( FadeControl.FadeStatusEnum.OnBlack ) )
				if( FadeEndAction != null )
					FadeEndAction();
			if( hideLoading ) hideLoadingIcon = hideLoading;
			setFadeColor( FadeColorEnum.Black );
			fadeOut();
		}
	}

	/// <summary>
	/// The color applies only if no control is selected yet; otherwise the earlier fade-out's color
	/// stays until the next fade-in.
	/// </summary>
	public void requestFadeOut( RequestTypeEnum type, FadeColorEnum color= default(FadeColorEnum), bool hideLoading= false )
	{
		lock( SingletonBehavior<BlackOutManager>._Instance ) {
			if( compFadeState( FadeControl.FadeStatusEnum.OnBlack ) )
				if( FadeEndAction != null )
					FadeEndAction();

			CurrentRequest |= (uint)type;

			// A scene jump sets every registered control's fade time to zero before fading.
			if( type == RequestTypeEnum.SceneJump )
				setupFadeTime( 0.0f );

			if( hideLoading ) hideLoadingIcon = hideLoading;
			setFadeColor( color );
			fadeOut();
		}
	}

	public void requestFadeIn_forEvent()
	{
		lock( SingletonBehavior<BlackOutManager>._Instance ) {
			if( compFadeState( FadeControl.FadeStatusEnum.OffBlack ) ) {
				if( FadeEndAction != null )
					FadeEndAction();
			}

			// Drops all typed bits and the event flag, so this request always reaches fadeIn.
			CurrentRequest = 0;
			hideLoadingIcon = false;
			EventRequest = false;

			fadeIn();
		}
	}

	public void requestFadeOut_forEvent( FadeColorEnum color= default(FadeColorEnum), bool hideLoading= false )
	{
		lock( SingletonBehavior<BlackOutManager>._Instance ) {
			if( compFadeState( FadeControl.FadeStatusEnum.OnBlack ) )
				if( FadeEndAction != null )
					FadeEndAction();

			if( hideLoading ) hideLoadingIcon = hideLoading;
			EventRequest = true;
			setFadeColor( color );
			fadeOut();
		}
	}

	public void setupFadeTime( float time )
	{
		foreach( FadeControl fc in FadeColor ) {
			if( fc != null ) fc.setupFadeTime( time );
		}
	}

	public void setupFadeSegment( GUISegmentOrder order )
	{
		foreach( FadeControl fc in FadeColor ) {
			if( fc != null ) fc.setupFadeSegment( order, true );
		}
	}

	public bool compFadeState( FadeControl.FadeStatusEnum state )
	{
		if( FadeCtrlRef == null )
			return (state== FadeControl.FadeStatusEnum.OffBlack);

		if( FadeCtrlRef.FadeState == state )
			return true;

		return false;
	}

	public void requestFFLoadingTimer()
	{
		dispLoadingTime = 28.0f;
	}

	void loadingCountProc()
	{
		if( ExecuteBlackOutCounter && !isDispLoadingUI ) {
			BlackOutCounter += via.Application.ElapsedSecond;

			bool execute = false;
			// With the icon hidden the limit is 14 seconds; otherwise dispLoadingTime, 5 by
			// default or 28 after requestFFLoadingTimer.
			if(hideLoadingIcon) {
				if( BlackOutCounter > 14.0f) { execute = true; }
			}else {
				if( BlackOutCounter > dispLoadingTime ) { execute = true; }
			}
			if( execute ) {
				isDispLoadingUI = true;
				ExecuteBlackOutCounter = false;
				BlackOutCounter = 0.0f;
			}
		}
	}

	void setFadeColor( FadeColorEnum color )
	{
		// Keeps an existing selection, so later fade-outs in the same cycle cannot switch color.
		if( FadeCtrlRef == null ) {
			FadeCtrlRef = FadeColor[(int)color];
		}
	}

	void fadeIn()
	{
		// The flag is cleared only when a MenuManager exists; otherwise it survives to a later
		// fade-in.
		if(isDispLoadingUI && SingletonBehavior<MenuManager>.Instance != null) {
			isDispLoadingUI = false;
			dispLoadingTime = dispLoadingTime_Default;
			SingletonBehavior<MenuManager>.Instance.fadeOutNowLoadingScreen();
		}

		ExecuteBlackOutCounter = false;
		BlackOutCounter = 0.0f;

		if( FadeCtrlRef != null )
			FadeCtrlRef.requestFadeIn();

		// Releasing the control lets the next fade-out choose a color and makes compFadeState
		// report OffBlack meanwhile.
		FadeCtrlRef = null;
	}

	void fadeOut()
	{
		if( FadeCtrlRef != null )
			FadeCtrlRef.requestFadeOut();
	}
}
}
