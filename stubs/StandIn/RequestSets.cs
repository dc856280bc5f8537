// Engine stand-in for via.physics.RequestSetCollider: its request sets, each a list of collidables
// (engine data, from scene data), their count, a set's collidables by index and a set's user data:
//   via.physics.RequestSetCollider
//     + RequestSets [UserData=new:CLASS ...]   a request set, numbered from 0 in order
//       ++ Collidables Shape=new:via.physics.SphereShape Shape.Radius=R [UserData=...]   a collidable of it
// A set or collidable index past the data answers none.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using via.physics;

namespace StandIn
{
	static class RequestSets
	{
		/// <summary>A request set of scene data.</summary>
		public sealed class Set
		{
			public RequestSetColliderUserData UserData;
			public readonly List<Collider> Collidables = new List<Collider>();
		}

		static readonly ConditionalWeakTable<object, List<Set>> sets = new ConditionalWeakTable<object, List<Set>>();

		static Set At(object self, object index)
		{
			var list = sets.GetOrCreateValue(self);
			return (uint)index < list.Count ? list[(int)(uint)index] : null;
		}

		internal static void Register()
		{
			const string rs = "via.physics.RequestSetCollider::";
			Dispatcher.On(rs + "get_RequestSets", (self, a) => sets.GetOrCreateValue(self));
			Dispatcher.On(rs + "get_NumRequestSets", (self, a) => (uint)sets.GetOrCreateValue(self).Count);
			Dispatcher.On(rs + "getNumCollidables", (self, a) => (uint)(At(self, a[0])?.Collidables.Count ?? 0));
			Dispatcher.On(rs + "getCollidable", (self, a) =>
			{
				var set = At(self, a[0]);
				return set != null && (uint)a[1] < set.Collidables.Count ? set.Collidables[(int)(uint)a[1]] : null;
			});
			Dispatcher.On(rs + "getRequestSetUserData", (self, a) => At(self, a[0])?.UserData);
		}
	}
}
