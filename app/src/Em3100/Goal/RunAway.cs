/*
 * Goal marked Obsolete: its precondition always returns false, and processOwn finishes at once.
 */
using System;
using app.AI;

namespace app.Em3100.Goal
{
	[Obsolete]
	public class RunAway : Base
	{
		public override bool precondition()
		{
			return false;
		}
		protected override bool processOwn()
		{
			return true;
		}
	}
}
