/*
 * Drives a video-camera style overlay shown while a chapter loads. A start or end panel fades in,
 * the camera's RetroFilm noise filter and this object's noise timeline are switched by mode, and a
 * counter made of digit textures is redrawn every frame. The caller sets Mode before opening.
 * onOpen picks the panel from it, onOpenUpdate advances Mode once loading ends and closes after
 * the fade-out, and setNoiseState applies each mode to the camera. elapsedSecSet and dispUpdate
 * share _elapsedSec and the hour digits, and TimeData holds a fixed clock time with 12-hour
 * formatting helpers.
 */
using System;
using System.Collections.Generic;

using via;
using via.gui;
using via.render;
using via.effect;
using via.timeline;
using debug = via.debug;

namespace app
{
public class VideoCameraUI : MenuBase
{
	readonly Dictionary<string, TimeData> _StartTimes = new Dictionary<string, TimeData>();

	[via.attribute.DataMemberAttribute()] public via.GameObjectRef clipGObjref;

	public float                        EndTime = 180f;				// エンディングのループ時間

	private via.gui.Panel				_elemStart	= new Panel();		//!< Start Message root.
	private via.gui.Panel				_elemProfile= new Panel();		//!< Profile root.
	private via.gui.Panel				_elemEnd	= new Panel();		//!< End Message root.

	/// <summary>
	/// Digit textures of the counter; each shows one digit through its UVPatternNo, and onOpen
	/// rebinds them all to the panel it is about to show.
	/// </summary>
	private GUIElementCache<via.gui.Texture> _t_milli0 = new GUIElementCache<via.gui.Texture>();
	private GUIElementCache<via.gui.Texture> _t_milli1 = new GUIElementCache<via.gui.Texture>();
	private GUIElementCache<via.gui.Texture> _t_sec0 = new GUIElementCache<via.gui.Texture>();
	private GUIElementCache<via.gui.Texture> _t_sec1 = new GUIElementCache<via.gui.Texture>();
	private GUIElementCache<via.gui.Texture> _t_min0 = new GUIElementCache<via.gui.Texture>();
	private GUIElementCache<via.gui.Texture> _t_min1 = new GUIElementCache<via.gui.Texture>();
	private GUIElementCache<via.gui.Texture> _t_hour0 = new GUIElementCache<via.gui.Texture>();
	private GUIElementCache<via.gui.Texture> _t_hour1 = new GUIElementCache<via.gui.Texture>();
	private via.gui.Text				_elemDate	= new via.gui.Text();
	private TimeData					_StartTime	= new TimeData( 1970, 1, 1, 1, 2, 0 );
	/// <summary>
	/// Hour digits shown as they are on the hour textures; dispUpdate never derives hours from
	/// _elapsedSec.
	/// </summary>
	private uint						_num_hour0 = 0;
	private uint						_num_hour1 = 0;
	/// <summary>
	/// Phase (0 to 5) of the StartEnding counter cycle; _timeChangeSec counts seconds since the
	/// last phase change and is reset by elapsedSecSet.
	/// </summary>
	private uint						_timeChangeMode = 0;
	private float						_timeChangeSec = 0f;
	/// <summary>
	/// Seconds shown by the counter, increased every frame in onOpenUpdate.
	/// </summary>
	private float						_elapsedSec = 0f;


	/// 画面モード
	public enum ModeDef
	{
		Start,								//!< スタート
		NoiseStrong,						//!< ノイズが強い状態

		NoiseAnim,							//!< カット開始時のノイズアニメ
		NoiseWeak,							//!< ノイズが弱い状態
		Close,								//!< 閉じる

		StartEnding,						//!< Ending部分スタート
		CloseEnding,						//!< Ending部分を閉じる
		NoiseAnimEnd,						//!< カット終了時のノイズアニメ
	}

	public ModeDef Mode {
		get; set;
	}

