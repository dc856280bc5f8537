// Engine stand-in for the platform store, via.store.Native: the PC store client is there (stStore)
// and its game overlay opens on the game's page (stStoreActivateGameOverlay). The store answers
// unpaid: the overlay closes with nothing bought, traced ("store: overlay for app N closed unpaid").
// Paid is false; only a test's own call may set it.

namespace StandIn
{
	public static class Store
	{
		/// <summary>Whether a purchase goes through; false, as the store stand-in answers unpaid.</summary>
		public static bool Paid;

		internal static void Register()
		{
			Dispatcher.On("via.store.Native::hasInstance", (self, a) => true);
			Dispatcher.On("via.store.Native::stStore", (self, a) => true);
			Dispatcher.On("via.store.Native::stStoreActivateGameOverlay", (self, a) =>
			{
				Trace.Write("store", $"overlay for app {a[0]} closed {(Paid ? "paid" : "unpaid")}");
				return null;
			});
		}
	}
}
