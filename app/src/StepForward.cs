//-----------------------------------------------------------------------
//   CommandActions.cs
//   
//-----------------------------------------------------------------------


using via.attribute;
using via;

namespace app
{
	/// <summary>
	/// Drives one forward step: it locks both feet in FootLock, interpolates the object to a goal
	/// over Timer seconds, then releases each foot on its own schedule.
	/// </summary>
	[UpdateOrder( -110 )]
	public class StepForward : DoomsBehavior
	{
		private Humanoid _Humanoid;
		/// <summary>
		/// Supp (1) and Free (0 unless changed) are slots in the per-step arrays; _SaveFoot maps
		/// each slot to a FootLock foot index.
		/// </summary>
		private int Supp = 1;

		private int Free;
		/// <summary>
		/// Per-slot release flags and lock weights, where a weight of 1 means fully locked and 0
		/// means released.
		/// </summary>
		private bool[] _IsRelease = new bool[2];
		private float[] _Llerp = new float[2];
		
		[ReadOnly( true )]
		public int[] _SaveFoot = new int[2];
		private bool _IsActive;
		private float _Timer;
		public bool IsStart;

		public float Timer = 0.6f;
		public vec3 GoalPosition = vec3.Zero;
		public Quaternion GoalRotation = Quaternion.Identity;
		/// <summary>
		/// With Timer 0.6, the free foot is released once 0.1 s has passed and the supporting foot
		/// once 0.3 s or less remain.
		/// </summary>
		public float[] FootStartSec = { 0.1f, 0.3f };
		public float[] FootLerpSec = { 0.3f, 0.6f };
		public float HipDrop = 0.1f;
		public float FootSlide = -0.5f;
		public float GoalDistance;

		private FootLock _FootLock;
		private Joint _Hip;
		private Joint _L_Foot;
		private Joint _R_Foot;
		public float FootLiftY = 0.1f;

		Interpolation Interpolation;

		private mat4 goalMat = mat4.Identity;

        protected override void doAwake()
        {
			_FootLock = GameObject.getComponent<FootLock>();
			_Humanoid = GameObject.getComponent<Humanoid>();
			_Hip = GameObject.Transform.getJointByHash( HumanJoint.Hash.Hip );
			_R_Foot = GameObject.Transform.getJointByHash( HumanJoint.Hash.R_Foot );
			_L_Foot = GameObject.Transform.getJointByHash( HumanJoint.Hash.L_Foot );
		}

        protected override void doStart()
        {
			Interpolation = new Interpolation();
		}

        public override void update()
		{
			// IsStart is a one-shot trigger: setup runs once and clears it.
			if (IsStart)
			{
				vec3 left = _R_Foot.Position - _Hip.Position;
				left.y = 0;
				vec3 right = _L_Foot.Position - _Hip.Position;
				right.y = 0;

				float LeftDistance = MathEx.lengthSq( left );
				float RightDistance = MathEx.lengthSq( right );

				// When the right foot's horizontal offset from the hip is the smaller, foot index
				// 0 takes the supporting slot; otherwise index 1 does.
				if ( LeftDistance < RightDistance )
				{
					_SaveFoot[Supp] = 0;
					_SaveFoot[Free] = 1;
				}
				else
				{
					_SaveFoot[Supp] = 1;
					_SaveFoot[Free] = 0;
				}
				vec3 goalpos = vec3.Zero;
				Quaternion goalroot = Quaternion.Identity;
				// A positive GoalDistance steps along the object's forward axis and keeps its
				// rotation; otherwise the explicit GoalPosition and GoalRotation are used.
				if(GoalDistance > 0 )
				{
					goalpos = GameObject.Transform.Position;
					goalpos += GameObject.Transform.AxisZ * GoalDistance;
					goalroot = GameObject.Transform.Rotation;
				}
				else
				{
					goalpos = GoalPosition;
					goalroot = GoalRotation;
				}
				Interpolation.set( GameObject.Transform, goalpos, goalroot, 0, 0, Timer );
				goalMat = MathEx.makeMatrixTRS( goalpos, goalroot, GameObject.Transform.LocalScale );
				// Both feet have their footprints saved and are fully locked before the step
				// begins.
				for(int i = 0; i<2; i++)
                {
					_FootLock.saveFootPrint( _SaveFoot[i] );

					_FootLock.IsLock[_SaveFoot[i]] = true;
					_FootLock.LerpPos[_SaveFoot[i]] = 1;
					_FootLock.LerpRot[_SaveFoot[i]] = 1;
					_IsRelease[i] = false;
					_Llerp[i] = 1;
				}

				IsStart = false;

				_IsActive = true;

				_Timer = Timer;

				_FootLock.FootLiftY = FootLiftY;
			}

            if (_IsActive)
            {
				_Timer -= Application.ElapsedSecond;

				Interpolation.update();

				if (Timer - _Timer >= FootStartSec[Free])
                {
					_IsRelease[Free] = true;
				}
				if(_Timer <= FootStartSec[Supp] )
                {
					_IsRelease[Supp] = true;
				}

				// The step ends once the remaining time drops below zero.
				if (_Timer < 0 )
				{
					_IsActive = false;
				}
			}

			// IsFootLift is reset every update and set again only while some released foot is
			// still blending out.
			_FootLock.IsFootLift = false;
			for (int i = 0; i < 2; i++)
			{
				// A released weight falls by 1/FootLerpSec per second, so FootLerpSec 0.3 takes
				// about 0.3 s; at zero the foot unlocks, and the eased weight drives the lock
				// blend.
				if (_IsRelease[i] && _Llerp[i] > 0)
				{
					_Llerp[i] -= 1 / FootLerpSec[i] * Application.ElapsedSecond;

					if (_Llerp[i] < 0)
                    {
						_FootLock.IsLock[_SaveFoot[i]] = false;
						_Llerp[i] = 0;
						_IsRelease[i] = false;
					}
					_FootLock.LerpPos[_SaveFoot[i]] = curve.easeOutQuad( 0f, 1f, _Llerp[i] );
					_FootLock.LerpRot[_SaveFoot[i]] = curve.easeOutQuad( 0f, 1f, _Llerp[i] );
					_FootLock.IsFootLift = true;
				}
			}
		}

        public override void lateUpdate()
        {
            if (_IsActive)
			{

				float hipLerp = 0;
				// hipLerp is a triangle from 0 up to 1 at mid-step and back to 0; for example 0.15
				// s into 0.6 s gives 0.25, hence 0.5, lowering the hip by 0.05.
				float timer = (Timer - _Timer) / Timer;
				if (timer < 0.5f)
					hipLerp = timer;
				else
					hipLerp = 1 - timer;
				hipLerp *= 2;

				Joint Hip = GameObject.Transform.getJointByHash( HumanJoint.Hash.Hip );
				vec3 HipPos = Hip.Position;
				HipPos.y -= hipLerp * HipDrop;
				Hip.Position = HipPos;

				vec3 dir = vec3.Zero;
				if ( _SaveFoot[Supp] == 0)
                {
					dir = GameObject.Transform.AxisX;
				}
				else
                {
					dir = GameObject.Transform.AxisX * -1;
				}
				// The supporting footprint slides along the side axis, using +AxisX for foot index
				// 0 and -AxisX otherwise, at FootSlide units per second.
				_FootLock.FootPrintPos[_SaveFoot[Supp]] += dir * FootSlide * Application.ElapsedSecond;
			}
        }
    }
}