	/// <summary>
	/// Runs once: the minute-to-hundredth digit textures and the three panels are looked up here,
	/// while onOpen looks the digits up again, hours included, under the panel it shows.
	/// </summary>
	protected override void onStart()
	{
		setSegment( GUISegmentOrder.LoadingIcon );

		_StartTimes.Add( "FF000", new TimeData( 2017, 6, 1, 22, 23, 0 ) );
		_StartTimes.Add( "E3", new TimeData( 2017, 6, 1, 23, 40, 0 ) );
		_StartTimes.Add( "FF030", new TimeData( 2017, 7, 18, 21, 28, 0 ) );
		_StartTimes.Add( "FF040", new TimeData( 2017, 6, 2, 1, 11, 0 ) );
		_StartTimes.Add( "FF050", new TimeData( 2014, 10, 5, 20, 37, 0 ) );

		//カウントタイマー初期化
		_t_milli0 = new GUIElementCache<via.gui.Texture>("main/c_start/count/t_millisecond0", GUIControl);
		_t_milli1 = new GUIElementCache<via.gui.Texture>("main/c_start/count/t_millisecond1", GUIControl);
		_t_sec0 = new GUIElementCache<via.gui.Texture>("main/c_start/count/t_second0", GUIControl);
		_t_sec1 = new GUIElementCache<via.gui.Texture>("main/c_start/count/t_second1", GUIControl);
		_t_min0 = new GUIElementCache<via.gui.Texture>("main/c_start/count/t_minute0", GUIControl);
		_t_min1 = new GUIElementCache<via.gui.Texture>("main/c_start/count/t_minute1", GUIControl);
		_elemProfile = getGUIElement<via.gui.Panel>( "/main/c_start/c_profile/profile" );
		_elemStart		= getGUIElement<via.gui.Panel>( "/main/c_start" );
		_elemEnd		= getGUIElement<via.gui.Panel>( "/main/c_end" );
	}

	/// <summary>
	/// Mode must already be set: StartEnding shows the end panel and jumps the counter to 43 min
	/// 13.1 s with hour digits 0 and 1, any other mode shows the start panel counting from zero.
	/// setNoiseState changes nothing for StartEnding.
	/// </summary>
	protected override void onOpen()
	{
		debug.traceLine( "VideoCameraUI.onOpen()" );

		//Startだけ別処理
		if( Mode != ModeDef.StartEnding )
		{
			//Startモードならスタートのフェードイン
			_elemStart.Visible = true;

			_elemStart.PlayState = "FADE_IN";
			_elemEnd.Visible = false;

			//継続ビデオカメラの対応(Elementの再取得)
			//カウントタイマー初期化
			_t_milli0 = new GUIElementCache<via.gui.Texture>("main/c_start/count/t_millisecond0", GUIControl);
			_t_milli1 = new GUIElementCache<via.gui.Texture>("main/c_start/count/t_millisecond1", GUIControl);
			_t_sec0 = new GUIElementCache<via.gui.Texture>("main/c_start/count/t_second0", GUIControl);
			_t_sec1 = new GUIElementCache<via.gui.Texture>("main/c_start/count/t_second1", GUIControl);
			_t_min0 = new GUIElementCache<via.gui.Texture>("main/c_start/count/t_minute0", GUIControl);
			_t_min1 = new GUIElementCache<via.gui.Texture>("main/c_start/count/t_minute1", GUIControl);
			_t_hour0 = new GUIElementCache<via.gui.Texture>("main/c_start/count/t_hour0", GUIControl);
			_t_hour1 = new GUIElementCache<via.gui.Texture>("main/c_start/count/t_hour1", GUIControl);

			_elapsedSec = 0f;
			_num_hour0 = 0;
			_num_hour1 = 0;
			SingletonBehavior<MenuManager>.Instance._FFLoadTime = 10f;     // FFのロード時間を10.0秒
			MenuSound.triggerSystem(via.str.makeHash("SND_DF_SYSTEM_ID_FF_START_COLOR_BAR"));
		}
		else
		{
			_elemEnd.Visible = true;

			_elemEnd.PlayState = "FADE_IN";
			_elemStart.Visible = false;

			//継続ビデオカメラの対応(Elementの再取得)
			//GUI初期化
			//カウントタイマー初期化
			_t_milli0 = new GUIElementCache<via.gui.Texture>("main/c_end/count/t_millisecond0", GUIControl);
			_t_milli1 = new GUIElementCache<via.gui.Texture>("main/c_end/count/t_millisecond1", GUIControl);
			_t_sec0 = new GUIElementCache<via.gui.Texture>("main/c_end/count/t_second0", GUIControl);
			_t_sec1 = new GUIElementCache<via.gui.Texture>("main/c_end/count/t_second1", GUIControl);
			_t_min0 = new GUIElementCache<via.gui.Texture>("main/c_end/count/t_minute0", GUIControl);
			_t_min1 = new GUIElementCache<via.gui.Texture>("main/c_end/count/t_minute1", GUIControl);
			_t_hour0 = new GUIElementCache<via.gui.Texture>("main/c_end/count/t_hour0", GUIControl);
			_t_hour1 = new GUIElementCache<via.gui.Texture>("main/c_end/count/t_hour1", GUIControl);

			// 13.1 + 43 × 60 gives _elapsedSec = 2593.1.
			elapsedSecSet( 0, 1, 43, 13.1f );
			_timeChangeSec = 0f;
			_timeChangeMode = 0;
			SingletonBehavior<MenuManager>.Instance._FFLoadTime = 5f;                      // FFのロード時間を 5.0秒

			MenuSound.triggerSystem(via.str.makeHash("SND_DF_SYSTEM_ID_FF_END_COLOR_BAR"));
		}

		SingletonBehavior<MenuManager>.Instance.FFLoadPastTime = 0.0f;			// 経過時間クリア

		//画面モード状態を更新
		setNoiseState( Mode );

		// Draws once so the first frame already shows the reset counter.
		dispUpdate();

		if( app.vr.VrManager.IsEnableVRWithInstanceCheck )
		{
			app.vr.VrServiceBase<app.vr.VrSystemService>.Instance.requestStart2DVrMode( app.vr.VrSystemService.Request2DVRTypeEnum.Loading );
		}
	}

