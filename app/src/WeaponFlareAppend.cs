/*
 * Shows a looping smoke effect on a flare while it is equipped: equipping activates the loop,
 * unequipping clears it, and update ticks it every frame.
 */
using via;
using via.attribute;
using app.SequenceTrackObject;

namespace app
{
	public class WeaponFlareAppend : DoomsBehavior
	{
		private static readonly EffectID SmokeEffectID = new EffectID(0, 0);

		private WeaponItem WeaponItem;
		private ObjectEffectManager ObjectEffectManager;

		private PlayerUtil.LoopEffectController Smoke;

		protected override void doAwake()
		{
			base.doAwake();

			gatherComponents();

			// Built after gatherComponents so that it receives the effect manager found there.
			Smoke = new PlayerUtil.LoopEffectController(ObjectEffectManager, SmokeEffectID);

			if (WeaponItem != null)
			{
				WeaponItem.OnEquipHandler += onOnEquip;
				WeaponItem.OffEquipHandler += onOffEquip;
			}
		}

		public override void update()
		{
			base.update();

			Smoke.update();
		}

		protected override void doOnDestroy()
		{
			base.doOnDestroy();

			releaseComponents();
		}

		public void light()
		{
		}

		public void extinguish()
		{
		}

		private void onOnEquip()
		{
			Smoke.activate();
		}

		private void onOffEquip()
		{
			// Clearing rather than deactivating removes the smoke at once when the flare is put
			// away.
			Smoke.clear();
		}

		private void gatherComponents()
		{
			WeaponItem = GameObject.getComponent<WeaponItem>();
			ObjectEffectManager = GameObject.getComponent<ObjectEffectManager>();
		}

		private void releaseComponents()
		{
			WeaponItem = null;
			ObjectEffectManager = null;
		}
	}
}
