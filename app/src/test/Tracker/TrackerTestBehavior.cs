using via.hid;

namespace app.Test.Tracker
{
	/// <summary>
	/// Trackerテスト用Behavior基底
	/// </summary>
	internal abstract class TrackerTestBehavior : TestBehavior
	{
	}
}
