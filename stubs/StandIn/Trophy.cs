// Engine stand-in for the platform's achievement (trophy) service, via.network.Achievement: the
// service object via.network.Core.newAchievement gives, the id lists the game fills, and reqWrite,
// which unlocks the listed achievements for a user. Each write is traced ("achievement: unlock N for
// user U") and answers a request; the achievements unlocked are kept for the run.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace StandIn
{
	public static class Trophy
	{
		static readonly ConditionalWeakTable<object, List<int>> lists = new ConditionalWeakTable<object, List<int>>();

		/// <summary>The achievement numbers unlocked in this run, in order.</summary>
		public static readonly List<int> Unlocked = new List<int>();

		internal static void Register()
		{
			const string list = "via.network.Achievement+IdList::";
			Dispatcher.On("via.network.Core::newAchievement", (self, a) => new via.network.AchievementWin64());
			Dispatcher.On(list + "add", (self, a) => { lists.GetOrCreateValue(self).Add((int)a[0]); return null; });
			Dispatcher.On(list + "remove", (self, a) => { lists.GetOrCreateValue(self).Remove((int)a[0]); return null; });
			Dispatcher.On(list + "clear", (self, a) => { lists.GetOrCreateValue(self).Clear(); return null; });
			Dispatcher.On(list + "contains", (self, a) => lists.GetOrCreateValue(self).Contains((int)a[0]));
			Dispatcher.On("via.network.Achievement::reqWrite", (self, a) =>
			{
				foreach (int no in lists.GetOrCreateValue(a[1]).Where(no => !Unlocked.Contains(no)))
				{
					Unlocked.Add(no);
					Trace.Write("achievement", $"unlock {no} for user {a[0]}");
				}
				return new via.network.utility.Request();
			});
		}
	}
}
