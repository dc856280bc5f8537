/*
 * Shows a world icon whose opacity follows distance. setDist takes a squared distance, looks up an
 * opacity in the ordered _FadeParam list through calcFadeVal, calcTrans and calcRate, then either
 * starts the fade-out state or holds the fade panel's animation at a frame matching that opacity.
 * onStart caches the panels, pauses the fade animation and applies the icon type; onOpen hides the
 * icon until setDist fades it in.
 */
using via;
using via.attribute;
using via.gui;
using System.Collections.Generic;
using app.cutin;
using app.ItemIconUtil;
using via.userdata;

namespace app
{
	public class ItemHereIcon : MenuBase
	{
		//----------------------------------
#region フィールド

		// アイコンのタイプ
		[DataMember][Description("アイコンのタイプ")]
		IconTypeDef _IconType;

		Window	_MainPanel;
		Panel	_FadePanel;
		Panel	_IconTypePanel;
#endregion

		//----------------------------------
#region プロパティ
		protected override bool IsDipHUDOff { get { return true; } }
#endregion

		//----------------------------------
#region 主なメソッド


		// 外部設定値からフェード割合を決める。
		public void setDist( float distSqrt )
		{
			if( _MainPanel == null || _FadePanel == null ){ return; }

			lock( _FadeParam )
			{
				var now = calcFadeVal( distSqrt );
				// -1 means fade out; the state is only set when not already fading out or hidden,
				// so repeated calls do not restart it.
				if( now == -1 )
				{
					if( _MainPanel.PlayState != "FADE_OUT" && _MainPanel.PlayState != "DISABLE" ) {
						_MainPanel.PlayState = "FADE_OUT";
					}
				} else {
					if( _MainPanel.PlayState != "FADE_IN" && _MainPanel.PlayState != "DEFAULT" ) {
						_MainPanel.PlayState = "FADE_IN";
					}

					// Opacity maps inversely onto the fade animation: 1 gives frame 0, 0.25 gives
					// frame 75, 0 gives frame 100.
					var frame = ( 1 - now ) * 100;
					_FadePanel.Play = false;
					_FadePanel.PlayFrame = frame;
				}
			}
		}

#endregion

		//----------------------------------
#region オーバーライドメソッド
		protected override void onStart()
		{
			_MainPanel = GUIControl.getObject<Window>( "/main");
			_FadePanel = GUIControl.getObject<Panel>( "/main/c_mdm" );
			_IconTypePanel = GUIControl.getObject<Panel>( "/main/c_mdm/c_type" );

			if( _FadePanel ) { _FadePanel.Play = false; }

			setType( _IconType );
		}

		protected override void onOpen()
		{
            if (_MainPanel)
            { // 開始時はアイコンを見えなくしておく。
                _MainPanel.PlayState = "DISABLE";
            }
		}

		protected override void onOpenUpdate()
		{
		}
#endregion

		//----------------------------------
#region プライベートメソッド
		// フェード値を算出する。
		float	calcFadeVal( float distSqrt )
		{
			// The first entry whose Dist covers the distance wins, and Dist -1 covers any distance.
			// Distances are squared to match the input. The first entry returns its Trans
			// directly; later entries interpolate from the one before. No match gives 0.
			for( int i=0; i<_FadeParam.Count; i++ )
			{
				var param = _FadeParam[i];
				if( param.Dist == -1 ){ return param.Trans; }
				if( param.Dist * param.Dist < distSqrt ){ continue; }

				if( i == 0 ){ return param.Trans; }
				// Example: previous Dist 2 Trans 1, this Dist 4 Trans 0, distSqrt 10 gives rate
				// (10-4)/(16-4) = 0.5 and opacity 0.5.
				return calcTrans( _FadeParam[i-1], param, distSqrt );
			}

			return 0;
		}
		// フェード割合を算出する。
		float	calcTrans( FadeParam beforeParam, FadeParam applyParam, float dist )
		{
			// A fade-out mark on either side makes the whole range fade out rather than blending
			// toward -1.
			if( applyParam.Trans == -1 ) { return -1; }
			if( beforeParam.Trans == -1 ) { return -1; }

			float rate = calcRate( beforeParam.Dist * beforeParam.Dist, applyParam.Dist * applyParam.Dist, dist );
			
			var	trans = beforeParam.Trans;
			trans += ((applyParam.Trans - beforeParam.Trans)) * rate;
			return trans;
		}

		// 割合（0～1）を算出する。
		// もし値が範囲外に抜けていた場合は算出せず、
		// はみ出してる側を0.0f/1.0fで戻す。
		float	calcRate( float min, float max, float val )
		{
			max -= min;
			val -= min;

			if( val < 0 ){ return 0.0f; }
			if( val > max ){ return 1.0f; }
			// Equal bounds reach here only with val 0, which returns 1 instead of dividing by
			// zero.
			if( max == 0 ) { return 1; }

			return val / max;
		}
#endregion

		//----------------------------------
		private void setType( IconTypeDef iconType )
		{
			_IconType = iconType;

			if( _IconTypePanel )
			{
				// Any type other than Normal uses the LUXURY state.
				_IconTypePanel.PlayState = ( _IconType == IconTypeDef.Normal ) ? "DEFAULT" : "LUXURY";
			}
		}


		//------------------------------------------------------------
		// 列挙定義
		//------------------------------------------------------------
		// アイコンのタイプ
		enum IconTypeDef
		{
			Normal,// 通常
			Gorgeous,// 高級
		}

		[DataMember]
		[Description("フェード設定。頭の方が優先高。Transに-1を指定するとフェードアウト。")]
		List<FadeParam>	_FadeParam = new List<FadeParam>();

		[DynamicDisplayName("Comment")]
		class FadeParam
		{
			[Description("距離。設定値以下なら適用される。-1指定で無限扱い。")]
			public float	Dist;		// この距離以下なら適用される
			[Description("不透明度。0～1指定。-1を指定するとフェードアウトさせる。")]
			public float	Trans;		// 不透明度を-1で指定するとフェードアウトする。

			public string Comment = "Param";
		}
	}
}
