/*
 * Adds a camera-space overlay for glasses worn by the player. Awake instantiates the overlay
 * prefab three times, once for the flat view and once for each VR eye, hides the copies and binds
 * their timelines; entering an inventory reparents them under the owner's camera. lateUpdate
 * copies the owner's glasses-scope flag to the overlays and the glasses mesh, then plays the
 * enter, washed-enter or leave timeline whenever the in-shower-while-scoped state changes. The
 * first scoped shower visit marks the glasses washed and switches the item parameters, and later
 * visits use the washed timeline.
 */
using via;
using via.attribute;
using via.render;
using app.SequenceTrackObject;
using app.vr;

namespace app
{
	[UpdateOrder(20)]
	public class WeaponGlassesAppend : DoomsBehavior
	{
		/// <summary>
		/// Per-eye offsets under the camera; they differ only in the sign of x, mirroring left and
		/// right.
		/// </summary>
		private static readonly vec3 VrLeftGlassesPosition = new vec3(0.03f, -0.005f, -0.098f);
		private static readonly vec3 VrRightGlassesPosition = new vec3(-0.03f, -0.005f, -0.098f);

		/// <summary>
		/// Indices into ItemParamSwitcher's parameter sets; Washed is applied once, on the first
		/// scoped shower entry.
		/// </summary>
		private static class ItemParamIndex
		{
			public const int Default = 0;
			public const int Washed = 1;
		}

		/// <summary>
		/// Timeline indices on each overlay's TimeLineContainer; each transition stops the other
		/// two before it kicks its own.
		/// </summary>
		private static class TimelineIndex
		{
			public const int EnterShowerArea = 0;
			public const int LeaveShowerArea = 1;
			public const int EnterShowerArea_Washed = 2;
		}

		private Item Item;
		private ItemParamSwitcher ItemParamSwitcher;
		private Mesh Mesh;

		private IPlayerStatus PlayerStatus;


		[Description("カメラエフェクトプレハブ")]
		[DataMember]
		private Prefab CameraEffectPrefab;
		/// <summary>
		/// Flat-view overlay and its timelines; the two Vr pairs below are per-eye copies of the
		/// same prefab.
		/// </summary>
		private GameObject CameraEffectGameObject;
		private TimeLineContainer CameraEffectTimeLineContainer;
		private GameObject VrLeftCameraEffectGameObject;
		private TimeLineContainer VrLeftCameraEffectTimeLineContainer;
		private GameObject VrRightCameraEffectGameObject;
		private TimeLineContainer VrRightCameraEffectTimeLineContainer;

		/// <summary>
		/// Once set, this stays true; nothing in this class sets it back.
		/// </summary>
		private bool IsWashed;
		/// <summary>
		/// Last scope state applied, compared on each lateUpdate so that changes are applied only
		/// when the state flips.
		/// </summary>
		private bool IsGlassesScopeEnabled;
		/// <summary>
		/// True only while the owner is in a shower area and the scope is on.
		/// </summary>
		private bool IsInShowerArea;

		protected override void doAwake()
		{
			base.doAwake();

			gatherComponents();

			// Without a valid prefab no overlay is created, and the timeline containers stay null.
			if (CameraEffectPrefab != null && CameraEffectPrefab.Valid)
			{
				CameraEffectGameObject = CameraEffectPrefab.instantiate(vec3.Zero);
				if (CameraEffectGameObject != null)
				{
					// Parented to the glasses until onInsertInventory moves it under the camera,
					// and started inactive so nothing shows until the scope is enabled.
					Util.connectParent(GameObject, CameraEffectGameObject);
					Util.setActive(CameraEffectGameObject, false);

					CameraEffectTimeLineContainer = CameraEffectGameObject.getComponent<TimeLineContainer>();
					if (CameraEffectTimeLineContainer != null)
					{
						CameraEffectTimeLineContainer.requestBindAll(CameraEffectGameObject);
					}
				}

				VrLeftCameraEffectGameObject = CameraEffectPrefab.instantiate(vec3.Zero);
				if (VrLeftCameraEffectGameObject != null)
				{
					Util.connectParent(GameObject, VrLeftCameraEffectGameObject);
					Util.setActive(VrLeftCameraEffectGameObject, false);

					VrLeftCameraEffectTimeLineContainer = VrLeftCameraEffectGameObject.getComponent<TimeLineContainer>();
					if (VrLeftCameraEffectTimeLineContainer != null)
					{
						VrLeftCameraEffectTimeLineContainer.requestBindAll(VrLeftCameraEffectGameObject);
					}
				}

				VrRightCameraEffectGameObject = CameraEffectPrefab.instantiate(vec3.Zero);
				if (VrRightCameraEffectGameObject != null)
				{
					Util.connectParent(GameObject, VrRightCameraEffectGameObject);
					Util.setActive(VrRightCameraEffectGameObject, false);

					VrRightCameraEffectTimeLineContainer = VrRightCameraEffectGameObject.getComponent<TimeLineContainer>();
					if (VrRightCameraEffectTimeLineContainer != null)
					{
						VrRightCameraEffectTimeLineContainer.requestBindAll(VrRightCameraEffectGameObject);
					}
				}
			}

			if (Item != null)
			{
				Item.registerInsertInventoryProcess(onInsertInventory);
			}
		}

