/*
 * Parsed value kinds; Unknown is the zero default, booleans split True/False.
 */
using System;

namespace LibJson
{
	/// <summary>
	/// 解析して生成される値の型
	/// </summary>
	public enum ValueType
	{
		Unknown,
		Object,
		Array,
		String,
		Number,
		True,
		False,
		Null,
	}
}
