using System;
using via.attribute;

/// <summary>
/// カプセルの編集属性を指定します。
/// </summary>
namespace via.attribute
{
	/// <summary>
	/// Marks a field or property for capsule editing; Step defaults to 1.0.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	sealed public class CapsuleEditAttribute : Attribute
	{
		/// <summary>
		/// ステップ値を取得または設定します。
		/// </summary>
		public double Step { get; set; }

		/// <summary>
		/// 初期化します。
		/// </summary>
		public CapsuleEditAttribute() { Step = 1.0; }
        /// <summary>
		/// ステップ値を指定して初期化します。
		/// </summary>
		public CapsuleEditAttribute(double step) { Step = step; }
	}
}
