using System;
using via.attribute;

namespace via
{
	/// <summary>
	/// 色を取り扱うにあたって基本となるクラス
	/// </summary>
	[System.Serializable]
	[NativeType]
	public struct Color
	{
		/// <summary>
		/// Packed with red in the low byte, then green, blue, and alpha in the high byte:
		/// Color(0x11, 0x22, 0x33, 0x44) has rgba 0x44332211.
		/// </summary>
		public uint rgba;//@param 色

		/// <summary>
		/// 赤の値
		/// </summary>
		/// <value>The r.</value>
		public byte r
		{
			get
			{
				return (byte)(rgba & 0xFF);
			}
			set
			{
				// Each setter clears only its own byte before ORing the new one in, leaving the
				// other channels untouched.
				rgba = (rgba & 0xFFFFFF00) | value;
			}
		}

		/// <summary>
		/// 緑の値
		/// </summary>
		/// <value>The g.</value>
		public byte g
		{
			get
			{
				return (byte)((rgba >> 8) & 0xFF);
			}
			set
			{
				rgba = (rgba & 0xFFFF00FF) | ((uint)value << 8);
			}
		}

		/// <summary>
		/// 青の値
		/// </summary>
		/// <value>The b.</value>
		public byte b
		{
			get
			{
				return (byte)((rgba >> 16) & 0xFF);
			}
			set
			{
				rgba = (rgba & 0xFF00FFFF) | ((uint)value << 16);
			}
		}

		/// <summary>
		/// アルファ値
		/// </summary>
		/// <value>The a.</value>
		public byte a
		{
			get
			{
				return (byte)((rgba >> 24) & 0xFF);
			}
			set
			{
				rgba = (rgba & 0x00FFFFFF) | ((uint)value << 24);

			}
		}

		#region 構築

		public Color(int r, int g, int b, int a = 0xFF)
		{
			// Each argument must be 0..255; nothing is masked, so bits outside that range spill
			// into the next channel, e.g. r = 256 adds 1 to green.
			rgba = (uint)(r | (g << 8) | (b << 16) | (a << 24));
		}
		public Color(uint rgba)
		{
			this.rgba = rgba;
		}
		public Color(vec4 c)
		{
			// 0..1 maps to 0..255 by truncation, e.g. 0.5 gives 127; anything above 1 gives 255.
			uint r = (byte) (c.x > 1f?255.0f:c.x * 255.0f);
			uint g = (byte) (c.y > 1f?255.0f:c.y * 255.0f);
			uint b = (byte) (c.z > 1f?255.0f:c.z * 255.0f);
			uint a = (byte) (c.w > 1f?255.0f:c.w * 255.0f);
			this.rgba = r | (g << 8) | ( b << 16 ) | (a << 24);
		}

		#endregion

		#region オペレータ

		/// <summary>
		/// 色を加算するときは値を255が限度!!!!!!!!!!!!!
		/// </summary>
		/// <param name="arg0">加算する値</param>
		/// <param name="arg1">ターゲット</param>
		/// <returns>色加算の結果</returns>
		public static Color operator + (Color arg0, Color arg1)
		{
			// Saturating add per channel, alpha included: 200 + 100 gives 255.
			int r = arg0.r + arg1.r;
			int g = arg0.g + arg1.g;
			int b = arg0.b + arg1.b;
			int a = arg0.a + arg1.a;

			if(r > 0xFF)
				r = 0xFF;
			if(g > 0xFF)
				g = 0xFF;
			if(b > 0xFF)
				b = 0xFF;
			if(a > 0xFF)
				a = 0xFF;

			return new Color(r, g, b, a);
		}

