/*
 * Hides and shows the object at random intervals. In Appear, once the timer runs out and the
 * object lies far enough along the camera's Z axis, drawing, hit detection and colliders are
 * turned off; in Hide, once it runs out, the object is set on the ground one unit from the camera
 * and turned back on. Each switch restarts the timer at 3 plus 5 times random.genF32().
 */
using via;
using via.attribute;

namespace app
{
	public class TestTransformController : DoomsBehavior
	{
		enum State
		{
			Appear,
			Hide,
		}

		Camera MainCamera;
		Collision.HitController HitController;
		via.physics.Colliders Colliders;

		TinyTimer ElapsedTimer = new TinyTimer();
		State CurrentState;

		protected override void doAwake()
		{
			base.doAwake();
			HitController = GameObject.getComponent<Collision.HitController>();
			Colliders = GameObject.getComponent<via.physics.Colliders>();
		}

		protected override void doStart()
		{
			base.doStart();
			MainCamera = SingletonBehavior<CameraManager>.Instance.mainCamera;

			// Only the first hide waits on this 10; later spans are random.
			ElapsedTimer.set(10, false, TinyTimer.Mode.Up);
		}

		public override void update()
		{
			ElapsedTimer.update();

			switch (CurrentState)
			{
				case State.Appear:
					if (!ElapsedTimer.isOver) { return; }

					vec3 camToObj = GameObject.Transform.Position - MainCamera.GameObject.Transform.Position;
					// Unnormalized, so distance counts too: an object 1 unit along the camera's Z
					// gives 1 and hides, one sideways gives 0 and stays.
					if (vector.dot(camToObj, MainCamera.GameObject.Transform.AxisZ) < 0.2f) { return; }

					GameObject.DrawSelf = false;
					HitController.RequestEnabled = false;
					Colliders.Enabled = false;

					ElapsedTimer.set(3.0f + 5.0f * random.genF32(), false, TinyTimer.Mode.Up);
					CurrentState = State.Hide;
					break;

				case State.Hide:
					if (!ElapsedTimer.isOver) { return; }

					vec3 rotDir = MainCamera.GameObject.Transform.AxisZ;
					rotDir.y = 0.0f;
					// Flattened so the spot is one unit away horizontally.
					rotDir = vector.normalize(rotDir);

					vec3 origin = MainCamera.GameObject.Transform.Position;
					vec3 target = origin + rotDir * 1.0f;
					// Terrain between camera and spot keeps the object hidden; it retries next
					// frame.
					if (SingletonBehavior<Collision.CollisionSystem>.Instance.castRay(origin, target, Collision.CollisionSystem.Filter.TerrainCheckCharacter)) { return; }

					Collision.CollisionSystem.HitResult hit = new Collision.CollisionSystem.HitResult();
					// With no ground within 2 units below the spot, it retries next frame.
					if (!SingletonBehavior<Collision.CollisionSystem>.Instance.castRay(target, -vec3.AxisY, 2.0f, ref hit, Collision.CollisionSystem.Filter.TerrainCheckCharacter)) { return; }

					GameObject.Transform.Position = hit.Position;
					// Turns the object's Z to face back toward the camera.
					GameObject.Transform.Rotation = quaternion.makeRotationArc(vec3.AxisZ, -rotDir);
					GameObject.DrawSelf = true;
					HitController.RequestEnabled = true;
					Colliders.Enabled = true;

					ElapsedTimer.set(3.0f + 5.0f * random.genF32(), false, TinyTimer.Mode.Up);
					CurrentState = State.Appear;
					break;
			}
		}

		protected override void doOnDestroy()
		{
			base.doOnDestroy();
			HitController = null;
			Colliders = null;
			MainCamera = null;
		}
	}
}
