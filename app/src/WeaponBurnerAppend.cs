/*
 * Drives the flame gun's effects and sounds from the WeaponGun's equip, shoot-start, shoot-end and
 * reload-motion events. Each event switches a fixed set of one-shot and looping effect controllers
 * plus a material fade helper, and update advances all of them every frame. A shot that starts
 * with an empty magazine plays only the empty-radiation effect and restarts a short timer; while
 * it runs, update registers hit request set 0 on the collider. Unequipping clears every effect and
 * forces the timer over.
 */
using System;
using via;
using via.attribute;
using via.render;
using via.physics;
using app.SequenceTrackObject;

namespace app
{
	public class WeaponBurnerAppend : DoomsBehavior
	{
		/// <summary>
		/// Hash of the motion tag that processReload uses to hook reload motions.
		/// </summary>
		private static class MotionTag
		{
			public static readonly uint Reload = MotionDelegate.makeHash("Reload");
		}

		/// <summary>
		/// Each ID is handed to exactly one effect controller built in doAwake; all share the first
		/// value 0 and differ in the second.
		/// </summary>
		private static readonly EffectID MuzzleEffectID = new EffectID(0, 0);
		private static readonly EffectID FlameRadiationEffectID = new EffectID(0, 1);
		private static readonly EffectID FlameOffEffectID = new EffectID(0, 2);
		private static readonly EffectID FlameOnEffectID = new EffectID(0, 3);
		private static readonly EffectID FlameRadiationEndEffectID = new EffectID(0, 4);
		private static readonly EffectID EmptyRadiationEffectID = new EffectID(0, 5);
		private static readonly EffectID FlameRadiationLightEffectID = new EffectID(0, 6);

		/// <summary>
		/// Fades the flame mesh's first material in and out. On activation it waits
		/// ActiveDelayFrame, then ramps ValueF from 0 to 1 over ActiveAnimationFrame. On
		/// deactivation it ramps from 1 to 2 over DeactiveAnimationFrame and hides the mesh at the
		/// end. The frame counters advance by Application.DeltaTime on each update.
		/// </summary>
		private class FlameMaterialController
		{
			/// <summary>
			/// Example with DeltaTime 1 per update: after activate nothing is shown for 10 updates,
			/// and ValueF reaches 1 after 15.
			/// </summary>
			private const float ActiveDelayFrame = 10.0f;
			private const float ActiveAnimationFrame = 5.0f;
			private const float DeactiveAnimationFrame = 5.0f;

			private GameObject GameObject;
			private MaterialParam MaterialParam;

			private bool IsActive;
			private float ActiveElapsedFrame;
			/// <summary>
			/// Starts at the full fade-out length, so a new controller is already in the finished,
			/// hidden state (t = 1, ValueF 2, DrawSelf false) rather than mid-fade.
			/// </summary>
			private float DeactiveElapsedFrame = DeactiveAnimationFrame;

			public FlameMaterialController(GameObject gameObject, MaterialParam materialParam)
			{
				GameObject = gameObject;
				MaterialParam = materialParam;
			}

			/// <summary>
			/// Guarded so that repeated activate calls do not restart the delay.
			/// </summary>
			public void activate()
			{
				if (!IsActive)
				{
					IsActive = true;
					ActiveElapsedFrame = 0.0f;
				}
			}

			/// <summary>
			/// Only an active controller restarts the fade-out; a second deactivate keeps the
			/// current fade progress.
			/// </summary>
			public void deactivate()
			{
				if (IsActive)
				{
					IsActive = false;
					DeactiveElapsedFrame = 0.0f;
				}
			}

			/// <summary>
			/// Snaps to the hidden state without a fade: on the next update t = 1 gives ValueF 2
			/// and DrawSelf false.
			/// </summary>
			public void clear()
			{
				IsActive = false;
				ActiveElapsedFrame = 0.0f;
				DeactiveElapsedFrame = DeactiveAnimationFrame;
			}

