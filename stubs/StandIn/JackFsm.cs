// Engine stand-in for via.motion.MotionJackFsm: a state machine (Fsm.cs runs its states, a layer for
// a core) that plays its states' motions on another object's Motion. Its layers are its asset's
// (engine data: `+ Layer` items of the component in a scene file). While it targets an object
// (TargetGameObject), the target's Motion layers of the same numbers are jacked (Jacked, JackFrom: the
// jack fsm's object), and a state's via.motion.ActionPlayMotion (Motion.cs) plays on the target's layer;
// a target let go has its layers back. Its setCurrentState forms are the Fsm's.
using System.Collections.Generic;
using System.Linq;
using via;
using via.motion;

namespace StandIn
{
	public static class JackFsms
	{
		const string J = "via.motion.MotionJackFsm::";
		const string L = "via.motion.TreeLayer::";
		static readonly Dictionary<object, List<MotionJackFsmLayer>> layers = new Dictionary<object, List<MotionJackFsmLayer>>(ReferenceEqualityComparer.Instance);

		static List<MotionJackFsmLayer> Of(object jack)
		{
			lock (layers)
			{
				if (!layers.TryGetValue(jack, out var list))
					layers[jack] = list = new List<MotionJackFsmLayer>();
				return list;
			}
		}

		/// <summary>The object whose Motion an action or condition of this state machine reads: a jack fsm's target, else the machine's own.</summary>
		public static GameObject Target(via.fsm.ContentArg arg)
		{
			return arg.OwnerComponent is MotionJackFsm jack ? Dispatcher.Get<GameObject>(jack, J + "TargetGameObject", null) : arg.OwnerGameObject;
		}

		/// <summary>Jacks (or gives back) the target's layers that the jack fsm has.</summary>
		static void Jack(MotionJackFsm jack, GameObject target, bool on)
		{
			var motion = target?.getComponent<Motion>();
			if (motion == null)
				return;
			for (uint i = 0; i < Of(jack).Count && i < motion.getLayerCount(); i++)
				if (motion.getLayer(i) is TreeLayer layer)
				{
					Dispatcher.Keep(layer, L + "Jacked", on);
					Dispatcher.Keep(layer, L + "JackFrom", on ? jack.GameObject : null);
				}
		}

		internal static void Register()
		{
			Dispatcher.On(J + "getLayerCount", (self, a) => (uint)Of(self).Count);
			Dispatcher.On(J + "setLayerCount", (self, a) =>
			{
				var list = Of(self);
				while (list.Count > (uint)a[0])
					list.RemoveAt(list.Count - 1);
				while (list.Count < (uint)a[0])
					list.Add(new MotionJackFsmLayer());
				return null;
			});
			Dispatcher.On(J + "getLayer", (self, a) => (uint)a[0] < Of(self).Count ? Of(self)[(int)(uint)a[0]] : null);
			Dispatcher.On(J + "setLayer", (self, a) =>
			{
				if ((uint)a[0] < Of(self).Count)
					Of(self)[(int)(uint)a[0]] = (MotionJackFsmLayer)a[1];
				return null;
			});
			Dispatcher.On(J + "set_TargetGameObject", (self, a) =>
			{
				var jack = (MotionJackFsm)self;
				Jack(jack, Dispatcher.Get<GameObject>(self, J + "TargetGameObject", null), false);
				Dispatcher.Keep(self, J + "TargetGameObject", a[0]);
				Jack(jack, (GameObject)a[0], true);
				return null;
			});
			foreach (string name in new[] { "setCurrentState", "setCurrentStateFullName" })
				Dispatcher.On(J + name, (self, a) => Dispatcher.Call<object>("via.fsm.Fsm::" + name, self, a));
		}
	}
}
