using System;
using via.attribute;

namespace via.clr
{
	/// <summary>
	/// A value of the script VM handed to a network prefab's callbacks (RemotePrefab.OnNtcInstantiate).
	/// </summary>
	[NativeType]
	public struct Variable
	{
	}
}
