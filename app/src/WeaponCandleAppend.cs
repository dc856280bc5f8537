/*
 * Gives a carried candle a lit state. light starts a looping flame effect and switches the item to
 * its lighted parameter set, and extinguish reverses both. While lit, update adds manual attack
 * collision request 0 every frame. Once the item enters an inventory, the owner's player order
 * calls extinguish when the owner is in a shower area, and doOnDestroy removes that registration.
 */
using via;
using via.attribute;
using app.SequenceTrackObject;

namespace app
{
	public class WeaponCandleAppend : DoomsBehavior
	{
		private static readonly EffectID LightingEffectID = new EffectID(0, 0);
		private static readonly EffectID ExtinguishEffectID = new EffectID(0, 1);

		/// <summary>
		/// Request ID passed to HitController on each lit frame.
		/// </summary>
		private static class CollisionRequestID
		{
			public const uint Attack = 0;
		}

		/// <summary>
		/// Indices into ItemParamSwitcher's parameter sets.
		/// </summary>
		private static class ItemParamIndex
		{
			public const int Default = 0;
			public const int Lighted = 1;
		}

		private Item Item;
		private WeaponItem WeaponItem;
		private ItemParamSwitcher ItemParamSwitcher;
		private ObjectEffectManager ObjectEffectManager;
		private Collision.HitController HitController;

		/// <summary>
		/// Set when the candle enters an inventory and kept so that doOnDestroy can unregister the
		/// same callback.
		/// </summary>
		private IPlayerOrder PlayerOrder;

		private PlayerUtil.LoopEffectController Lighting;
		private PlayerUtil.OneShotEffectController Extinguish;

		private bool IsLighted;

		protected override void doAwake()
		{
			base.doAwake();

			gatherComponents();

			Lighting = new PlayerUtil.LoopEffectController(ObjectEffectManager, LightingEffectID);
			Extinguish = new PlayerUtil.OneShotEffectController(ObjectEffectManager, ExtinguishEffectID);

			if (Item != null)
			{
				Item.registerInsertInventoryProcess(onInsertInventory);
			}

			if (WeaponItem != null)
			{
				WeaponItem.OffEquipHandler += onOffEquip;
			}
		}

		public override void update()
		{
			base.update();

			Lighting.update();
			Extinguish.update();

			// A request is added on every frame, so the attack stays live only while IsLighted is
			// true.
			if (IsLighted && HitController != null)
			{
				HitController.addManualRequest(CollisionRequestID.Attack);
			}
		}

		protected override void doOnDestroy()
		{
			base.doOnDestroy();

			if (PlayerOrder != null)
			{
				PlayerOrder.unregisterInShowerAreaProcess(onInShowerArea);
			}

			releaseComponents();
		}

		/// <summary>
		/// A second light call returns early, so the effect is not activated again.
		/// </summary>
		public void light()
		{
			if (IsLighted)
			{
				return;
			}

			Lighting.activate();
			switchItemParameter(ItemParamIndex.Lighted);

			IsLighted = true;
		}

		public void extinguish()
		{
			if (!IsLighted)
			{
				return;
			}

			// While the object updates, the flame fades out and the extinguish effect plays.
			// Otherwise the loop is cleared outright and no extinguish effect is played.
			if (GameObject.Update)
			{
				Lighting.deactivate();
				Extinguish.call();
			}
			else
			{
				Lighting.clear();
			}

			switchItemParameter(ItemParamIndex.Default);

			IsLighted = false;
		}

		private void onInsertInventory(Inventory ownerInventory)
		{
			// The owner comes from the inventory's GameObject; if it has no player order, nothing
			// is registered.
			PlayerOrder = Util.getCharacterOrder<IPlayerOrder>(ownerInventory.GameObject);
			if (PlayerOrder != null)
			{
				PlayerOrder.registerInShowerAreaProcess(onInShowerArea);
			}
		}

		/// <summary>
		/// Cuts short a playing extinguish effect when the candle is unequipped; the lit state
		/// itself is left unchanged.
		/// </summary>
		private void onOffEquip()
		{
			Extinguish.clear();
		}

		private void onInShowerArea()
		{
			extinguish();
		}

		private void gatherComponents()
		{
			Item = GameObject.getComponent<Item>();
			WeaponItem = GameObject.getComponent<WeaponItem>();
			ItemParamSwitcher = GameObject.getComponent<ItemParamSwitcher>();
			ObjectEffectManager = GameObject.getComponent<ObjectEffectManager>();
			HitController = GameObject.getComponent<Collision.HitController>();
		}

		private void releaseComponents()
		{
			Item = null;
			WeaponItem = null;
			ItemParamSwitcher = null;
			ObjectEffectManager = null;
			HitController = null;

			PlayerOrder = null;
		}

		/// <summary>
		/// Without a switcher the parameter change is skipped, but the lit state still changes.
		/// </summary>
		private void switchItemParameter(int index)
		{
			if (ItemParamSwitcher != null)
			{
				ItemParamSwitcher.setSwitch(index);
			}
		}
	}
}
