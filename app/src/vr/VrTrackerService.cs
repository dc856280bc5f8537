/*
 * Owns one HMD tracker and one gamepad tracker, created with the service, and advances both after
 * the base update, HMD first.
 */
using via;

namespace app.vr
{
	public sealed class VrTrackerService : VrServiceBase<VrTrackerService>, IVrSingletonServiceAutoCreationAttribute, IVrAttribute
	{
		private HMDTracker _HMD = new HMDTracker();

		public HMDTracker HMD => _HMD;

		private GamePadTracker _GamePad = new GamePadTracker();

		public GamePadTracker GamePad => _GamePad;

		public override bool Enabled => true;

		public override void update()
		{
			base.update();
			HMD.update();
			GamePad.update();
		}
	}

}
