/*
 * Fading on-screen text: a base class eases a text alpha toward on or off and draws through
 * TinyTextDisp, and two subclasses supply the position, a fixed 2D point or a lock-on icon
 * position. Callers toggle with on and off and must call update each frame, which both advances
 * the fade and draws.
 */
namespace app
{
	[System.Serializable]
	public class InteractUtilDispTextBase
	{
		[via.attribute.DescriptionAttribute("縦書き？")]
		public bool	IsVertical	= false;
		[via.attribute.DescriptionAttribute("フェードインスピード")]
		public float	FadeInSpeed		= 1.0f;
		[via.attribute.DescriptionAttribute("フェードアウトスピード")]
		public float	FadeOutSpeed	= 7.0f;
		[via.attribute.DescriptionAttribute("表示する文字列。MessageIDが指定されてたらこちらは無視される。")]
		public string	DispString		= "";
		[via.attribute.DescriptionAttribute("フォントサイズ")]
		public int		FontSize		= 14;
		[via.attribute.DescriptionAttribute("フォントカラー")]
		public via.Color	FontColor		= via.Color.White;
		[via.attribute.DescriptionAttribute("センタリングする？")]
		public bool		IsCentering		= true;

		TinyTextDisp.Param	TinyTextParam	= new TinyTextDisp.Param();

		/// <summary>
		/// _FontAlphaRateNow eases toward _FontAlphaRateTarget (0 or 1) and scales the alpha cached
		/// from FontColor.a.
		/// </summary>
		float	_FontAlphaMax		= 0.0f;
		float	_FontAlphaRateTarget	= 0.0f;
		float	_FontAlphaRateNow		= 0.0f;

		public void on()
		{
			_FontAlphaRateTarget = 1.0f;
		}

		public void off()
		{
			_FontAlphaRateTarget = 0.0f;
		}

		/// <summary>
		/// Hides at once with no fade-out.
		/// </summary>
		public void moemntOff()
		{
			off();
			_FontAlphaRateNow = 0.0f;
		}
		
		public bool isOff()
		{
			// Off only when the target is 0 and the fade has dropped below 0.01.
			return ( _FontAlphaRateTarget == 0.0f ) && ( _FontAlphaRateNow < 0.01f );
		}

		public void update()
		{
			if( _FontAlphaRateTarget != 0.0f || _FontAlphaRateNow != 0.0f )
			{
				// 見えてる or 見えてる過程の場合のみ処理
				updateAlphaRate();
				drawText();
			}
		}
		
		private void updateAlphaRate()
		{
			_FontAlphaMax = FontColor.a;

			float NowSpeed;

			if( _FontAlphaRateNow < _FontAlphaRateTarget )
			{
				NowSpeed = FadeInSpeed;
			}else{
				NowSpeed = FadeOutSpeed;
			}

			// Closes a fraction NowSpeed × frame time of the gap each frame; FadeOutSpeed 7 at
			// 0.016 s closes about 11% per frame.
			_FontAlphaRateNow = via.math.lerp( _FontAlphaRateNow, _FontAlphaRateTarget, NowSpeed * via.Application.ElapsedSecond );
	
			// Snaps to zero below 0.05 so update stops drawing, since the lerp alone would only
			// approach zero.
			if( _FontAlphaRateTarget == 0.0f && _FontAlphaRateNow < 0.05f )
			{
				_FontAlphaRateNow = 0.0f;
			}
		}
		
		private void drawText()
		{
			if( _FontAlphaRateNow <= 0.0f ) return;

			if( isDisp() == false ) return;

			var Pos = getTextPosition();
			via.Color NowColor = FontColor;
			// Example: alpha 255 at rate 0.5 gives 127 after byte truncation.
			NowColor.a = (byte)( _FontAlphaMax * _FontAlphaRateNow );

			TinyTextParam.Text 		= DispString;
			TinyTextParam.IsCentering 	= IsCentering;
			TinyTextParam.IsVertical 	= IsVertical;
			TinyTextParam.IsAutoFitOff 	= true;
			TinyTextParam.StrColor = NowColor;
			TinyTextDisp.DispTextPosition( TinyTextParam, Pos, FontSize );
		}

		private via.vec2 getTextPosition()
		{
			via.vec2 Position = getPosition();

			if( IsCentering )
			{
				// Shifts left by half the estimated width, length × FontSize; 10 characters at
				// size 14 move 70.
				Position.x = Position.x - DispString.Length * FontSize * 0.5f;
			}

			return Position;
		}

		protected virtual via.vec2 getPosition()
		{
			return via.vec2.Zero;
		}

		protected virtual bool isDisp()
		{
			return true;
		}
	}

	[System.Serializable]
	public class InteractUtilDispText2D : InteractUtilDispTextBase
	{
		[via.attribute.DescriptionAttribute("表示位置")]
		public via.vec2	DispPos = via.vec2.Zero;

		protected override via.vec2 getPosition()
		{
			return DispPos;
		}
	}

	[System.Serializable]
	public class InteractUtilDispTextLockon : InteractUtilDispTextBase
	{
		[via.attribute.DataMemberAttribute]
		bool	_IsEnable	= false;

		/// <summary>
		/// Write-only; stores the value plus a 15-unit vertical offset.
		/// </summary>
		public  via.vec2 Position	{ set{ _Position = value + _Offset2D; }	}

		via.vec2	_Offset2D	= new via.vec2( 0, 15 );
		via.vec2	_Position	= via.vec2.Zero;

		public void setPositionFromIconTexPos( via.vec3 iconTexPos )
		{
			// Y is negated from the icon's texture position before the offset is added.
			Position = new via.vec2( iconTexPos.x, -iconTexPos.y );
		}

		protected override via.vec2 getPosition()
		{
			return _Position;
		}

		protected override bool isDisp()
		{
			return _IsEnable;
		}
	}
}
