using System;
using via.attribute;

/// <summary>
/// 軸平行直方体の編集属性を指定します。
/// </summary>
namespace via.attribute
{
	/// <summary>
	/// Marks a field or property for box editing; Step is the edit increment, default 1.0.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	sealed public class AabbEditAttribute : Attribute
	{
		/// <summary>
		/// ステップ値を取得または設定します。
		/// </summary>
		public Double Step { get; set; }

		/// <summary>
		/// 初期化します。
		/// </summary>
		public AabbEditAttribute() { Step = 1.0; }
        /// <summary>
		/// ステップ値を指定して初期化します。
		/// </summary>
		public AabbEditAttribute(double step) { Step = step; }
	}
}
