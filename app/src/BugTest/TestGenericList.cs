/*
 * On start, adds two nested Test2 items to a Test<int> list sized for one, forcing growth.
 */
using System.Collections.Generic;

namespace BugTest
{
	class TestGenericList : via.Behavior
	{
		public override void start ()
		{
			var test = new Test<int>();
			test.add();

			test.add();
		}
	}
	class Test <T>
	{
		public void add()
		{
			TestList.Add(new Test2());
		}

		List <Test2> TestList = new List <Test2>(1);

		public class Test2{}
	}
}
