/*
 * Wraps one byte touch ID; it converts implicitly to byte, and ToString prints that number.
 */
using System;
using via.attribute;
using via.hid;

namespace via.hid
{
	///<summary>
	/// GamePadのタッチパネルの各指在IDを表す
	///</summary>
	[Serializable]
	public struct GamePadTouchId
	{
		#region Operators
		public static implicit operator byte(GamePadTouchId id) { return id._id;}
		#endregion

		#region Public Methods
		/// <summary>
		/// The optional parameter does not replace the struct's parameterless default, which also
		/// yields 0.
		/// </summary>
		public GamePadTouchId(byte id = 0)
		{
			_id = id;
		}

		#endregion

		#region Object Methods
		public override string ToString()
		{
			return _id.ToString();
		}

		#endregion

		#region Private Variables
		private byte _id;
		#endregion
	};
}
