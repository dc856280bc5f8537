/*
 * Turns JSON text into a tree of Value nodes. parse lets JsonDocument do the tokenizing, and
 * convert then walks the parsed elements recursively, building an Object, Array or scalar Value
 * for each one.
 */
using System;
using System.Text.Json;

namespace LibJson
{
	/// <summary>
	/// JSON の文字列を解析して Value の木にする(字句解析は System.Text.Json に任せる)。
	/// </summary>
	public static class JsonReader
	{
		/// <summary>
		/// 解析できなければ null を返す。
		/// </summary>
		public static Value parse(string text)
		{
			try
			{
				// The document is disposed once convert returns. This is fine because GetString
				// and GetRawText copy their text into new strings, so the built tree never points
				// back into the document.
				using (var doc = JsonDocument.Parse(text))
				{
					return convert(doc.RootElement);
				}
			}
			catch (JsonException)
			{
				// Malformed JSON comes back as null rather than as an exception.
				return null;
			}
		}

		private static Value convert(JsonElement elem)
		{
			switch (elem.ValueKind)
			{
				case JsonValueKind.Object:
					var obj = new Object();
					foreach (var prop in elem.EnumerateObject())
					{
						obj.addValue(prop.Name, convert(prop.Value));
					}
					return obj;
				case JsonValueKind.Array:
					var array = new Array();
					foreach (var item in elem.EnumerateArray())
					{
						array.addValue(convert(item));
					}
					return array;
				case JsonValueKind.String:
					return new Value(elem.GetString());
				case JsonValueKind.Number:
					// Numbers keep their raw text, so 1.50 stays "1.50" and nothing is lost to a
					// conversion through double.
					return new Value(ValueType.Number, elem.GetRawText());
				case JsonValueKind.True:
					return new Value(true);
				case JsonValueKind.False:
					return new Value(false);
				default:
					return new Value(ValueType.Null);
			}
		}
	}
}
