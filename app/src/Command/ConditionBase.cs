/*
 * Holds the condition checkers that Command combines. Each checker reads its settings from
 * ConditionInfo in setParam and tests the pad in isSatisfy. It leaves stick and analog values in
 * the base fields for Command to compare. The stick checker limits axes, optionally inverts them,
 * computes force and direction, and filters by direction sector before comparing force to a
 * threshold. The flick checker builds a timed state machine on top of that test. Other checkers
 * test buttons, analog triggers, a lack of input, the platform, or always pass.
 */
using System;

namespace app.Command
{
	/// <summary>
	/// All four values start at zero, so a checker that never writes them loses Command's
	/// largest-value comparison to any checker that does.
	/// </summary>
	public abstract class ConditionBase {

		public float	StickForce;
		public float	StickValue;
		public float	StickDirection;
		public float	AnalogButtonValue;

		public ConditionBase(){
			StickForce			= 0;
			StickValue			= 0;
			StickDirection		= 0;
			AnalogButtonValue	= 0;
		}

		public abstract void setParam( ConditionInfo info );
		public abstract bool isSatisfy( Pad pad );
		public virtual void reset(){}
	}

	#region Button
	public abstract class ButtonBase : ConditionBase{

		protected Pad.Button	Button;
		protected bool		ApplySwitchOption;
		protected Pad.Button button{
			get{
				return Button;
			}
		}

		public override void setParam( ConditionInfo info )
		{
			Button				= info.Button;
			ApplySwitchOption	= info.ApplySwitchOption;
		}
	}

	public class ButtonTriggerChecker : ButtonBase{
		public override bool isSatisfy( Pad pad )
		{
			return pad.isTrigger( button );
		}
	}
	public class ButtonDownChecker : ButtonBase{
		public override bool isSatisfy( Pad pad )
		{
			return pad.isDown( button );
		}
	}
	public class ButtonReleaseChecker : ButtonBase{
		public override bool isSatisfy( Pad pad )
		{
			return pad.isRelease( button );
		}
	}
	#endregion

	public class StickChecker : ConditionBase
	{
		private StickType			_Stick;
		private StickDirectionType	_Direction;
		protected ThresholdType		_Threshold;
		protected float					_Value;
		protected bool				_ApplySwitchStickOption;

		public override void setParam( ConditionInfo info )
		{
			_Stick					= info.Stick;
			_Direction				= info.Direction;
			_Threshold				= info.Threshold;
			_Value					= info.Value;
			_ApplySwitchStickOption	= info.ApplySwitchStickOption;
		}