		public override void lateUpdate()
		{
			base.lateUpdate();

			// The scope follows the owner's look through the glasses (its UseGlasses motion).
			if (PlayerStatus != null && PlayerStatus.isGlassesScopeEnabled != IsGlassesScopeEnabled)
			{
				setGlassesScopeEnabled(PlayerStatus.isGlassesScopeEnabled);
			}

			// Turning the scope off counts as leaving the shower: this is false even inside the
			// area, so the leave timeline plays.
			var isInShowerArea = (PlayerStatus != null ? PlayerStatus.isInShowerArea : false) && IsGlassesScopeEnabled;
			if (IsInShowerArea != isInShowerArea)
			{
				IsInShowerArea = isInShowerArea;
				if (IsInShowerArea)
				{
					// Glasses that are already washed play only the washed-enter timeline and
					// return early, skipping the parameter switch and the IsWashed update.
					if (IsWashed)
					{
						if (CameraEffectTimeLineContainer != null)
						{
							CameraEffectTimeLineContainer.requestStopByIndex(TimelineIndex.EnterShowerArea);
							CameraEffectTimeLineContainer.requestStopByIndex(TimelineIndex.LeaveShowerArea);
							CameraEffectTimeLineContainer.requestKickByIndex(TimelineIndex.EnterShowerArea_Washed);
						}

						if (VrLeftCameraEffectTimeLineContainer != null)
						{
							VrLeftCameraEffectTimeLineContainer.requestStopByIndex(TimelineIndex.EnterShowerArea);
							VrLeftCameraEffectTimeLineContainer.requestStopByIndex(TimelineIndex.LeaveShowerArea);
							VrLeftCameraEffectTimeLineContainer.requestKickByIndex(TimelineIndex.EnterShowerArea_Washed);
						}

						if (VrRightCameraEffectTimeLineContainer != null)
						{
							VrRightCameraEffectTimeLineContainer.requestStopByIndex(TimelineIndex.EnterShowerArea);
							VrRightCameraEffectTimeLineContainer.requestStopByIndex(TimelineIndex.LeaveShowerArea);
							VrRightCameraEffectTimeLineContainer.requestKickByIndex(TimelineIndex.EnterShowerArea_Washed);
						}
						return;
					}

					// First scoped entry: switch to the washed parameters, play the normal enter
					// timeline, then mark the glasses washed so the next entry takes the branch
					// above.
					switchItemParameter(ItemParamIndex.Washed);

					if (CameraEffectTimeLineContainer != null)
					{
						CameraEffectTimeLineContainer.requestStopByIndex(TimelineIndex.LeaveShowerArea);
						CameraEffectTimeLineContainer.requestStopByIndex(TimelineIndex.EnterShowerArea_Washed);
						CameraEffectTimeLineContainer.requestKickByIndex(TimelineIndex.EnterShowerArea);
					}

					if (VrLeftCameraEffectTimeLineContainer != null)
					{
						VrLeftCameraEffectTimeLineContainer.requestStopByIndex(TimelineIndex.LeaveShowerArea);
						VrLeftCameraEffectTimeLineContainer.requestStopByIndex(TimelineIndex.EnterShowerArea_Washed);
						VrLeftCameraEffectTimeLineContainer.requestKickByIndex(TimelineIndex.EnterShowerArea);
					}

					if (VrRightCameraEffectTimeLineContainer != null)
					{
						VrRightCameraEffectTimeLineContainer.requestStopByIndex(TimelineIndex.LeaveShowerArea);
						VrRightCameraEffectTimeLineContainer.requestStopByIndex(TimelineIndex.EnterShowerArea_Washed);
						VrRightCameraEffectTimeLineContainer.requestKickByIndex(TimelineIndex.EnterShowerArea);
					}

					IsWashed = true;
				}
				else
				{
					// Leaving plays the same timeline whether or not the glasses were washed.
					if (CameraEffectTimeLineContainer != null)
					{
						CameraEffectTimeLineContainer.requestStopByIndex(TimelineIndex.EnterShowerArea);
						CameraEffectTimeLineContainer.requestStopByIndex(TimelineIndex.EnterShowerArea_Washed);
						CameraEffectTimeLineContainer.requestKickByIndex(TimelineIndex.LeaveShowerArea);
					}

					if (VrLeftCameraEffectTimeLineContainer != null)
					{
						VrLeftCameraEffectTimeLineContainer.requestStopByIndex(TimelineIndex.EnterShowerArea);
						VrLeftCameraEffectTimeLineContainer.requestStopByIndex(TimelineIndex.EnterShowerArea_Washed);
						VrLeftCameraEffectTimeLineContainer.requestKickByIndex(TimelineIndex.LeaveShowerArea);
					}

					if (VrRightCameraEffectTimeLineContainer != null)
					{
						VrRightCameraEffectTimeLineContainer.requestStopByIndex(TimelineIndex.EnterShowerArea);
						VrRightCameraEffectTimeLineContainer.requestStopByIndex(TimelineIndex.EnterShowerArea_Washed);
						VrRightCameraEffectTimeLineContainer.requestKickByIndex(TimelineIndex.LeaveShowerArea);
					}
				}
			}

		}


