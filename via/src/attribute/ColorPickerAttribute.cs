using System;
using via.attribute;

/// <summary>
/// カラーピッカー属性を指定します。
/// </summary>
namespace via.attribute
{
	/// <summary>
	/// Default mode name is "HSV" when none is given.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	sealed public class ColorPickerAttribute : Attribute
	{
		private string _modeName;
		/// <summary>
		/// 初期化します。
		/// </summary>
		public ColorPickerAttribute() { _modeName = "HSV"; }
		/// <summary>
		/// モードの表示名を指定して初期化します。
		/// </summary>
		public ColorPickerAttribute(string modeName) { _modeName = modeName; }
		/// <summary>
		/// モードの表示名を取得または設定します。
		/// </summary>
		public string ModeName { get { return _modeName; } set { _modeName = value; } }
	}
}