		/// <summary>
		/// When the option manager exists and the switch flag is set, the stick is remapped through
		/// its switch setting; otherwise the configured stick is read.
		/// </summary>
		public override bool isSatisfy( Pad pad )
		{
			float stickV = 0;
			float stickH = 0;

			StickType stick	= _Stick;

			// スイッチフラグがtrueでオプションの取得に成功しているなら、スティックを入れ替える
			if( SingletonBehavior<OptionManager>.Instance != null && _ApplySwitchStickOption )
			{
				stick = SingletonBehavior<OptionManager>.Instance.getSwitchStick( _Stick );
			}

			if( stick == StickType.Left )
			{
				stickV = pad.getStickLeftVertical();
				stickH = pad.getStickLeftHorizontal();
			}
			else
			{
				stickV = pad.getStickRightVertical();
				stickH = pad.getStickRightHorizontal();
			}

			// Horizontal modes drop the vertical axis and vertical modes drop the horizontal one,
			// so force and direction come from a single axis.
			switch( _Direction )
			{
			case StickDirectionType.Horizontal:
			case StickDirectionType.HorizontalInverse:
				stickV = 0;
				break;
			case StickDirectionType.Vertical:
			case StickDirectionType.VerticalInverse:
				stickH = 0;
				break;
			}

			bool isInverse = false;
			switch( _Direction )
			{
			case StickDirectionType.AllInverse:
			case StickDirectionType.VerticalInverse:
			case StickDirectionType.HorizontalInverse:
				isInverse = true;
				break;
			}

			// Negating both axes keeps the force and turns the direction by 180 degrees.
			if( isInverse )
			{
				stickV *= -1;
				stickH *= -1;
			}

			float force;
			float dir;
			calcStickDirectionAndForce( stickV, stickH, out force, out dir );

			bool isNotSatisfyDirection = false;
			// The sector cases show the direction convention: 0 is up, right is negative, left is
			// positive and ±180 is down. For example, Near8UpRight passes only for directions
			// strictly between -67.5 and -22.5, so -45 passes.
			switch( _Direction )
			{
			case StickDirectionType.NearUp:
				isNotSatisfyDirection = via.math.abs( dir ) > 45;
				break;
			case StickDirectionType.NearDown:
				isNotSatisfyDirection = via.math.abs( dir ) < 135;
				break;
			case StickDirectionType.NearRight:
				isNotSatisfyDirection = (dir >= -45 || dir <= -135);
				break;
			case StickDirectionType.NearLeft:
				isNotSatisfyDirection = (dir <= 45 || dir >= 135);
				break;
			case StickDirectionType.Near8Up:
				isNotSatisfyDirection = via.math.abs( dir ) > 22.5f ;
				break;
			case StickDirectionType.Near8UpRight:
				isNotSatisfyDirection = (dir >= -22.5f || dir <= -67.5f);
				break;
			case StickDirectionType.Near8Right:
				isNotSatisfyDirection = (dir >= -67.5f || dir <= -112.5f);
				break;
			case StickDirectionType.Near8DownRight:
				isNotSatisfyDirection = (dir >= -112.5f || dir <= -157.5f);
				break;
			case StickDirectionType.Near8Down:
				isNotSatisfyDirection = via.math.abs( dir ) < 157.5f;
				break;
			case StickDirectionType.Near8DownLeft:
				isNotSatisfyDirection = (dir <= 112.5f || dir >= 157.5f);
				break;
			case StickDirectionType.Near8Left:
				isNotSatisfyDirection = (dir <= 67.5f || dir >= 112.5f);
				break;
			case StickDirectionType.Near8UpLeft:
				isNotSatisfyDirection = (dir <= 22.5f || dir >= 67.5f);
				break;
			}

			// Outside the sector, force and direction become 0, so a MoreThan threshold of zero or
			// more fails.
			if( isNotSatisfyDirection )
			{
				dir		= 0;
				force	= 0;
			}

			StickDirection	= dir;
			StickForce		= force;

			// StickValue carries the signed single-axis value, after inversion, only in horizontal
			// or vertical modes; it is 0 otherwise.
			switch(_Direction){
			case StickDirectionType.Horizontal:
			case StickDirectionType.HorizontalInverse:
				StickValue	= stickH;
				break;

			case StickDirectionType.Vertical:
			case StickDirectionType.VerticalInverse:
				StickValue	= stickV;
				break;
			default:
				StickValue	= 0;
				break;
			}

			// Both comparisons are strict, so a force exactly equal to the threshold fails either
			// way.
			if( _Threshold == ThresholdType.MoreThan )
				return StickForce > _Value;
			else
				return StickForce < _Value;
		}

		/// <summary>
		/// スティックが傾いたときの方向と量を算出
		/// </summary>
		public static void calcStickDirectionAndForce( float vertical, float horizontal, out float force, out float direction )
		{
			// Force is the vector length clamped to [0,1]; (0.6,0.8) gives 1.0, and (0.9,0.9)
			// gives about 1.27, clamped to 1. The direction is computed only when force is above
			// zero and is 0 otherwise.
			via.vec2 v = new via.vec2( horizontal, vertical );

			force	= via.math.sqrtf( v.x * v.x + v.y * v.y  );
			force	= via.math.clamp( force, 0, 1 );
			if( force > 1 )
			{
				via.debug.traceLine( "StickForce is Over! : {0}", force );
			}

			if( force > 0 )
			{
				direction = MathEx.xzAngleDeg( -v.x, v.y );
			}
			else
			{
				direction = 0;
			}
		}



	}

	#region AnalogButton
	public class AnalogButtonChecker : ConditionBase{

		AnalogButtonType	_Button;
		ThresholdType		_Threshold;
		float				_Value;

		public override void setParam( ConditionInfo info ){
			_Button		= info.AnalogButton;
			_Threshold	= info.Threshold;
			_Value		= info.Value;
		}
		/// <summary>
		/// LT reads the left trigger and any other type reads the right; the raw value is stored
		/// even when the threshold fails.
		/// </summary>
		public override bool isSatisfy( Pad pad ){

			float value = 0;
			if( _Button == AnalogButtonType.LT )
			{
				value = pad.getTriggerLeftValue();
			}
			else
			{
				value = pad.getTriggerRightValue();
			}

			AnalogButtonValue = value;

			if( _Threshold == ThresholdType.MoreThan )
				return value > _Value;
			else
				return value < _Value;
		}
	}
	#endregion

	public class NoInputChecker : ConditionBase
	{
		public override void setParam( ConditionInfo info ){}
		public override bool isSatisfy( Pad pad )
		{
			return !pad.hasInput();
		}
	}

	/// <summary>
	/// Used by Command for dependency conditions whose real test happens outside isSatisfy.
	/// </summary>
	public class AlwaysTrueChecker : ConditionBase
	{
		public override void setParam( ConditionInfo info ){}
		public override bool isSatisfy( Pad pad )
		{
			return true;
		}
	}


