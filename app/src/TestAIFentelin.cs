/*
 * Moves the object along a navigation surface. Awake hooks the surface's update and complete
 * callbacks, start begins navigation, and each navigation update turns the object about Y to the
 * navigation vector's angle and steps it along its Z axis at _MoveSpeed.
 */
using via;
using via.timeline;
using via.navigation;
using via.attribute;

namespace app
{
	[MenuCategory("Behavior/Test/Fentelin/")]
	class TestAIFentelin : Behavior
	{

		NavigationSurface _NavigationSurface;
		
		[DataMember]
		float _MoveSpeed = 1.0f;

		public override void awake()
		{
			base.awake();
			
			_NavigationSurface = GameObject.getComponent<NavigationSurface>();
			
			// Hooked in awake so they are in place before start calls _NavigationSurface.start().
			_NavigationSurface.DelegateHandle.NavigationUpdateDelegate = navUpdate;
			_NavigationSurface.DelegateHandle.NavigationCompleteDelegate = navComplete;

		}


		public override void onDestroy()
		{
			base.onDestroy();

			if ( _NavigationSurface.DelegateHandle != null )
			{
				_NavigationSurface.DelegateHandle.NavigationUpdateDelegate = null;
				_NavigationSurface.DelegateHandle.NavigationCompleteDelegate = null;
			}
		}


		public override void start()
		{
			base.start();
			_NavigationSurface.start();
		}


		public override void update()
		{
			base.update();
		}



		void navUpdate( NavigationInfo navInfo )
		{
			float rad = MathEx.xzAngleRad( navInfo.NavigationVector );
			
			GameObject.Transform.Rotation = quaternion.makeRotationAxis( vec3.AxisY, rad );
			// Scaled by elapsed seconds so _MoveSpeed is per second; e.g. 1.0 over a 0.016 s frame
			// moves 0.016 units.
			GameObject.Transform.Position += GameObject.Transform.AxisZ * _MoveSpeed * via.Application.ElapsedSecond;
		}


		void navComplete()
		{
			debug.infoLine( "Navigation completed" );
		}

	}
}
