/*
 * A count-up or count-down timer, advanced each frame by the application's elapsed seconds and
 * clamped at a configured limit, that can also format its value as a digit string. doAwake loads
 * the initial value, and update advances it only while _EnableCount is set. startCount and
 * stopCount toggle that flag and can reset or replace the value. getString rounds to the requested
 * number of fractional digits, keeps only the lowest integral digits, pads them with zeros, with
 * spaces or not at all, and then appends the fractional digits.
 */
using System;
using via;
using via.gui;
using System.Runtime.CompilerServices;
using via.attribute;

namespace app
{
	/// <summary>
	/// ゲーム用のタイマークラス
	/// 他で時間を建てたくない時、このクラスを使用する
	/// </summary>
	public class UITimer : DoomsBehavior
	{
		/// <summary>
		/// CountUp adds elapsed time and stops at _MaxValue from below; CountDown subtracts it and
		/// stops at _MaxValue from above, so there _MaxValue acts as a floor.
		/// </summary>
		public enum CountTypeDef
		{
			/// <summary>
			/// カウントアップ
			/// </summary>
			CountUp,

			/// <summary>
			/// カウントダウン
			/// </summary>
			CountDown,
		}

		/// <summary>
		/// 文字列変換パラメータクラス
		/// </summary>
		[Serializable]
		public class StringConvertParam
		{
			/// <summary>
			/// 空いた整数部をどういうふうにに埋めるかのタイプ
			/// </summary>
			public enum IntegralEmptyDigitTypeDef
			{
				/// <summary>
				/// 何もしない
				/// </summary>
				Nothing,

				/// <summary>
				/// ０
				/// </summary>
				Zero,

				/// <summary>
				/// スペース
				/// </summary>
				Space,
			
			}

			/// <summary>
			/// 整数部の桁数
			/// </summary>
			[DescriptionAttribute("整数部の桁数")]
			public int IntergralPartDigit = 2;
	
			/// <summary>
			/// 小数部の桁数
			/// </summary>
			[DescriptionAttribute("小数部の桁数")]
			public int FractionalPartDigit = 0;

			/// <summary>
			/// 小数点を文字列に含む？
			/// </summary>
			[DescriptionAttribute("小数点を文字列に含む？")]
			public bool IsInsertDecimalPoint = false;

			/// <summary>
			/// 空いた整数部をどうするかのタイプ
			/// </summary>
			[DescriptionAttribute("空いた整数部をどうするかのタイプ")]
			public IntegralEmptyDigitTypeDef IntegralEmptyDigiType = IntegralEmptyDigitTypeDef.Nothing;
		}


		/// <summary>
		/// カウントのタイプ
		/// </summary>
		[DataMember]
		[DescriptionAttribute("カウントのタイプ")]
		private CountTypeDef _CountType = CountTypeDef.CountUp;


		/// <summary>
		/// 初期値
		/// </summary>
		[DataMember]
		[DescriptionAttribute("初期値")]
		private float _InitValue = 0;

		/// <summary>
		/// 最大値（カウントダウンの場合は最小値）
		/// </summary>
		[DataMember]
		[DescriptionAttribute("最大値（カウントダウンの場合は最小値）")]
		private float _MaxValue = 100;

		/// <summary>
		/// カウント有効フラグ
		/// </summary>
		[DataMember]
		[DescriptionAttribute("カウント有効フラグ")]
		private bool _EnableCount = false;

		/// <summary>
		/// 文字出力パラメータ
		/// </summary>
		[DataMember]
		[DescriptionAttribute("文字出力パラメータ")]
		private StringConvertParam _StringParam = new StringConvertParam();


		/// <summary>
		/// カウント値
		/// </summary>
		private float _Value = 0;

		/// <summary>
		/// 初期化時のイベント
		/// </summary>
		protected override void doAwake()
		{
			// The value is reset on every awake, but it only changes once _EnableCount is true,
			// either from data or through startCount.
			_Value = _InitValue;
		}

		/// <summary>
		/// スタート時のイベント
		/// </summary>
		protected override void doStart()
		{
		}