	public class FlickStickChecker : StickChecker
	{
		float	_FlickValue;		// 判定開始のスティックの入力量
		float	_EndValue;			// 判定終了の量
		float	_Sec;				// 判定を行う時間
		float	_Timer;				// 経過時間

		bool	_IsFlicked;
		bool	_IsFlickable;
		float	_FlickedDirection;


		/// <summary>
		/// Value is the force threshold for the base stick test, forced to MoreThan. Value2 is the
		/// force that starts a flick, Value3 the force at or below which it ends, and Value4 the
		/// allowed seconds.
		/// </summary>
		public override void setParam( ConditionInfo info )
		{
			base.setParam( info );
			_Value				= info.Value;
			_FlickValue			= info.Value2;
			_EndValue			= info.Value3;
			_Sec				= info.Value4;
			_Threshold			= ThresholdType.MoreThan;
		}

		/// <summary>
		/// A flick is detected on the frame the stick drops to the end force while a flick is held
		/// and the timer is within the window. With Value 0.2, Value2 0.9, Value3 0.3 and Value4
		/// 0.2, a push to 0.95 and a release to 0.1 within 0.2 seconds reports true on the release
		/// frame.
		/// </summary>
		public override bool isSatisfy( Pad pad )
		{
			bool isDetected = false;

			bool isSatisfyStick = base.isSatisfy( pad );

			// Captured before the state changes, so the release frame still reports the locked
			// direction, and the starting frame does not lock it yet.
			bool isFlicked = _IsFlicked;

			// Checked before the threshold branch so that a release below the base threshold can
			// still count as a flick.
			if( _IsFlicked && StickForce <= _EndValue )
			{
				if( _Timer <= _Sec )
				{
					isDetected = true;
				}
				_Timer			= 0;
				_IsFlicked		= false;
				_IsFlickable	= true;
				
			}
			else if( !isSatisfyStick )
			{
				_Timer			= 0;
				_IsFlicked		= false;
				_IsFlickable	= true;
			}
			else
			{
				// The timer runs while the stick stays above the base threshold, from before the
				// flick starts, and stops once it reaches the window.
				if( _Timer < _Sec )
				{
					_Timer += via.Application.ElapsedSecond;
				}

				if( _IsFlickable  )
				{
					if( StickForce >= _FlickValue )
					{
						_IsFlicked			= true;
						_IsFlickable		= false;
						_FlickedDirection	= StickDirection;
					}
				}
				else
				{
					// 方向を保存しておき、判定の間はその方向をある程度許容する
					if( via.math.abs( MathEx.diffAngleDeg( StickDirection, _FlickedDirection ) ) > 30 )
					{
						_IsFlicked = false;
					}
				}
			}

			// flickしている場合は方向を固定化しておく
			if( isFlicked )
			{
				StickDirection = _FlickedDirection;
			}

			return isDetected;
		}

		public override void reset ()
		{
			_Timer			= 0;
			_IsFlicked		= false;
			_IsFlickable	= true;

			_FlickedDirection = 0;
		}

	}

	public class PlatformChecker : ConditionBase 
	{
		protected PlatformType Platform;

		public override void setParam( ConditionInfo info ){
			Platform = (PlatformType)info.TargetPlatform;
		}

		/// <summary>
		/// TargetPlatform is a bit mask, and any set flag that matches returns true. Each flag is
		/// tested against an OS description prefix, the pad's remote-play state or the VR stereo
		/// mode. A pad with no device never matches.
		/// </summary>
		public override bool isSatisfy( Pad pad ){
			if( pad.getDevice() == null ){
				return false;
			}

			string osType = via.Application.OperatingSystemDesc;


			if( (Platform & PlatformType.PS4) == PlatformType.PS4
				&& osType.StartsWith( "PlayStation 4" )
				&& !pad.isPSVitaRemotePlay ){
				return true;
			}
			if( (Platform & PlatformType.XboxOne) == PlatformType.XboxOne
				&& osType.StartsWith( "Xbox One" ) ){
				return true;
			}
			if( (Platform & PlatformType.PC) == PlatformType.PC
				&& osType.StartsWith( "Windows" ) ){
				return true;
			}
			if( (Platform & PlatformType.PSVitaRemotePlay) == PlatformType.PSVitaRemotePlay
				&& pad.isPSVitaRemotePlay ){
				return true;
			}
			if( (Platform & PlatformType.PSVR) == PlatformType.PSVR
				&& app.vr.VrManager.IsStereoModeWithInstanceCheck ){
				return true;
			}
			return false;
		}
	}
}
