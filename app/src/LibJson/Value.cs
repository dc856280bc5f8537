/*
 * Holds one JSON scalar as a type tag plus the text it was read with, so strings and numbers
 * round-trip unchanged. asString gives that text back. toJson writes the value out again through a
 * Utf8JsonWriter using the virtual write. For any type that is not a scalar, asString falls back
 * to toJson.
 */
using System;
using System.Globalization;

namespace LibJson
{
	/// <summary>
	/// 解析して生成される値。文字列と数値は読み込んだままの文字列で持つ。
	/// </summary>
	public class Value
	{
		public ValueType Type { get; private set; }

		private readonly string _Text;

		public Value(ValueType type, string text = null)
		{
			Type = type;
			_Text = text;
		}

		public Value(string str) : this(ValueType.String, str) { }
		public Value(bool b) : this(b ? ValueType.True : ValueType.False) { }
		/// <summary>
		/// InvariantCulture keeps the text independent of the thread culture; for example, -5 is
		/// always "-5".
		/// </summary>
		public Value(int num) : this(ValueType.Number, num.ToString(CultureInfo.InvariantCulture)) { }

		public virtual string asString()
		{
			switch (Type)
			{
				case ValueType.String:
				case ValueType.Number:
					return _Text;
				case ValueType.True:
					return "true";
				case ValueType.False:
					return "false";
				case ValueType.Null:
					return "null";
				default:
					return toJson();
			}
		}

		/// <summary>
		/// JSON の文字列にする
		/// </summary>
		public string toJson()
		{
			var buffer = new System.IO.MemoryStream();
			// Disposing the writer flushes it into buffer, so the bytes are read only after the
			// using block has ended.
			using (var writer = new System.Text.Json.Utf8JsonWriter(buffer))
			{
				write(writer);
			}
			return System.Text.Encoding.UTF8.GetString(buffer.ToArray());
		}

		internal virtual void write(System.Text.Json.Utf8JsonWriter writer)
		{
			switch (Type)
			{
				case ValueType.String:
					writer.WriteStringValue(_Text);
					break;
				case ValueType.Number:
					// The raw text is written as it was read, so 1e3 stays 1e3 instead of being
					// reformatted.
					writer.WriteRawValue(_Text);
					break;
				case ValueType.True:
					writer.WriteBooleanValue(true);
					break;
				case ValueType.False:
					writer.WriteBooleanValue(false);
					break;
				// Null, and any type not listed above, is written as JSON null.
				default:
					writer.WriteNullValue();
					break;
			}
		}
	}
}
