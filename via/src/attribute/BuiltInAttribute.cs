using System;

/// <summary>
/// 組み込みクラスに対する属性を指定します。
/// </summary>
namespace via.attribute
{
	/// <summary>
	/// Marker attribute for classes only.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	sealed public class BuiltInAttribute : Attribute
	{
		/// <summary>
		/// 初期化します。
		/// </summary>
		public BuiltInAttribute() { }
	}
}