	/// <summary>
	/// Per frame while open: advances the timers, then moves Mode from Start to NoiseAnim and
	/// NoiseAnimEnd (or to Close for FF050), or from StartEnding to CloseEnding when loading ends;
	/// while the ending still loads it steps the counter cycle. The counter is redrawn at the end
	/// of every call.
	/// </summary>
	protected override void onOpenUpdate()
	{
		// 開いてないの更新しちゃだめ
		if( !IsOpen ) return;

		//パスが通ったので対策
		via.timeline.Timeline bbTl = base.GameObject.getComponent<via.timeline.Timeline>();
		via.Camera bbCam = SingletonBehavior<CameraManager>.Instance.mainCamera;
		if( null != bbTl && null != bbCam )
		{
			// Rebinding every frame keeps the noise timeline aimed at whatever the main camera
			// currently is.
			bbTl.bind( bbCam.GameObject );
		}


		SingletonBehavior<MenuManager>.Instance.FFLoadPastTime += Application.ElapsedSecond;	// 経過時間

		// 経過秒数計算はここでしたい
		_elapsedSec += Application.ElapsedSecond;
		_timeChangeSec += Application.ElapsedSecond;

		string currentChapterName = DranodexUtil.getCurrentChapterName();

		// Start is left only once the current chapter name contains "FF" and no scene is loading;
		// until then the start panel keeps showing.
		if( Mode == ModeDef.Start
			&& currentChapterName.IndexOf("FF") >= 0
			&& !SingletonBehavior<GameManager>.Instance.IsSceneLoading
			)
		{
			//スタートだったらnoiseState設定
			MenuSound.triggerSystem(via.str.makeHash("SND_DF_SYSTEM_ID_FF_START_COLOR_BAR_END"));

			debug.traceLine( "FF Start" );

			// For FF050 the panel's finish callback is hooked, so stateFinished requests close
			// when FADE_OUT_W ends, and Close turns the noise filter off at once.
			if( SingletonBehavior<GameManager>.Instance.CurrentChapter == GameManager.ChapterNo.FF050 )
			{
				_elemStart.PlayState = "FADE_OUT_W";			//FF050用のフェードアウトのアニメがないので対策
				_elemStart.StateFinished = this.stateFinished;
				Mode = ModeDef.Close;
				setNoiseState( Mode );
			}
			else
			{
				// Other FF chapters fade out and, through setNoiseState, play the noise timeline
				// from frame 0.
				_elemStart.PlayState = "FADE_OUT";
				Mode = ModeDef.NoiseAnim;
				setNoiseState( Mode );
			}
		}
		else if( Mode == ModeDef.NoiseAnim )
		{
			//ノイズアニメが終了していたら終了フラグを立てる
			via.timeline.Timeline aa = base.GameObject.getComponent<via.timeline.Timeline>();
			if( null != aa )
			{
				// A stopped timeline means the noise animation finished; NoiseAnimEnd has no
				// branch here, so Mode stays there.
				if( aa.PlayState == via.timeline.PlayState.STOP )
				{
					Mode = ModeDef.NoiseAnimEnd;

					if( app.vr.VrManager.IsEnableVRWithInstanceCheck )
					{
						app.vr.VrServiceBase<app.vr.VrSystemService>.Instance.requestStop2DVrMode( app.vr.VrSystemService.Request2DVRTypeEnum.Loading );
					}
				}
			}
		}
		else if( Mode == ModeDef.StartEnding
			&& !SingletonBehavior<GameManager>.Instance.IsSceneLoading)
		{
			MenuSound.triggerSystem(via.str.makeHash("SND_DF_SYSTEM_ID_FF_END_COLOR_BAR_END"));
			//FFエンディング終了、ステージ開始
			debug.traceLine( "Stage Start" );
			_elemEnd.PlayState = "FADE_OUT";
			//フェードアウトの終了を検出する
			_elemEnd.StateFinished = stateFinished;
			Mode = ModeDef.CloseEnding;
		}
		else if( Mode == ModeDef.StartEnding )
		{
			// Six phases wait 5, 3, 4, 5, 3 and 5 seconds, each then jumping the counter through
			// elapsedSecSet, which restarts the wait. Case 5 restores the onOpen value and returns
			// to phase 0, so the cycle repeats about every 25 seconds while the counter runs
			// between jumps.
			switch( _timeChangeMode )
			{
				case 0:
				if( _timeChangeSec >= 5f )
				{
					_timeChangeMode++;
					elapsedSecSet( 0, 0, 16, 45.19f );
				}
				break;

				case 1:
				if( _timeChangeSec >= 3f )
				{
					_timeChangeMode++;
					elapsedSecSet( 0, 1, 8, 37f );
				}
				break;

				case 2:
				if( _timeChangeSec >= 4f )
				{
					_timeChangeMode++;
					elapsedSecSet( 0, 0, 11, 24.21f );
				}
				break;

				case 3:
				if( _timeChangeSec >= 5f )
				{
					_timeChangeMode++;
					elapsedSecSet( 0, 0, 55, 21.04f );
				}
				break;

				case 4:
				if( _timeChangeSec >= 3f )
				{
					_timeChangeMode++;
					elapsedSecSet( 0, 0, 3, 04f );
				}
				break;

				case 5:
				if( _timeChangeSec >= 5f )
				{
					_timeChangeMode = 0;
					elapsedSecSet( 0, 1, 43f, 13.1f );
				}
				break;
			}
		}

		dispUpdate();
	}

