/*
 * Resolves which camera game logic treats as main, using an override camera while one is active
 * and otherwise the scene's primary camera, cached on first use. Visibility checks project a world
 * point through that camera, test it against a window centered on the screen, and can cast a ray
 * to see whether something blocks it. Starting an override hides the cached camera and stops its
 * updates. Ending the override, explicitly or when doUpdate finds it invalid, restores that
 * camera.
 */
using via;
using via.attribute;
using via.render;
using via.physics;

namespace app {
[UpdateOrder(-120)]
public class CameraManager : SingletonBehavior<CameraManager>
{
	via.Camera _mainCamera;

	public via.Camera mainCamera
	{
		get {
			// The override wins only when both the flag and the camera are set; PrimiryCamera
			// skips this check and returns the cached camera.
			if( IsOverrideCamera && OverrideCamera != null ) {
				return OverrideCamera;
			}
			if( _mainCamera == null ) {
				_mainCamera = via.SceneManager.MainView.PrimaryCamera;
			}
			return _mainCamera;
		}
		private set { _mainCamera = value; }
	}

	public via.Camera debugCamera
	{
		get;
		private set;
	}

	public PlayerCamera playerCamera
	{
		get;
		private set;
	}

	public bool IsOverrideCamera
	{
		get;
		private set;
	}

	public via.Camera OverrideCamera
	{
		get;
		private set;
	}

	public via.Camera PrimiryCamera
	{
		get
		{
			if( _mainCamera == null ) {
				_mainCamera = via.SceneManager.MainView.PrimaryCamera;
			}
			return _mainCamera;
		}
	}

	public bool isInCameraView( via.vec3 checkPos, float checkRangeX = 1.0f, float checkRangeY = 1.0f, bool checkIntersect = false )
	{
		via.vec2 viewPos = via.vec2.Zero;

		return isInCameraView( ref viewPos, checkPos, checkRangeX, checkRangeY, checkIntersect );
	}

	public bool isInCameraView( ref via.vec2 viewPos, via.vec3 checkPos, float checkRangeX, float checkRangeY, bool checkIntersect )
	{
		// Borders are in normalized screen units centered on 0.5, so checkRangeX 0.5 gives 0.25 to
		// 0.75 and 1.0 spans the full width.
		float borderMinX = 0.5f - checkRangeX * 0.5f;
		float borderMaxX = 0.5f + checkRangeX * 0.5f;
		float borderMinY = 0.5f - checkRangeY * 0.5f;
		float borderMaxY = 0.5f + checkRangeY * 0.5f;

		if( mainCamera == null )
			return false;

		if( MathEx.isFrontDeg( mainCamera.GameObject.Transform, checkPos, 180 ) )
			return false;

		viewPos = via.math.worldPos2ScreenPos( checkPos, mainCamera.ViewMatrix, mainCamera.ProjectionMatrix, via.SceneManager.MainView.Size );

		via.vec2 normalizedViewPos = new via.vec2();
		// Dividing by the view size turns the pixel position into the 0..1 range that the borders
		// use.
		normalizedViewPos.x = viewPos.x / via.SceneManager.MainView.Size.w;
		normalizedViewPos.y = viewPos.y / via.SceneManager.MainView.Size.h;

		// A negative range skips that axis, and with checkIntersect a hit on the EffectCheckVision
		// ray counts as not in view.
		if( checkRangeX < 0f || (normalizedViewPos.x >= borderMinX && normalizedViewPos.x <= borderMaxX) )
		{
			if( checkRangeY < 0f || (normalizedViewPos.y >= borderMinY && normalizedViewPos.y <= borderMaxY) )
			{
				if( !checkIntersect || !isIntersectFromCamera( mainCamera, checkPos ) )
				{
					return true;
				}
			}
		}
		return false;
	}

