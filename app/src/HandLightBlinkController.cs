/*
 * Drives a flicker of the hand-held light by playing a timeline found among this object's
 * children. A timer adds elapsed seconds each update and, once it passes a random interval between
 * the min and max settings, plays the timeline from frame 0 and draws a new interval. Whenever the
 * player's EquipManager reports a light power change, the flicker stops and the interval is drawn
 * again. doStart finds the timeline and subscribes to the event, and doOnDestroy unsubscribes.
 */
namespace app
{
	/// <summary>
	/// 手持ち懐中電灯の明滅制御を行うクラス
	/// </summary>
	[via.attribute.MenuCategoryAttribute( "Behavior/Weapons" )]
	public class HandLightBlinkController : DoomsBehavior
	{
		/// <summary>
		/// 自動で明滅するかどうか
		/// </summary>
		public bool AutoBlinkEnable
		{
			get{ return _AutoBlinkEnable; }
			set{ _AutoBlinkEnable = value; }
		}
		[via.attribute.DescriptionAttribute( "自動で明滅するかどうか" )]
		[via.attribute.DataMemberAttribute()]
		private bool						_AutoBlinkEnable = true;

		/// <summary>
		/// 自動で明滅する間隔（最小、秒指定）
		/// </summary>
		public float AutoBlinkIntervalMin
		{
			get{ return _AutoBlinkIntervalMin; }
			set{ _AutoBlinkIntervalMin = value; }
		}
		[via.attribute.DescriptionAttribute( "自動で明滅する間隔（最小、秒指定）" )]
		[via.attribute.DataMemberAttribute()]
		private float					_AutoBlinkIntervalMin = 90.0f;

		/// <summary>
		/// 自動で明滅する間隔（最大、秒指定）
		/// </summary>
		public float AutoBlinkIntervalMax
		{
			get{ return _AutoBlinkIntervalMax; }
			set{ _AutoBlinkIntervalMax = value; }
		}
		[via.attribute.DescriptionAttribute( "自動で明滅する間隔（最大、秒指定）" )]
		[via.attribute.DataMemberAttribute()]
		private float					_AutoBlinkIntervalMax = 120.0f;

		
		
		
		// 対象のタイムライン
		private via.timeline.Timeline			_Timeline = null;

		// プレイヤーのEquipManager
		private EquipManager					_PlayerEquipManager = null;

		// 明滅タイマー
		private float							_AutoBlinkTimer = 0.0f;
		
		// 明滅実行間隔
		private float							_AutoBlinkInterval = 0.0f;




		/// <summary>
		/// 明滅を開始させる
		/// </summary>
		public void playBlink()
		{
			// Rewinding to frame 0 before PLAY makes each flicker start from the beginning, since
			// the timeline does not loop.
			setBlinkTimer( 0.0f );

			setPlayState( via.timeline.PlayState.PLAY );
		}

		/// <summary>
		/// 明滅を停止させる
		/// </summary>
		public void stopBlink()
		{
			setBlinkTimer( 0.0f );
			
			setPlayState( via.timeline.PlayState.STOP );
		}

		/// <summary>
		/// 明滅中か？
		/// </summary>
		public bool isBlinkPlaying()
		{
			// False when no timeline was found.
			return checkPlayState( via.timeline.PlayState.PLAYING );
		}
		
		
		
		
		
		// ----------------------------------------------------------------
		// override
		// ----------------------------------------------------------------

		/// 初期化したタイミングで呼ばれる
		protected override void doAwake()
		{
			base.doAwake();
		}

		/// ゲーム開始時に呼ばれる
		protected override void doStart()
		{
			base.doStart();

			//-- 自身の子にセットされているタイムラインを取得
			_Timeline = Util.getComponentInChildren<via.timeline.Timeline>( base.GameObject );
			if ( _Timeline )
			{
				// With looping off and STOP_END, the timeline stays idle until playBlink starts
				// it.
				_Timeline.Loop = false;
				_Timeline.PlayState = via.timeline.PlayState.STOP_END;
			}

			//-- プレイヤーのEquipManagerコンポーネントを取得
			var playerGameObject = SingletonBehavior< ObjectManager >.Instance.getPlayer();
			if ( playerGameObject )
			{
				_PlayerEquipManager = playerGameObject.getComponent<EquipManager>();

				//-- ライトのオンオフが変わったイベントに登録
				if ( _PlayerEquipManager )
				{
					// Subscribed only if the player and its EquipManager exist at start; otherwise
					// power changes never reset the timer.
					_PlayerEquipManager.OnLightPowerChanged += this.onLightPowerChanged;
				}
			}


			//-- 自動明滅間隔のリセットを実行
			resetBlinkInterval();
		}

