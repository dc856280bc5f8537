/*
 * Declares four ordered values, 0 to 3, from Start through End.
 */
using via.attribute;

namespace via.behaviortree.action
{
	[NativeType]
	public enum DataSetOn : int
	{
		Start,
		Update,
		NodeEndNotified,
		End
	}
}
