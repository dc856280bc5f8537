/*
 * Marker attribute with no data; without AttributeUsage it may target any element.
 */
using System;

/// <summary>
/// アクションの属性を指定します。
/// </summary>
namespace via.attribute
{
	sealed public class ActionAttribute : Attribute
	{
		public ActionAttribute() { }
	}
}
