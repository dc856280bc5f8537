/*
 * Computes a launch velocity that follows a gravity arc to a target offset. It picks a launch
 * angle, solves the speed in the vertical plane toward the target, then rotates the result about Y
 * to face the target. It yields a zero vector when the offset has no horizontal distance or the
 * denominator is not positive, and time is left unchanged then.
 */
namespace app.Havok
{
	internal static class	Parabola
	{
		//----------------------------------------------------------------
		/*!
		 *	@brief		初速度の計算
		 *
		 *	@param[in]		ofs		オフセット
		 *	@param[in]		theta		角度
		 *	@param[out]		vec		求めた初速度ベクトル
		 *	@param[out]		time	到着にかかる時間
		*/
		//----------------------------------------------------------------
		public static	void	calcInitVelocity(via.vec3 ofs, float theta, ref via.vec3 vec, ref float time)
		{
			// 定数の定義
			float	eps				= 0.00001f;
			// 必要な値を求める
			float	distXZ			= via.math.sqrtf(ofs.x * ofs.x + ofs.z * ofs.z);			// XZ平面上の距離
			float	distY			= ofs.y;												// Y軸上の距離
			// 0なら不能
			if (distXZ >= eps)
			{
				// 蹴れると思われるYの向きを使う
				float	angleY		= 0.0f;
				// If the straight line to the target is steeper than theta, the angle becomes
				// atan(gain·slope), with 1.2 upward and 0.8 downward, both above that line.
				// Otherwise theta is used.
				if (theta < via.math.atanf(distY / distXZ))
				{
					if (distY >= 0.0f)
					{
						angleY		= via.math.atanf(gainY0 * distY / distXZ);
					}
					else
					{
						angleY		= via.math.atanf(gainY1 * distY / distXZ);
					}
				}
				else
				{
					angleY			= theta;
				}
				float	cos				= via.math.cosf(angleY);
				float	sin				= via.math.sinf(angleY);
				// Speed² = num/den, using gravity 9.80665 times 1.2. For ofs (0,0,10) and theta
				// 45°, speed is about 10.85, vec about (0, 7.67, 7.67), and time about 1.30.
				float	num				= 2.0f * 0.5f * 9.80665f * 1.2f * distXZ * distXZ;	// t = 1.2 を入れてみる
				float	den				= 2.0f * cos * (distXZ * sin - distY * cos);
				if (den <= eps)
				{
					vec					= via.vec3.Zero;
					return;
				}
				float	dist			= via.math.sqrtf(num / den);
				vec.x = 0.0f;
				vec.y = dist * sin;
				vec.z = dist * cos;
				time  = distXZ / vec.z;	// 到着時間
				// 回転行列を定義
				var qt	= via.matrix.makeRotateY(via.math.atan2f(ofs.x, ofs.z));
				// ベクトルに行列をかけて、ベクトルが求まる
				vec		= MathEx.transformNormal(vec, qt);
			}
			else
			{
				vec = via.vec3.Zero;
			}
		}
		//--------------------------------------------------------------------------------
		private static float		gainY0			= 1.2f;
		private static float		gainY1			= 0.8f;
	};
}
