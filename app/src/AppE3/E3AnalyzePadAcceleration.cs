/*
 * Computes the rotation that carries one vector onto another. calcQuaternion uses the normalized
 * cross product as the axis and calcAngle's result as the angle, and calcAngle builds on the cross
 * and dot product helpers. getPadMovement returns the zero vector.
 */
using via;
using app;
using via.hid;

namespace AppE3 {
	/// <summary>
	/// PadのAccelerationとPadの色からコントローラの傾きを求める
	/// </summary>
	public class E3AnalyzePadAcceleration : Behavior {
		public via.vec3 getPadMovement() {
			return vec3.Zero;
		}

		/// <summary>
		/// ベクトルから角度を計算
		/// </summary>
		float calcAngle(vec3 a, vec3 b) {
			var c = calcOuterProduct(a, b);				//外積を求める
			var dot = calcInnerProduct(a, b);			//内積を求める

			//角度の計算
			var calc1 = math.sqrt(math.powf(c.x , 2) + math.powf(c.y, 2) + math.powf(c.z, 2)); //外積の長さを求める
			var calc2 = math.sqrt(math.powf(a.x, 2) + math.powf(a.y, 2) + math.powf(a.z, 2)) * math.sqrt(math.powf(b.x, 2) + math.powf(b.y, 2) + math.powf(b.z, 2));

			//2つのベクトルの長さが0であった場合の対策
			if (calc2.Equals(0.0f)) {
				return 0.0f;
			}

			// The ratio is |a×b|/(|a||b|), the sine of the angle, so asin alone gives at most π/2.
			// For example a=(1,0,0) and b=(-1,1,0) give 1/√2 and π/4 here, and the negative dot of
			// -1 below turns that into 3π/4.
			float angle = math.asin(calc1 / calc2);

			//asinが取れない場合がある対策
			if (float.IsNaN(angle)) {
				// Rounding can push the ratio just above 1 for perpendicular vectors, which makes
				// asin NaN; this sets the angle to π/2.
				angle = math.asin(1.0f);
			}

			//180度を過ぎている場合
			if (0.0f > dot) {
				angle = math.PI - angle;
			}

			return angle;
		}

		//外積
		via.vec3 calcOuterProduct(vec3 a, vec3 b) {
			return new vec3( a.y * b.z - a.z * b.y,
							 a.z * b.x - a.x * b.z,
							 a.x * b.y - a.y * b.x
			);
		}

		//内積
		float calcInnerProduct(vec3 a, vec3 b) {
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		//Quaternionの計算
		via.Quaternion calcQuaternion(via.vec3 a, via.vec3 b){
			var vec = MathEx.normalize(calcOuterProduct(a, b));		//回転軸の計算と正規化
			var angle = calcAngle(a, b);						//角度の計算

			var quat = via.quaternion.makeRotationAxis(vec, angle);	//軸と角度からQuaternionを作成
			return quat;
		}
	}
}