		/// <summary>
		/// 色を減算するときは値を0が限度!!!!!!!!!!!!!!!
		/// </summary>
		/// <param name="arg0">減算する値</param>
		/// <param name="arg1">ターゲット</param>
		/// <returns>色減算の結果</returns>
		public static Color operator - (Color arg0, Color arg1)
		{
			// Saturating subtract per channel, alpha included: 50 - 100 gives 0.
			int r = arg0.r - arg1.r;
			int g = arg0.g - arg1.g;
			int b = arg0.b - arg1.b;
			int a = arg0.a - arg1.a;

			if(r < 0x00)
				r = 0x00;
			if(g < 0x00)
				g = 0x00;
			if(b < 0x00)
				b = 0x00;
			if(a < 0x00)
				a = 0x00;

			return new Color(r, g, b, a);
		}

		/// <summary>
		/// 色を乗算する(SRCColor)
		/// 255が限度
		/// </summary>
		/// <param name="arg0">第１色</param>
		/// <param name="arg1">第２色</param>
		/// <returns>色乗算の結果</returns>
		public static Color operator * (Color arg0, Color arg1)
		{
			// Products are scaled back by 255, so 255 acts as 1: 255*255/255 = 255, and
			// 128*128/255 = 64 after truncation.
			int r = arg0.r * arg1.r / 0xFF;
			int g = arg0.g * arg1.g / 0xFF;
			int b = arg0.b * arg1.b / 0xFF;
			int a = arg0.a * arg1.a / 0xFF;
			return new Color(r, g, b, a);
		}

		/// <summary>
		/// 色にfloat値をかける
		/// 255が限度
		/// </summary>
		/// <param name="arg">色</param>
		/// <param name="v">値</param>
		/// <returns>色の結果</returns>
		public static Color operator * (Color arg, float v)
		{
			// v becomes 8.8 fixed point: v = 0.5 gives 128, so a channel of 200 becomes 200*128 >>
			// 8 = 100; v = 1 gives 256 and leaves the colour unchanged. Keep v in 0..1 so each
			// channel stays within 0..255.
			int Value = (int)(v * 256);
			int r = (arg.r * Value) >> 8;
			int g = (arg.g * Value) >> 8;
			int b = (arg.b * Value) >> 8;
			int a = (arg.a * Value) >> 8;
			return new Color(r, g, b, a);
		}

		/// <summary>
		/// 二つの色が同じかどうかを調べる
		/// </summary>
		/// <param name="arg0">第１カラー</param>
		/// <param name="arg1">第２カラー</param>
		/// <returns>同じかどうか</returns>
		public static bool operator == (Color arg0, Color arg1)
		{
			return arg0.rgba == arg1.rgba;
		}
		/// <summary>
		/// 二つの色が違うかどうかを調べる
		/// </summary>
		/// <param name="arg0">第１カラー</param>
		/// <param name="arg1">第２カラー</param>
		/// <returns>違うかどうか</returns>
		public static bool operator != (Color arg0, Color arg1)
		{
			return arg0.rgba != arg1.rgba;
		}

		/// <summary>
		/// 白黒反転
		/// </summary>
		/// <param name="arg">カラー</param>
		/// <returns>res</returns>
		public static Color operator ~(Color arg)
		{
			// Flips all 32 bits, alpha too: opaque red (255,0,0,255) becomes (0,255,255,0), fully
			// transparent.
			return new Color(~arg.rgba);
		}

		/// <summary>
		/// 二つの色が同じかどうかを調べる
		/// 以下のように使います
		/// if(カラーA == カラーB)
		/// </summary>
		/// <param name="color">色</param>
		/// <returns>result</returns>
		public override bool Equals(System.Object color)
		{
			return color is Color && this == (Color)color;
		}

		/// <summary>
		/// 値を調べる
		/// </summary>
		/// <returns>result</returns>
		public override int GetHashCode()
		{
			// Uses the packed value, so colours that are == always share a hash.
			return (int)rgba;
		}

		#endregion

		/// <summary>
		/// 文字列に変換
		/// </summary>
		/// <returns>文字列</returns>
		public override string ToString()
		{
            // Writes (r,g,b,a) as decimals, the form Parse reads back.
            return "(" + r + "," + g + "," + b + "," + a + ")";
        }

