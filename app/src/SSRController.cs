/*
 * Chooses the SSRControl type each late update from a count of the SSR default zones the camera is
 * in: Default while the count is positive, Additive otherwise. Zones report entry and exit through
 * the notify methods, which change the count atomically.
 */
using System.Threading;
using via.render;

namespace app {
	public class SSRController : DoomsBehavior {
		private SSRControl SSRControl = null;

		private int EnterSSRDefaultZoneCount = 0;

		/// <summary>
		/// A count rather than a flag handles overlapping zones: entering two and leaving one
		/// leaves 1, which is still Default.
		/// </summary>
		private bool isInSSRDefaultZone { get { return 0 < EnterSSRDefaultZoneCount; } }

		protected override void doAwake()
		{
			base.doAwake();
			gatherComponents();
		}

		protected override void doStart()
		{
			base.doStart();
		}

		public override void lateUpdate()
		{
			base.lateUpdate();

			applyData();
		}

		protected override void doOnDestroy()
		{
			base.doOnDestroy();
			releaseComponents();
		}

		public void resetControl()
		{
			// Clears all zone entries at once, so the type returns to Additive on the next late
			// update.
			EnterSSRDefaultZoneCount = 0;
		}

		public void notifyEnterSSRDefaultZone()
		{
			Interlocked.Increment( ref EnterSSRDefaultZoneCount );
		}

		public void notifyExitSSRDefaultZone()
		{
			Interlocked.Decrement( ref EnterSSRDefaultZoneCount );
		}

		private void gatherComponents()
		{
			SSRControl = GameObject.getComponent<SSRControl>();
		}

		private void releaseComponents()
		{
			SSRControl = null;
		}

		private void applyData()
		{
			if (SSRControl == null) {
				return;
			}

			// EnterSSRDefaultZoneの情報から設定
			if (isInSSRDefaultZone) {
				SSRControl.Type = SSRControl.SSRControlType.Default;
			} else {
				SSRControl.Type = SSRControl.SSRControlType.Additive;
			}
		}
	}
}