			public void update()
			{
				// Both stay null when no child mesh with a material was found in gatherComponents;
				// then nothing is animated.
				if (GameObject == null || MaterialParam == null)
				{
					return;
				}

				var updateFrame = Application.DeltaTime;

				// Each counter stops advancing once it passes its end, so it cannot grow without
				// bound; any overshoot of one step is absorbed by the clamps below.
				if (ActiveElapsedFrame < ActiveDelayFrame + ActiveAnimationFrame)
				{
					ActiveElapsedFrame += updateFrame;
				}

				if (DeactiveElapsedFrame < DeactiveAnimationFrame)
				{
					DeactiveElapsedFrame += updateFrame;
				}

				// Until the delay has passed, even an active controller takes the else branch.
				// After a full fade-out DeactiveElapsedFrame is 5, so t = 1 and the mesh stays
				// hidden during the delay.
				if (IsActive && ActiveDelayFrame <= ActiveElapsedFrame)
				{
					// Example: ActiveElapsedFrame 12.5 gives t = (12.5 - 10) / 5 = 0.5, so ValueF
					// is 0.5 and the mesh is drawn.
					var t = math.clamp((ActiveElapsedFrame - ActiveDelayFrame) / ActiveAnimationFrame, 0.0f, 1.0f);

					MaterialParam.ValueF = math.lerp(0.0f, 1.0f, t);
					// At t exactly 0 the mesh stays hidden.
					GameObject.DrawSelf = 0.0f < t;
				}
				else
				{
					// Example: 2.5 frames after deactivate, t = 0.5 gives ValueF 1.5 and the mesh
					// is still drawn; at 5 frames it is hidden.
					var t = math.clamp(DeactiveElapsedFrame / DeactiveAnimationFrame, 0.0f, 1.0f);

					MaterialParam.ValueF = math.lerp(1.0f, 2.0f, t);
					GameObject.DrawSelf = t < 1.0f;
				}
			}
		}

		/// <summary>
		/// Length in seconds of the hit-request window after an empty shot.
		/// </summary>
		private const float EmptyRadiationSec = 0.2f;

		private WeaponGun WeaponGun;
		private RequestSetCollider RequestSetCollider;
		private TinyTimer EmptyRadiationTimer = new TinyTimer();
		private ObjectEffectManager ObjectEffectManager;

		private GameObject FlameObject;
		private MaterialParam FlameMaterialParam;

		private PlayerUtil.OneShotEffectController Muzzle;
		private PlayerUtil.LoopEffectController FlameRadiation;
		private PlayerUtil.LoopEffectController FlameOff;
		private PlayerUtil.LoopEffectController FlameOn;
		private PlayerUtil.OneShotEffectController FlameRadiationEnd;
		private PlayerUtil.OneShotEffectController EmptyRadiation;
		private PlayerUtil.LoopEffectController FlameRadiationLight;
		private FlameMaterialController FlameMaterial;

		/// <summary>
		/// Recorded at shoot start, so onShootEnd takes the same branch even if the magazine state
		/// changed in between.
		/// </summary>
		private bool IsEmptyShoot;

		protected override void doAwake()
		{
			base.doAwake();

			// Must come first, because the controllers below capture ObjectEffectManager and the
			// flame mesh found here.
			gatherComponents();

			Muzzle = new PlayerUtil.OneShotEffectController(ObjectEffectManager, MuzzleEffectID);
			FlameRadiation = new PlayerUtil.LoopEffectController(ObjectEffectManager, FlameRadiationEffectID);
			FlameOff = new PlayerUtil.LoopEffectController(ObjectEffectManager, FlameOffEffectID);
			FlameOn = new PlayerUtil.LoopEffectController(ObjectEffectManager, FlameOnEffectID);
			FlameRadiationEnd = new PlayerUtil.OneShotEffectController(ObjectEffectManager, FlameRadiationEndEffectID);
			EmptyRadiation = new PlayerUtil.OneShotEffectController(ObjectEffectManager, EmptyRadiationEffectID);
			FlameRadiationLight = new PlayerUtil.LoopEffectController(ObjectEffectManager, FlameRadiationLightEffectID);

			FlameMaterial = new FlameMaterialController(FlameObject, FlameMaterialParam);

			// Up-timer set as over, so it stays still until an empty shot resets it; while it
			// runs, update keeps sending hit requests.
			EmptyRadiationTimer.set(EmptyRadiationSec, true, TinyTimer.Mode.Up);

			if (WeaponGun != null)
			{
				WeaponGun.OnEquipHandler += onOnEquip;
				WeaponGun.OffEquipHandler += onOffEquip;
				WeaponGun.ShootStartHandler += onShootStart;
				WeaponGun.ShootEndHandler += onShootEnd;
			}
		}

		protected override void doStart()
		{
			base.doStart();

			if (WeaponGun != null)
			{
				WeaponGun.registerMotionDelegates(processReload);
			}
		}

		public override void update()
		{
			base.update();

			// Every controller is ticked each frame whatever its state, so fades and one-shots can
			// finish after the event that started them.
			Muzzle.update();
			FlameRadiation.update();
			FlameOff.update();
			FlameOn.update();
			FlameRadiationEnd.update();
			EmptyRadiation.update();
			FlameRadiationLight.update();
			FlameMaterial.update();

			// The collider is optional; without one the timer still runs but no hit request is
			// sent.
			if (!EmptyRadiationTimer.checkUpdate() && RequestSetCollider != null)
			{
				RequestSetCollider.registerRequestSet(0);
			}
		}