		/// <summary>
		/// 更新時のイベント
		/// </summary>
		public override void update()
		{
			base.update();

			if (_EnableCount == false)
			{
				return;
			}
			if (_CountType == CountTypeDef.CountUp)
			{
				// Example: value 99.9, elapsed 0.5 and max 100 give 100, and the value stays there
				// while counting stays enabled. A start value above the max snaps down to the max
				// on the first enabled update.
				_Value = math.min(_Value + ((float)Application.ElapsedSecond), _MaxValue);
			}
			else
			{
				// Example: value 0.2, elapsed 0.5 and limit 0 give 0.
				_Value = math.max(_Value - ((float)Application.ElapsedSecond), _MaxValue);
			}
		}

		/// <summary>
		/// カウント値を取得する
		/// </summary>
		/// <returns>カウント値</returns>
		public float getValue()
		{
			return _Value;
		}

		/// <summary>
		/// 文字列としてカウント値を取得する
		/// </summary>
		/// <param name="strConvParam">文字列化パラメータ(nullの時データのデフォルト)</param>
		public string getString(StringConvertParam strConvParam = null)
		{
			// If both digit counts are 0 or less, this empty string is returned unchanged.
			string convertString = "";

			if (strConvParam == null)
			{
				strConvParam = _StringParam;
			}

			// 小数部の桁数で丸めてから整数部と小数部に分ける
			float value = (strConvParam.FractionalPartDigit > 0) ? (float)Math.Round(_Value, Math.Min(strConvParam.FractionalPartDigit, 15), MidpointRounding.AwayFromZero) : _Value;

			// 整数部の文字列化
			if (strConvParam.IntergralPartDigit > 0)
			{
				// The int cast truncates, and the modulo keeps only the lowest digits: 123.4 with
				// 2 integral digits gives 23.
				int integralNum = ((int)value) % ((int)math.pow(10f, strConvParam.IntergralPartDigit));
				string formatText = "";
				// For 7 with 2 digits: Zero gives "{0:D2}", producing "07"; Space gives "{0,2}",
				// producing " 7"; Nothing gives "7".
				switch (strConvParam.IntegralEmptyDigiType)
				{
					case StringConvertParam.IntegralEmptyDigitTypeDef.Nothing:
						formatText = "{0}";
						break;
					case StringConvertParam.IntegralEmptyDigitTypeDef.Zero:
						formatText = "{0:D" + strConvParam.IntergralPartDigit.ToString() + "}";
						break;
					case StringConvertParam.IntegralEmptyDigitTypeDef.Space:
						formatText = "{0," + strConvParam.IntergralPartDigit.ToString() + "}";
						break;
				}
				convertString = String.Format(formatText, integralNum);
			}

			// 少数部の文字列化
			if (strConvParam.FractionalPartDigit > 0)
			{
				// value % 1 keeps only the fractional part, for example 0.35 from 12.35.
				// Formatting it with "f2" gives "0.35", and stripping "0." leaves ".35" or "35",
				// so the whole result is "12.35" or "1235".
				string fractionText = String.Format("{0:f" + strConvParam.FractionalPartDigit.ToString() + "}", (value % 1f));
				if (strConvParam.IsInsertDecimalPoint == true)
				{
					convertString += fractionText.Replace("0.", ".");
				}
				else
				{
					convertString += fractionText.Replace("0.", "");
				}
			}

			return convertString;
		}

		/// <summary>
		/// カウントを開始する
		/// </summary>
		/// <param name="isSetInitValue">初期値を設定する</param>
		public void startCount(bool isSetInitValue)
		{
			// This overload keeps the current value unless asked to reload the initial one, so it
			// can resume a paused count.
			_EnableCount = true;
			if (isSetInitValue == true)
			{
				_Value = _InitValue;
			}
		}
		/// <summary>
		/// カウントを開始する
		/// </summary>
		/// <param name="value">設定する値</param>
		public void startCount(float value)
		{
			_EnableCount = true;
			// The value is taken as given, even if it lies past _MaxValue; the next update clamps
			// it.
			_Value = value;
		}

		/// <summary>
		/// カウントを停止する
		/// </summary>
		public void stopCount(bool isSetInitValue)
		{
			// Stopping freezes the value where it is unless the reset is requested.
			_EnableCount = false;
			if (isSetInitValue == true)
			{
				_Value = _InitValue;
			}
		}
	}
}
