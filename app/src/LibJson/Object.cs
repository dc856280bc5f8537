/*
 * Keeps a JSON object's members as name/value pairs in insertion order and writes them through a
 * Utf8JsonWriter. Adding a member does not check for an existing name, so duplicate names are kept
 * and written. The typed overloads wrap the value in a Value before adding it.
 */
using System;
using System.Collections.Generic;

namespace LibJson
{
	/// <summary>
	/// JSON のオブジェクト。メンバは追加した順に持つ。
	/// </summary>
	public class Object : Value
	{
		private readonly List<KeyValuePair<string, Value>> _Members = new List<KeyValuePair<string, Value>>();

		public Object() : base(ValueType.Object) { }

		/// <summary>
		/// 名前で値を探す。無ければ null。
		/// </summary>
		public Value findValue(string name)
		{
			foreach (var member in _Members)
			{
				// When a name appears more than once, the first one added wins.
				if (member.Key == name) return member.Value;
			}
			return null;
		}

		public Value addValue(string name, Value value)
		{
			_Members.Add(new KeyValuePair<string, Value>(name, value));
			return value;
		}

		public Value addValue(string name, bool b) { return addValue(name, new Value(b)); }
		public Value addValue(string name, int num) { return addValue(name, new Value(num)); }
		public Value addValue(string name, string str) { return addValue(name, new Value(str)); }

		/// <summary>
		/// The cast holds because addValue returns the same instance it was given.
		/// </summary>
		public Array addArray(string name) { return (Array)addValue(name, new Array()); }

		internal override void write(System.Text.Json.Utf8JsonWriter writer)
		{
			writer.WriteStartObject();
			foreach (var member in _Members)
			{
				writer.WritePropertyName(member.Key);
				member.Value.write(writer);
			}
			writer.WriteEndObject();
		}
	}
}
