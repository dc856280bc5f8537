using System.Collections.Generic;
using via;

namespace app.Em3000
{
	/// <summary>
	/// The motion steps of a corpse bag, in the order Em8000CorpsebagManager plays them: it
	/// starts at Params[0] and moves on one index at a time until the last.
	/// </summary>
	public class Em8000CorpsebagMotionParameters : UserData
	{
		[via.attribute.DataMember]
		public List<Em8000MotionParameter> Params = new List<Em8000MotionParameter>();
	}
}
