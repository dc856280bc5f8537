/*
 * Plays a one-shot damage motion additively on top of the current animation. It eases in over the
 * given time and out over 0.6 seconds, and calls optional handlers after the base class has
 * started or stopped the layer playback.
 */
using via;

namespace app.Em2000
{
	public class Em2000AddBlendDamageAction : OverrideAction
	{
		//==================================================================
		// デリゲート
		//==================================================================
		public delegate void Handler();


		public	Handler			onActivate;
		public	Handler			onTerminate;
		
		//==================================================================
		// パブリックメソッド
		//==================================================================		
		public Em2000AddBlendDamageAction( uint motionBankID, uint motionID, float easeInTime )

		{
			MotionBankID		= motionBankID;
			MotionID			= motionID;
			isLoop				= false;
			BlendMode			= via.motion.BlendMode.AddBlend;
			EaseInSec			= easeInTime;
			EaseOutSec			= 0.6f;
		}


		public override void activate()
		{
			base.activate();
			
			// This runs after base.activate, so the motion is already playing when the handler is
			// called.
			if( onActivate != null )
			{
				onActivate();
			}
		}

		
		
		public override void terminate()
		{
			base.terminate();
			
			if( onTerminate != null )
			{
				onTerminate();
			}
		}
		

	}
}