	/// <summary>
	/// Switches the film noise off through Close and leaves the 2D VR loading mode.
	/// </summary>
	protected override void onClose()
	{
		debug.traceLine( "VideoCameraUI.onClose()" );

		//Noiseに切り替え
		Mode = ModeDef.Close;
		setNoiseState( Mode );
		if( app.vr.VrManager.IsEnableVRWithInstanceCheck )
		{
			app.vr.VrServiceBase<app.vr.VrSystemService>.Instance.requestStop2DVrMode( app.vr.VrSystemService.Request2DVRTypeEnum.Loading );
		}
	}

	/// <summary>
	/// Applies a mode to the main camera's RetroFilm and this object's timeline, returning without
	/// change if the camera, its object, the RetroFilm or the timeline is missing. Only Start,
	/// NoiseAnim and Close act; other modes leave filter and timeline as they are.
	/// </summary>
	public void setNoiseState( ModeDef state )
	{
		//Noise用Componentの取得
		Camera aCamera = SingletonBehavior<CameraManager>.Instance.mainCamera;
		if( null == aCamera ) return;
		GameObject aGo = aCamera.GameObject;
		if( null == aGo ) return;

		RetroFilm aFilm = aGo.getComponent<RetroFilm>();
		if( null == aFilm ) return;


		via.timeline.Timeline aClip = base.GameObject.getComponent<via.timeline.Timeline>();
		if( null == aClip )
		{
			return;
		}

		//デバッグログは常時残しておく
		debug.traceLine( "setNoiseState:" + state.ToString( "G" ) );

		switch( state )
		{
		//Startモードなら当しっくふぉくとの設定
		case ModeDef.Start:
			//ノイズ有効化
			aFilm.Enabled = true;
			break;

		//Start開始時、一回のみ。ノイズアニメ再生
		case ModeDef.NoiseAnim:
			//アニメを再生開始
			aClip.Frame = 0;
			aClip.PlayState = via.timeline.PlayState.PLAY;
			break;

		//閉じる前状態
		case ModeDef.Close:
			//ノイズ無効化
			aFilm.Enabled = false;
			break;

		//通常状態
		case ModeDef.NoiseStrong:
		case ModeDef.NoiseWeak:
			break;
		}
	}

