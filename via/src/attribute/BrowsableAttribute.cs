using System;
using via.attribute;

/// <summary>
/// ブラウザに対する属性を指定します。
/// </summary>
namespace via.attribute
{
	/// <summary>
	/// Hidden members use false; without the attribute the editor decides.
	/// </summary>
	sealed public class BrowsableAttribute : Attribute
	{
		/// <summary>
		/// ブラウザに表示するかを取得します。
		/// </summary>
		public bool Browsable { get { return mBrowsable; } }
		private bool mBrowsable = true;

		/// <summary>
		/// <paramref name="browsable"/>を指定して初期化します。
		/// </summary>
		/// <param name="browsable">ブラウザに表示するか</param>
		public BrowsableAttribute(bool browsable) { mBrowsable = browsable; }
	}
}
