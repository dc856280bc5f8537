/*
 * An editor action that sets the Wwise driver's language to CurrentLanguage, Japanese by default.
 */
using via;
using via.attribute;
using via.timeline;

namespace app.test
{
	[MenuCategory("Behavior/Test/Dorvitra/")]
	class TestWwiseSetLanguage : Behavior
	{
		[Action]
		public void setLanguage()
		{
			via.wwise.WwiseDriver.Language = CurrentLanguage;
		}

		public Language CurrentLanguage = Language.Japanese;
	}
}
