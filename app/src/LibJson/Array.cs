/*
 * Holds JSON values in the order they were added and writes them as a JSON array, with each child
 * serializing itself between the start and end tokens.
 */
using System;
using System.Collections.Generic;

namespace LibJson
{
	/// <summary>
	/// JSON の配列
	/// </summary>
	public class Array : Value
	{
		private readonly List<Value> _Values = new List<Value>();

		public Array() : base(ValueType.Array) { }

		public Value addValue(Value value)
		{
			_Values.Add(value);
			// Returns the added value itself, so a nested array or object can be added and then
			// filled.
			return value;
		}

		public Value addValue(int num) { return addValue(new Value(num)); }

		internal override void write(System.Text.Json.Utf8JsonWriter writer)
		{
			writer.WriteStartArray();
			foreach (var value in _Values)
			{
				value.write(writer);
			}
			writer.WriteEndArray();
		}
	}
}
