/*
 * In the editor while hosting, fills TriggerIdNames once from the Wwise manager so the TriggerId
 * field can offer them as choices.
 */
using System.Collections.Generic;
using via;
using via.attribute;

namespace app.test
{
	[MenuCategory("Behavior/Test/Dorvitra/")]
	class TestWwiseTriggerId : Behavior
	{
		[TextEnumSelector("TriggerIdNames")]
		public string TriggerId = "";

		public List<string> TriggerIdNames;

		public override void editUpdate()
		{
			if(via.Application.Hosting)
			{
				// The null check keeps the list from being rebuilt on every edit update.
				if(TriggerIdNames == null)
				{
					TriggerIdNames = new System.Collections.Generic.List<string>();
	
					uint count = (uint)via.wwise.WwiseManager.getTriggerIdNamesCount();
					for(int i = 0; i < count; i++)
					{
						TriggerIdNames.Add(via.wwise.WwiseManager.TriggerIdNames[i]);
					}
				}
			}
		}
	}
}