	/// <summary>
	/// Panel finish callback: requests close only when the finished state is FADE_OUT or
	/// FADE_OUT_W; an empty state is ignored.
	/// </summary>
	void stateFinished( Control control )
	{
		//aElem.Panel.PlayStateを参照するのはアリにする
		if( string.IsNullOrWhiteSpace(control.PlayState) ) return;

		if( control.PlayState == "FADE_OUT" || control.PlayState == "FADE_OUT_W")
		{
			RequestClose = true;
		}
	}

	/// <summary>
	/// Sets the counter to min × 60 + sec seconds and the hour digits directly; minutes of 60 or
	/// more wrap, since dispUpdate shows only the part below one hour. Resetting _timeChangeSec
	/// restarts the current StartEnding phase wait.
	/// </summary>
	void elapsedSecSet( uint hour0, uint hour1, float min, float sec )
	{
		_timeChangeSec = 0f;

		float sss =  sec;
		sss += min * 60f;
		_elapsedSec = sss;
		_num_hour0 = hour0;
		_num_hour1 = hour1;
	}

	/// <summary>
	/// Splits _elapsedSec into decimal digits: hundredths from the fraction, seconds modulo 60,
	/// minutes from the part below one hour. The tens digit goes to the texture ending in 0, the
	/// units to the one ending in 1; 75.25 gives hundredths 2,5, seconds 1,5 and minutes 0,1.
	/// </summary>
	void dispUpdate()
	{
		uint milli1 = (uint)(Math.Floor( Math.Floor( ( _elapsedSec - Math.Floor( _elapsedSec ) ) * 100 ) / 10 ));
		uint milli0 = (uint)( Math.Floor( ( _elapsedSec - Math.Floor( _elapsedSec ) ) * 100 ) - milli1 * 10 );
		uint sec1 = (uint)(Math.Floor( Math.Floor( _elapsedSec - Math.Floor( _elapsedSec / 60 ) * 60 ) / 10 ));
		uint sec0 = (uint)( Math.Floor( _elapsedSec - Math.Floor( _elapsedSec / 60 ) * 60 ) - sec1 * 10 );
		uint min1 = (uint)(Math.Floor( Math.Floor( ( _elapsedSec - Math.Floor( _elapsedSec / 3600 ) * 3600 ) / 60 ) / 10 ));
		uint min0 = (uint)( Math.Floor( ( _elapsedSec - Math.Floor( _elapsedSec / 3600 ) * 3600 ) / 60 ) - min1 * 10 );

		_t_milli0.Element.UVPatternNo = milli1;
		_t_milli1.Element.UVPatternNo = milli0;
		_t_sec0.Element.UVPatternNo = sec1;
		_t_sec1.Element.UVPatternNo = sec0;
		_t_min0.Element.UVPatternNo = min1;
		_t_min1.Element.UVPatternNo = min0;

		_t_hour0.Element.UVPatternNo = _num_hour0;
		_t_hour1.Element.UVPatternNo = _num_hour1;

		// The profile panel state follows the chapter; unlisted chapters leave it unchanged.
		switch( SingletonBehavior<GameManager>.Instance.CurrentChapter )
		{
		default:
			break;

		case GameManager.ChapterNo.FF000:
			_elemProfile.PlayState = "FF1";
			break;

		case GameManager.ChapterNo.FF030:
			_elemProfile.PlayState = "FF2";
			break;

		case GameManager.ChapterNo.FF040:
			_elemProfile.PlayState = "FF3";
			break;

		case GameManager.ChapterNo.FF050:
			_elemProfile.PlayState = "FF4";
			break;
		}
	}
}

/// <summary>
/// A fixed calendar time; minute, hour and AM/PM add a given number of seconds to the stored time
/// of day, while year, month and day ignore their argument.
/// </summary>
public class TimeData
{
	int _hour;
	int _min;
	int _sec;