		/// <summary>
		/// The overlays were instantiated in doAwake and may have been reparented under the owner's
		/// camera, so they are destroyed explicitly before the references are dropped.
		/// </summary>
		protected override void doOnDestroy()
		{
			base.doOnDestroy();

			if (CameraEffectGameObject != null)
			{
				GameObject.destroy(CameraEffectGameObject);
			}

			if (VrLeftCameraEffectGameObject != null)
			{
				GameObject.destroy(VrLeftCameraEffectGameObject);
			}

			if (VrRightCameraEffectGameObject != null)
			{
				GameObject.destroy(VrRightCameraEffectGameObject);
			}

			releaseComponents();
		}

		/// <summary>
		/// In stereo VR mode only the two eye overlays are toggled, otherwise only the flat one.
		/// The glasses mesh stops its default draw while the scope shows, and the flag is recorded
		/// for the change check in lateUpdate.
		/// </summary>
		public void setGlassesScopeEnabled(bool enabled)
		{
			if (app.vr.VrManager.IsStereoModeWithInstanceCheck)
			{
				Util.setActive(VrLeftCameraEffectGameObject, enabled);
				Util.setActive(VrRightCameraEffectGameObject, enabled);
			}
			else
			{
				Util.setActive(CameraEffectGameObject, enabled);
			}

			if (Mesh != null)
			{
				Mesh.DrawDefault = !enabled;
			}

			IsGlassesScopeEnabled = enabled;
		}

		private void onInsertInventory(Inventory ownerInventory)
		{

			// While this is null, lateUpdate leaves the scope unchanged and treats the owner as
			// outside any shower area.
			PlayerStatus = Util.getCharacterStatus<IPlayerStatus>(ownerInventory.GameObject);

			// Reparenting happens only if the flat overlay exists and the owner has a PlayerCamera
			// with a camera.
			if (CameraEffectGameObject != null)
			{
				var playerCamera = ownerInventory.GameObject.getComponent<PlayerCamera>();
				if (playerCamera != null)
				{
					var playerCameraObject = playerCamera.camera;
					if (playerCameraObject != null)
					{
						Util.connectParent(playerCameraObject.GameObject, CameraEffectGameObject);
						CameraEffectGameObject.Transform.LocalPosition = new vec3(0, 0.002f, -0.065f);
						// All three overlays are turned 180 degrees. The eye copies are also
						// scaled to 0.6 and placed at the mirrored per-eye offsets.
						CameraEffectGameObject.Transform.LocalRotation = quaternion.makeRotationRollPitchYaw(0, math.deg2rad(180.0f), 0.0f);
						Util.connectParent(playerCameraObject.GameObject, VrLeftCameraEffectGameObject);
						VrLeftCameraEffectGameObject.Transform.LocalPosition = VrLeftGlassesPosition;
						VrLeftCameraEffectGameObject.Transform.LocalRotation = quaternion.makeRotationRollPitchYaw(0, math.deg2rad(180.0f), 0.0f);
						VrLeftCameraEffectGameObject.Transform.LocalScale = new vec3(0.6f, 0.6f, 0.6f);

						Util.connectParent(playerCameraObject.GameObject, VrRightCameraEffectGameObject);
						VrRightCameraEffectGameObject.Transform.LocalPosition = VrRightGlassesPosition;
						VrRightCameraEffectGameObject.Transform.LocalRotation = quaternion.makeRotationRollPitchYaw(0, math.deg2rad(180.0f), 0.0f);
						VrRightCameraEffectGameObject.Transform.LocalScale = new vec3(0.6f, 0.6f, 0.6f);
					}
				}
			}
		}

		/// <summary>
		/// The mesh is taken from this object itself, not from its children; setGlassesScopeEnabled
		/// hides it.
		/// </summary>
		private void gatherComponents()
		{
			Item = GameObject.getComponent<Item>();
			ItemParamSwitcher = GameObject.getComponent<ItemParamSwitcher>();
			Mesh = GameObject.getComponent<Mesh>();
		}

		private void releaseComponents()
		{
			Item = null;
			ItemParamSwitcher = null;
			Mesh = null;
			PlayerStatus = null;
		}

		/// <summary>
		/// The parameter change is skipped when there is no switcher.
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