		/// 更新
		public override void update()
		{
			//-- 明滅タイマーを更新
			updateBlinkTimer();
		}

		/// 破棄時に呼ばれる
		protected override void doOnDestroy()
		{
			//-- ライトのオンオフが変わったイベントから解除
			if ( _PlayerEquipManager )
			{
				// Unsubscribing keeps the player's event from calling this destroyed behavior.
				_PlayerEquipManager.OnLightPowerChanged -= this.onLightPowerChanged;
				_PlayerEquipManager = null;
			}

			base.doOnDestroy();
		}

		// ----------------------------------------------------------------
		// Privates
		// ----------------------------------------------------------------
		
		/// <summary>
		/// (ヘルパー)プレイステートを取得
		/// </summary>
		private via.timeline.PlayState getPlayState()
		{
			if ( _Timeline )
			{
				return _Timeline.PlayState;
			}

			// Without a timeline the state reads as STOP.
			return via.timeline.PlayState.STOP;
		}

		/// <summary>
		/// (ヘルパー)プレイステートを設定
		/// </summary>
		private void setPlayState( via.timeline.PlayState state )
		{
			if ( _Timeline )
			{
				_Timeline.PlayState = state;
			}
		}

		/// <summary>
		/// (ヘルパー)プレイステートが一致するか？
		/// </summary>
		private bool checkPlayState( via.timeline.PlayState state )
		{
			if ( _Timeline && _Timeline.PlayState == state )
			{
				return true;
			}

			return false;
		}
		
		/// <summary>
		/// (ヘルパー)フレーム数を設定
		/// </summary>
		private void setBlinkTimer( float t )
		{
			if ( _Timeline )
			{
				_Timeline.Frame = t;
			}
		}


		/// <summary>
		/// 明滅間隔を再周知する
		/// </summary>
		private void resetBlinkInterval()
		{
			//-- タイマーを0に設定
			_AutoBlinkTimer = 0.0f;


			//-- 指定値がおかしかった場合の調整
			if ( _AutoBlinkIntervalMin >= _AutoBlinkIntervalMax )
			{
				// This rewrites the setting itself; example: min 130 and max 120 become 120 and
				// 120, so the interval is always 120 seconds, while defaults 90 and 120 give 90
				// plus 30 times the random factor.
				_AutoBlinkIntervalMin = _AutoBlinkIntervalMax;
			}


			//-- マイナスにならないように調整込みで、ランダムな間隔を取得する。
			_AutoBlinkInterval = _AutoBlinkIntervalMin + (
								 (_AutoBlinkIntervalMax - _AutoBlinkIntervalMin) *
								  via.random.genF32() );
		}

		/// <summary>
		/// 明滅間隔タイマーで間隔をカウントしていく
		/// </summary>
		private void updateBlinkTimer()
		{
			// When disabled the timer does not advance, so enabling again resumes from the old
			// count.
			if ( _AutoBlinkEnable == false )
			{
				return;
			}

			//-- 明滅タイマーに加算
			_AutoBlinkTimer += via.Application.ElapsedSecond;

			//-- 明滅タイマーが間隔を超えていたら不可させる。
			if ( _AutoBlinkTimer >= _AutoBlinkInterval )
			{
				//-- インターバルが来たら明滅を開始させる
				playBlink();

				//-- 間隔を不可したので間隔タイマーを再設定する
				resetBlinkInterval();
			}
		}

		/// <summary>
		/// light電源に変化があった時のイベント処理
		/// </summary>
		private void onLightPowerChanged( bool flag )
		{
			//-- 実行していないの状態で、またいつか明滅するように、間隔をリセットしておく。
			stopBlink();
			// Any change, on or off, stops the flicker and restarts the wait with a new interval.
			resetBlinkInterval();
		}
	}
}
