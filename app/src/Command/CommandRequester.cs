/*
 * Queues command requests from game code and hands them to a CommandUpdater through a handler
 * registered with pushExternalUpdater. When the updater invokes that handler, every queued request
 * is passed to TargetUpdater.request and the queue is emptied. Requests are accepted only after
 * setup and while the updater reports that it is updated by this handler. doAwake creates the
 * handler and finds an updater on the same object, and doStart binds to it when IsRequestToOwner
 * is set. finish and destroy unregister the handler and drop pending requests.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;

namespace app.Command
{
	public class CommandRequester : DoomsBehavior
	{
		/// <summary>
		/// Serialized; when set and the owner has a CommandUpdater, doStart binds to it, otherwise
		/// doStart clears it.
		/// </summary>
		[via.attribute.DataMemberAttribute]
		bool IsRequestToOwner = true;

		CommandUpdater UpdaterForOwner;
		List<RequestParam> Requests = new List<RequestParam>();
		
		CommandUpdater TargetUpdater;
		/// <summary>
		/// Created once in doAwake and passed to push, remove and isUpdatedBy, so setup must not
		/// run before doAwake.
		/// </summary>
		Action<CommandUpdater> RequestHandler;
		bool IsSetup = false;

		/// <summary>
		/// Rebinding first calls finish, which unregisters from the previous updater and discards
		/// queued requests; a null updater leaves nothing bound.
		/// </summary>
		public void setup(CommandUpdater updater )
		{
			if( IsSetup )
			{
				finish();
			}

			if( updater == null )
			{
				return;
			}

			IsSetup = true;
			TargetUpdater = updater;
			TargetUpdater.pushExternalUpdater( RequestHandler );


			if( TargetUpdater == UpdaterForOwner)
			{
				IsRequestToOwner = true;
			}
		}

		public void addRequest( uint commandId )
		{
			addRequestWithStick(  commandId, 0, 0 );
		}

		public void addRequestWithStick( uint commandId, float stickValue, float stickDir )
		{
			if( !isAbleToRequest() )
			{
				return;
			}

			// Converts a world yaw into one relative to this object by subtracting the object's
			// yaw in degrees; for example, 90 with the object at 30 gives 60, normalized by
			// MathEx.normalizeDeg.
			stickDir	= MathEx.normalizeDeg( stickDir - via.math.rad2deg(GameObject.Transform.EulerAngle.y ));
			RequestParam param = new RequestParam( commandId, stickValue, stickDir, 0 );
			Requests.Add( param );
		}

		public void addRequestWithStickLocal( uint commandId, float stickValue, float stickDir )
		{
			if( !isAbleToRequest() )
			{
				return;
			}

			// The direction is already relative to the object, so it is queued unchanged.
			RequestParam param = new RequestParam( commandId, stickValue, stickDir, 0 );
			Requests.Add( param );
		}

		public void addRequestWithStickTargetPos( uint commandId, float stickValue, via.vec3 targetPos )
		{
			if( !isAbleToRequest() )
			{
				return;
			}
			
			// The target is moved into this object's local space, so the XZ angle is measured from
			// the object's facing.
			via.mat4 inv = MathEx.inverseFast( GameObject.Transform.WorldMatrix );
			via.vec3 posLocal = MathEx.multiply( inv, targetPos );
			float dir = MathEx.xzAngleDeg( posLocal );

			RequestParam param = new RequestParam( commandId, stickValue, dir, 0 );
			Requests.Add( param );
		}

		public void addRequestWithStick( uint commandId, float stickValue, via.vec3 targetPos )
		{
			addRequestWithStickTargetPos( commandId, stickValue, targetPos );	
		}

		public void addRequestWithStickTargetDir( uint commandId, float stickValue, via.vec3 targetDir )
		{
			if( !isAbleToRequest() )
			{
				return;
			}
			
			via.mat4 inv = MathEx.inverseFast( GameObject.Transform.WorldMatrix );
			// multiplyNormal transforms a direction, so the object's translation does not shift
			// it.
			via.vec3 dirLocal = MathEx.multiplyNormal( inv, targetDir );
			float dir = MathEx.xzAngleDeg( dirLocal );

			RequestParam param = new RequestParam( commandId, stickValue, dir, 0 );
			Requests.Add( param );
		}

		public void addRequestWithAnalogButton( uint commandId, float analogButtonValue )
		{
			if( !isAbleToRequest() )
			{
				return;
			}

			RequestParam param = new RequestParam( commandId, 0, 0, analogButtonValue );
			Requests.Add( param );

		}

		/// <summary>
		/// Pending requests are discarded, not delivered.
		/// </summary>
		public void finish()
		{
			Requests.Clear();

			if( TargetUpdater != null )
			{
				TargetUpdater.removeExternalUpdater( RequestHandler );
				TargetUpdater = null;
			}

			IsSetup  = false;
		}


		protected override void doAwake ()
		{
			base.doAwake ();

			RequestHandler = requestCommands;
			UpdaterForOwner = GameObject.getComponent<CommandUpdater>();
			
		}
		protected override void doStart ()
		{
			if( IsRequestToOwner )
			{
				if( UpdaterForOwner != null )
				{
					setup( UpdaterForOwner );
				}
				else
				{
					IsRequestToOwner = false;
				}
			}
		}

		public override void update ()
		{
		}

		protected override void doOnDestroy ()
		{
			finish();
		}

		class RequestParam
		{
			public uint		CommandId; 

			public float	StickValue;
			public float	StickDir;
			public float	AnalogButtonValue;

			public RequestParam(uint commandId, float stickValue, float stickDir, float analogValue )
			{
				CommandId				= commandId;
				StickValue				= stickValue;
				StickDir				= stickDir;
				AnalogButtonValue		= analogValue;
			}
		}

		/// <summary>
		/// Runs as the registered handler; clearing afterwards delivers each request once.
		/// </summary>
		void requestCommands( CommandUpdater updater )
		{
			Requests.ForEach( (RequestParam param )=> {
				TargetUpdater.request( param.CommandId, param.StickValue, param.StickDir, param.AnalogButtonValue );
			});
			Requests.Clear();
		}

		/// <summary>
		/// Rejects requests before setup or once the updater no longer runs this handler, so
		/// nothing is queued that would never be delivered.
		/// </summary>
		bool isAbleToRequest()
		{
			if( !IsSetup )
			{
				return false;
			}

			if( !TargetUpdater.isUpdatedBy( RequestHandler ) )
			{
				return false;
			}

			return true;
		}

		[Conditional("DEBUG")]
		void debugSwitchRequestToOwner()
		{
			if( IsRequestToOwner )
			{
				if( TargetUpdater != UpdaterForOwner)
				{
					setup( UpdaterForOwner );
				}
			}
			else
			{
				if( TargetUpdater == UpdaterForOwner)
				{
					finish();
				}
			}
		}
	}
}