	public bool isIntersectFromMainCamera( via.vec3 checkPos )
	{
		if( mainCamera == null )
			return false;

		bool isHit = SingletonBehavior<Collision.CollisionSystem>.Instance.castRay(
				mainCamera.GameObject.Transform.Position,
				checkPos,
				Collision.CollisionSystem.Filter.EffectCheckVision,
				false );

		return isHit;
	}

	public bool isIntersectFromCamera( via.Camera camera, via.vec3 checkPos )
	{
		bool isHit = SingletonBehavior<Collision.CollisionSystem>.Instance.castRay(
				camera.GameObject.Transform.Position,
				checkPos,
				Collision.CollisionSystem.Filter.EffectCheckVision,
				false );

		return isHit;
	}

	public static via.Quaternion getCameraForwardRotation( via.Camera camera )
	{
		// Turns the camera's rotation half a turn about the camera's own Y axis.
		via.Quaternion axisRot = via.quaternion.makeRotationAxis( camera.GameObject.Transform.AxisY, math.PI );
		return via.quaternion.mul( camera.GameObject.Transform.Rotation, axisRot );
	}

	public static via.vec3 getCameraForward( via.Camera camera )
	{
		// The view direction is the negative Z axis of the camera transform.
		return -camera.GameObject.Transform.AxisZ;
	}

	public void forceSetCamera( via.Camera camera )
	{
		// Replaces the cached camera, though mainCamera still returns any active override.
		_mainCamera = camera;
	}

	object LockObject = new object();
	public void startOverrideCamera( via.Camera camera )
	{
		lock( LockObject ) {
			IsOverrideCamera = true;
			OverrideCamera = camera;

			// Acts on the cached camera directly, because mainCamera now returns the override.
			GameManager.setUpdateSelf( _mainCamera.GameObject, false );
			_mainCamera.GameObject.DrawSelf = false;
		}
	}

	public void exitOverrideCamera()
	{
		lock( LockObject ) {
			IsOverrideCamera = false;
			OverrideCamera = null;

			// The override was just cleared, so mainCamera here resolves to the cached camera that
			// startOverrideCamera disabled.
			GameManager.setUpdateSelf( mainCamera.GameObject, true );
			mainCamera.GameObject.DrawSelf = true;
		}
	}

	public void requestChangeResolution( AdaptiveResolutionControl.ResolutionTypeEnum type )
	{
		// Does nothing until doUpdate has found the player's PlayerCamera and it holds a camera.
		if( playerCamera == null || playerCamera.camera == null )
			return;

		AdaptiveResolutionControl arc = playerCamera.camera.GameObject.getComponent<AdaptiveResolutionControl>();

		if( arc != null )
			arc.requestChangeResolution( type );
	}

	protected override void doAwake()
	{
		base.doAwake();

		via.GameObject[] GOs = via.SceneManager.CurrentScene.findGameObjectsWithTag( "DebugCamera" );
		if( GOs != null ) {
			// Takes the first DebugCamera-tagged object that carries a Camera component.
			foreach( via.GameObject GO in GOs ) {
				debugCamera = GO.getComponent<via.Camera>();
				if( debugCamera != null ) {
					break;
				}
			}
		}

		if( _mainCamera == null ) {
			_mainCamera = via.SceneManager.MainView.PrimaryCamera;
		}
	}

	protected override void doStart()
	{
		base.doStart();
	}

	protected override void doUpdate()
	{
		base.doUpdate();

		// Retries each update until ObjectManager returns a player, then keeps that PlayerCamera.
		if( playerCamera == null ) {
			via.GameObject player = SingletonBehavior<ObjectManager>.Instance.getPlayer();
			if( player != null ) {
				playerCamera = player.getComponent<PlayerCamera>();
			}
		}

		// Ends an override whose camera is gone or no longer valid, which restores the cached
		// camera.
		if( IsOverrideCamera ) {
			if( OverrideCamera == null || !OverrideCamera.Valid ) {
				exitOverrideCamera();
			}
		}
	}
}
}
