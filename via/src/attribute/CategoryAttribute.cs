/*
 * Carries a group name that the constructor sets once and only Category reads.
 */
using System;

/// <summary>
/// 属性グループ名の属性を指定します。
/// </summary>
namespace via.attribute
{
	public class CategoryAttribute : Attribute
	{
		public CategoryAttribute(string category) { mValue = category; }
		/// <summary>
		/// 属性グループ名を取得します。
		/// </summary>
		public string Category {
			get { return mValue; }	
		}
		private string mValue;
	}
}