	int _year = 1970;
	int _mon = 1;
	int _day = 1;

	string[] monName = {"JAN.", "FEB.", "MAR.", "APR.", "MAY", "JUN.", "JUL.", "AUG.", "SEP.", "OCT.", "NOV.", "DEC."};

	/** コンストラクタ */
	public TimeData( int year, int mon, int day, int hour, int min, int sec )
	{
		_year = year;
		_mon = mon;
		_day = day;

		_hour = hour;
		_min = min;
		_sec = sec;
	}

	//csv形式で
	public static TimeData Parse( string Source )
	{
		string[] times = Source.Split(new Char[]{',',});
		int[] i_times = new int[6];
		int tt = 0;
		foreach( string str in times )
		{
			if( tt >= 6 ) break;
			if( Int32.TryParse( str, out i_times[tt] ) == false )
			{
				i_times[tt] = 0;
			}
			tt++;
		}
		return new TimeData( i_times[0],i_times[1],i_times[2],i_times[3],i_times[4],i_times[5]);
	}

	/// <summary>
	/// Adds the whole seconds of time to the stored seconds, carries into minutes and wraps at 60,
	/// dropping the hour carry; minute 2, second 0, time 90.7 gives 2 + 90/60 = 3.5, so 3.
	/// </summary>
	public int getMin( float time )
	{
		int mm = (int)( (_min + ((_sec + Math.Floor( time ))/60d))%60d );
		return mm;
	}
	/// <summary>
	/// Returns a 12-hour hour: the time of day is taken modulo 24, then 12 to 23 become 0 to 11, so
	/// noon and midnight give 0; 22:23 with time 0 gives 22.38, 22, then 10.
	/// </summary>
	public int getHour( float time )
	{
		int hh = (int)( (_hour + (_min + (_sec+time)/60f)/60f)%24f );
		if( hh > 11 ) hh -= 12;

		return hh;
	}
	/// <summary>
	/// Same hour computation as getHour before the 12-hour fold; hours 12 to 23 are PM.
	/// </summary>
	public string getAMPM( float time )
	{
		int hh = (int)( (_hour + (_min + ( _sec + time )/60f)/60f)%24f );
		if( hh > 11 )return "PM";

		return "AM";
	}
	public int getYear( float time )
	{
		return _year;
	}
	/// <summary>
	/// _mon must be 1 to 12, as it indexes the name array from 0.
	/// </summary>
	public string getMonName( float time )
	{
		return monName[_mon-1];
	}
	public int getDay( float time )
	{
		return _day;
	}

}

}
