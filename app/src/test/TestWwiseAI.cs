/*
 * Lists Wwise events still playing. Start subscribes to posted and end-of-event notifications that
 * add and remove entries, and update draws one line per entry; a lock guards every access to the
 * list shared by the handlers and update.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using via.timeline;

namespace app.test
{
	[MenuCategory("Behavior/Test/Dorvitra/")]
	class TestWwiseAI : Behavior
	{
		public override void start()
		{
			via.wwise.WwiseManager.PostedEvent += (postedEventInfo) =>
			{
				lock (LockObjPostedEventInfoList)
				{
					PostedEventInfoList.Add(postedEventInfo);
				}
			};

			via.wwise.WwiseManager.EndOfEvent += (requestId) =>
			{
				lock (LockObjPostedEventInfoList)
				{
					// Removes all entries with the ended request id, not just the first.
					PostedEventInfoList.RemoveAll(postedEventInfo => postedEventInfo.RequestId == requestId);
				}
			};
		}

		public override void update()
		{
			string output = "";
			uint count = 0;

			lock (LockObjPostedEventInfoList)
			{
				foreach (via.wwise.PostedEventInfo postedEventInfo in PostedEventInfoList)
				{
					// A missing target or object prints "None".
					string targetName = postedEventInfo.Target ? postedEventInfo.Target.Name.ToString() : "None";
					string gameObjectName = postedEventInfo.GameObject ? postedEventInfo.GameObject.Name.ToString() : "None";
					string eventName = via.wwise.WwiseManager.getEventIdName(postedEventInfo.EventId);
					// Lines are numbered from 0 in list order.
					output += count.ToString() + ":Target(" + targetName + "), GameObject(" + gameObjectName + "), EventId(hash:" + eventName + ")\n";
					count++;
				}
			}

			var position = new Point(50, 200);
			Color color = Color.White;
			via.gui.debug.drawString(output, position, new Size(30, 30), color);
		}

		List<via.wwise.PostedEventInfo> PostedEventInfoList = new List<via.wwise.PostedEventInfo>();
		object LockObjPostedEventInfoList = new object();
	}

}
