/*
 * Puts flag-editing hints on a field. The hint is either a member name to bind the items from, or
 * a fixed list with one name per flag. A display path and the reverse-button switch can only be
 * set as named arguments, because no constructor takes them.
 */
using System;
using via.attribute;

/// <summary>
/// ビットを使用したフラグ値の属性を指定します。
/// </summary>
namespace via.attribute
{
	[AttributeUsage(AttributeTargets.Field)]
	sealed public class BitsValueAttribute : Attribute
	{
		/// <summary>
		/// アイテムのソースバインドとして使用する、クラスメンバ名を取得または設定します。
		/// </summary>
		public String ItemsSourceName { get; set; }

		/// <summary>
		/// リストの項目に設定する、フラグ値の表示パスを取得または設定します。
		/// </summary>
		public String DisplayMemberPath { get; set; }

		/// <summary>
		/// 各フラグ値に対する名前を取得または設定します。
		/// </summary>
		public String[] ItemNames { get; set; }

		/// <summary>
		/// 反転ボタンを表示するかを取得または設定します。
		/// </summary>
		public Boolean ButtonVisible { get; set; }

		/// <summary>
		/// 初期化します。
		/// </summary>
		public BitsValueAttribute() {
			ItemsSourceName = null;
			DisplayMemberPath = null;
			ItemNames = null;
			ButtonVisible = false;
		}
		/// <summary>
		/// アイテムのソースバインドとして使用する、クラスメンバ名を指定して初期化します。
		/// </summary>
		public BitsValueAttribute(System.String itemsSourceName) {
			ItemsSourceName = itemsSourceName;
			DisplayMemberPath = null;
			ItemNames = null;
			ButtonVisible = false;
		}
		/// <summary>
		/// 各フラグ値に対する名前を指定して初期化します。
		/// </summary>
		public BitsValueAttribute(params String[] itemNames) {
			// A single string argument binds to the itemsSourceName overload instead. So
			// [BitsValue("A")] sets ItemsSourceName, while [BitsValue("A", "B")] gives ItemNames
			// two entries.
			ItemsSourceName = null;
			DisplayMemberPath = null;
			ItemNames = itemNames;
			ButtonVisible = false;
		}
	}
}
