/*
 * Contract with one update method and three read-only boolean state properties.
 */
using via.attribute;

namespace via.behaviortree
{
	[NativeType]
	public interface IBehaviorTreeDataBridge
	{
		void update();
		bool Valid
		{
			get;
		}
		bool Empty
		{
			get;
		}
		bool Update
		{
			get;
		}
	}
}