		/// <summary>
		/// 文字列からColorに変換する
		/// ( , v)で囲んでください
		/// </summary>
		public static Color Parse(string valueStr)
		{
			// Needs at least four comma-separated values from 0 to 255; fewer throw
			// IndexOutOfRangeException, and non-numbers or values over 255 make byte.Parse throw.
			// Spaces around each value are accepted.
			var removeBracket = valueStr.Trim(new char[] { '(', ')' });
			var values = removeBracket.Split(new char[] { ',' });
			return new Color(byte.Parse(values[0]), byte.Parse(values[1]), byte.Parse(values[2]), byte.Parse(values[3]));
		}

		#region 色定数
		public static readonly Color Red           = new Color( 255,   0,   0, 255 );// @static 赤色
		public static readonly Color Green         = new Color(   0, 255,   0, 255 );// @static 緑色
		public static readonly Color Blue          = new Color(   0,   0, 255, 255 );// @static 青色
		public static readonly Color Yellow        = new Color( 255, 255,   0, 255 );// @static 黄色
		public static readonly Color Cyan          = new Color(   0, 255, 255, 255 );// @static シアン
		/// <summary>
		/// Pink and Magenta hold the same value, so they compare equal.
		/// </summary>
		public static readonly Color Pink          = new Color( 255,   0, 255, 255 );// @static ピンク
		public static readonly Color Magenta       = new Color( 255,   0, 255, 255 );// @static マゼンダ
		public static readonly Color White         = new Color( 255, 255, 255, 255 );// @static 白色
		public static readonly Color Black         = new Color(   0,   0,   0, 255 );// @static 黒色
		public static readonly Color Gray          = new Color( 128, 128, 128, 255 );// @static 灰色
		public static readonly Color LtGray        = new Color( 192, 192, 192, 255 );// @static 明るい灰色
		public static readonly Color DkGray        = new Color(  64,  64,  64, 255 );// @static 暗い灰色
		public static readonly Color LightGreen    = new Color(  64, 255,  64, 255 );// @static 明るい緑色
		public static readonly Color LightBlue     = new Color(  64,  64, 255, 255 );// @static 明るい青色
		public static readonly Color LightRed      = new Color( 255,  64,  64, 255 );// @static 明るい赤色
		public static readonly Color DarkGreen     = new Color(   0, 100,   0, 255 );// @static 暗い緑
		public static readonly Color DarkBlue      = new Color(   0,   0, 139, 255 );// @static 暗い青
		public static readonly Color DarkRed       = new Color( 139,   0,   0, 255 );// @static 暗い赤
		public static readonly Color DarkOrange    = new Color( 255, 140,   0, 255 );// @static 暗いオレンジ
		public static readonly Color DarkCyan      = new Color(   0, 139, 139, 255 );// @static 暗いシアン
		public static readonly Color Orange        = new Color( 255, 165,   0, 255 );// @static オレンジ
		public static readonly Color DeepPink      = new Color( 255,  20, 147, 255 );// @static 濃いピンク
		public static readonly Color SkyBlue       = new Color( 135, 206, 235, 255 );// @static 空の青
		public static readonly Color RoyalBlue     = new Color(  65, 105, 225, 255 );// @static 青紫
		public static readonly Color MidnightBlue  = new Color(  25,  25, 112, 255 );// @static 真夜中の藍色
		public static readonly Color Indigo        = new Color(  75,   0, 130, 255 );// @static 藍色
		public static readonly Color Navy          = new Color(   0,   0, 128, 255 );// @static 紺色
		public static readonly Color Brown         = new Color( 165,  42,  42, 255 );// @static 茶色
		public static readonly Color Crimson       = new Color( 220,  20,  60, 255 );// @static 深紅色
		public static readonly Color ForestGreen   = new Color(  34, 139,  34, 255 );// @static 森の緑
		public static readonly Color SeaGreen      = new Color(  46, 139,  87, 255 );// @static 海の緑
		#endregion

	};
}