		protected override void doOnDestroy()
		{
			base.doOnDestroy();

			releaseComponents();
		}

		/// <summary>
		/// Attaches callbacks to motions tagged Reload. Entering a reload turns off the idle flame,
		/// and leaving it relights the idle flame only if the magazine now holds ammo.
		/// </summary>
		private void processReload(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(MotionTag.Reload);

			param.LateEnter = (MotionDelegate.HandlerArg arg) =>
			{
				FlameOff.deactivate();
			};

			param.LateExit = (MotionDelegate.HandlerArg arg) =>
			{
				if (!WeaponGun.isMagazineEmpty)
				{
					// Same clear-then-activate pair as in onOnEquip and onShootEnd.
					FlameOff.clearFinishingEffect();
					FlameOff.activate();
				}
			};
		}

		/// <summary>
		/// Equipping lights the idle flame only when there is ammo; an empty gun stays dark.
		/// </summary>
		private void onOnEquip()
		{
			if (!WeaponGun.isMagazineEmpty)
			{
				FlameOff.clearFinishingEffect();
				FlameOff.activate();
			}
		}

		/// <summary>
		/// Resets every effect, the material and the timer, so nothing lingers after the gun is put
		/// away; forceOver ends any empty-shot hit requests.
		/// </summary>
		private void onOffEquip()
		{
			callSE(1525916617);

			Muzzle.clear();
			FlameRadiation.clear();
			FlameOff.clear();
			FlameOn.clear();
			FlameRadiationEnd.clear();
			EmptyRadiation.clear();
			FlameRadiationLight.clear();
			FlameMaterial.clear();
			EmptyRadiationTimer.forceOver();
		}

		private void onShootStart()
		{
			IsEmptyShoot = WeaponGun.isMagazineEmpty;

			// An empty shot plays only the empty effect and restarts the timer, opening the
			// EmptyRadiationSec window for hit requests; a loaded shot starts the firing effects.
			if (IsEmptyShoot)
			{
				EmptyRadiation.clear();
				EmptyRadiation.call();
				EmptyRadiationTimer.reset();
			}
			else
			{
				callSE(480685770);

				Muzzle.call();
				FlameRadiation.activate();
				// While shooting, the idle flame (FlameOff) is swapped for the firing flame
				// (FlameOn).
				FlameOff.deactivate();
				FlameOn.activate();
				FlameRadiationLight.clearFinishingEffect();
				FlameRadiationLight.activate();
				FlameMaterial.activate();
			}
		}

		private void onShootEnd()
		{
			// An empty shot started no looping effect, so there is nothing to stop.
			if (!IsEmptyShoot)
			{
				callSE(2608217826);

				FlameRadiation.deactivate();
				// The idle flame comes back only when ammo remains after the burst.
				if (!WeaponGun.isMagazineEmpty)
				{
					FlameOff.clearFinishingEffect();
					FlameOff.activate();
				}
				FlameOn.deactivate();
				FlameRadiationEnd.call();
				FlameRadiationLight.deactivate();
				FlameMaterial.deactivate();
			}
		}

		/// <summary>
		/// The flame mesh is the first Mesh found in the children that has at least one material,
		/// and its first material drives the fade. Without one, FlameObject and FlameMaterialParam
		/// stay null and FlameMaterialController.update does nothing.
		/// </summary>
		private void gatherComponents()
		{
			WeaponGun = GameObject.getComponent<WeaponGun>();
			RequestSetCollider = GameObject.getComponent<RequestSetCollider>();
			ObjectEffectManager = GameObject.getComponent<ObjectEffectManager>();

			var mesh = Util.getComponentInChildren<Mesh>(GameObject);
			if (mesh != null)
			{
				var materials = mesh.Materials;
				if (materials != null && 0 < materials.Count)
				{
					FlameObject = mesh.GameObject;
					FlameMaterialParam = materials[0];
				}
			}
		}

		private void releaseComponents()
		{
			WeaponGun = null;
			RequestSetCollider = null;
			ObjectEffectManager = null;

			FlameObject = null;
			FlameMaterialParam = null;
		}

		/// <summary>
		/// Sound triggers go through WeaponGun; the call is skipped when there is none.
		/// </summary>
		private void callSE(uint triggerID)
		{
			if (WeaponGun != null)
			{
				WeaponGun.callWeaponSE(triggerID);
			}
		}
	}
}
