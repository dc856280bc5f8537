using System;

namespace LibJson
{
	/// <summary>
	/// RootValue(オブジェクト)に値を積んで、flush で JSON の文字列にする。
	/// </summary>
	public class JsonWriter
	{
		public Value RootValue { get; private set; } = new Object();

		public string flush()
		{
			return RootValue.toJson();
		}
	}
}
