/*
 * Touch sample pairing a Float2 position with a uint contact ID behind plain get/set properties.
 * == and != both look at the position, through Float2's exact float comparison, and at the ID; !=
 * is written as the exact negation of ==.
 */
using System.Runtime.InteropServices;
using via;
using via.attribute;
using via.hid;

namespace via.hid
{
	/// <summary>
	///	HMDのタッチ情報
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 16)]
  [NativeType]
  public struct TouchInfo
  {
    public static bool operator==(TouchInfo lhs, TouchInfo rhs)
    {
      return lhs.position == rhs.position &&
             lhs.id == rhs.id;
    }

    public static bool operator!=(TouchInfo lhs, TouchInfo rhs)
    {
      return lhs.position != rhs.position ||
             lhs.id != rhs.id;
    }

    /// <summary>
    /// 座標(insideをtrueにしたグライフィックコンテキストのサイズを利用)
    /// </summary>
    public Float2 Position { get { return position; } set { position = value; } }
    /// <summary>
    /// 接触ID
    /// </summary>
    public uint Id { get { return id; } set { id = value; }}

    private Float2 position;
    private uint id;
  }
}
