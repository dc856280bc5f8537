/*
 * Returns the platform's initial user index for the demo's controller code.
 */
using app;
using app.fsm;
using via;
using via.attribute;
using via.hid;

namespace AppE3
{
	public static class E3UserManager
	{
		public static UserIndex UserIndex
		{
			get
			{
				return UserService.InitialUserIndex;
			}
		}
	}
}
