/*
 * Declares enums for behavior tree calls: eight numbered exec groups valued 0 to 7, a system group
 * set, and four restart modes.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.behaviortree
{
	[NativeType]
	public enum ExecGroup : int
	{
		ExecGroup_00,
		ExecGroup_01,
		ExecGroup_02,
		ExecGroup_03,
		ExecGroup_04,
		ExecGroup_05,
		ExecGroup_06,
		ExecGroup_07
	}
	
	[NativeType]
	public enum SystemExecGroup : int
	{
		BTs,
		SystemExecGroupNum
	}
	
	[NativeType]
	public enum RestartType : int
	{
		ExecuteOn,
		ExecuteOff,
		UseResource,
		Ignore
	}
}
