/*
 * Test behavior that animates its GameObject around the pose captured in doAwake. It oscillates or
 * circles the position, or oscillates or spins the rotation, about an axis built from Axis.
 * CyclicMotion accumulates time and yields sine, phase angle and cosine, and update scales these
 * before applying them.
 */
using System;
using via;

namespace app
{
	public class TestMovement : DoomsBehavior
	{
		public enum MovementType
		{
			/// 位置の動き(単振動)
			PositionLine,
			/// 位置の動き(回転)
			PositionRoll,
			/// 回転の動き(単振動)
			RotationLine,
			/// 回転の動き(回転)
			RotationRoll,
		}

		class CyclicMotion
		{
			public float Period;
			float t;

			/// @brief 開始時点を[0 pi]とした時の現在位置を返す
			///	@param deltaSec: 経過時間
			public vec3 update(float deltaSec)
			{
				t += deltaSec;
				return calc();
			}

			/// 値を計算する
			vec3 calc()
			{
				// A non-positive period yields zero, which avoids dividing by zero and freezes the
				// motion while t still accumulates.
				if (Period <= 0.0f)
				{
					return vec3.Zero;
				}

				// k is the unwrapped phase in radians. With Period 1 and t 0.25, k is pi/2, sin 1
				// and cos about 0.
				float k = 2.0f * MathEx.PI * (t / Period);
				float sin = math.sinf(k);
				float cos = math.cosf(k);

				// y carries the raw phase rather than a trig value, and keeps growing over time.
				return new vec3(sin, k, cos);
			}
		}

		public MovementType Type;
		public float PeriodSec = 1.0f;
		public float Amplitude = 1.0f;
		public vec3 Axis = vec3.AxisY;
		public bool IsDebugDraw;

		vec3 _AxisX = vec3.AxisX;
		vec3 _AxisY = vec3.AxisY;
		vec3 _AxisZ = vec3.AxisZ;
		CyclicMotion _CyclicMotion;

		vec3 Position = vec3.Zero;
		Quaternion Rotation = Quaternion.Identity;

		protected override void doAwake()
		{
			_CyclicMotion = new CyclicMotion();
			_CyclicMotion.Period = PeriodSec;
			
			// Y軸用回転方向
			_AxisY = MathEx.normalize(Axis);

			// When Axis is within about 0.9 of Z, Y is crossed instead, so the cross product stays
			// away from near-zero length.
			if (math.fabsf(vector.dot( _AxisY, vec3.AxisZ )) <= 0.9f)
			{
				_AxisX = vector.cross( _AxisY, vec3.AxisZ );
			}
			else
			{
				_AxisX = vector.cross( _AxisY, vec3.AxisY );
			}
			// _AxisZ is perpendicular to both _AxisX and _AxisY, completing the basis for the roll
			// motions.
			_AxisZ = vector.cross( _AxisX, _AxisY );

			Position = GameObject.Transform.Position;
			Rotation = GameObject.Transform.Rotation;
		}

		public override void update() 
		{        
			vec3 f = _CyclicMotion.update( Application.ElapsedSecond );
			
			// Only x and z are scaled. y, the phase, is left raw, so RotationRoll spins at a
			// steady rate independent of Amplitude.
			f.x = f.x * Amplitude;
			f.z = f.z * Amplitude;

			switch ( Type )
			{
			case MovementType.PositionLine:
				{
					// With Amplitude 2 and sin 1, the object sits 2 units along _AxisY from its
					// start position.
					GameObject.Transform.Position = Position + _AxisY * f.x;

				}break;
			case MovementType.PositionRoll:
				{
					GameObject.Transform.Position = Position + _AxisX * f.x + _AxisZ * f.z;
				}break;
			case MovementType.RotationLine:
				{
					Quaternion qtn = quaternion.makeRotationAxis( _AxisY, f.x );
					// The oscillating axis rotation is applied on top of the rotation captured at
					// awake, not on the current rotation.
					GameObject.Transform.Rotation = qtn * Rotation;
				}break;
			case MovementType.RotationRoll:
				{
					Quaternion qtn = quaternion.makeRotationAxis( _AxisY, f.y );
					GameObject.Transform.Rotation = qtn * Rotation;
				}break;
			default:
				{
					// 位置の動き(単振動)
					GameObject.Transform.Position = Position + _AxisY * f.x;
				}break;
			}
		}
	}
}
