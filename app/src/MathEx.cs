using System;
using System.Collections.Generic;
using via;

namespace app
{

/// <summary>
/// 数学計算 拡張クラス
/// </summary>
public static class MathEx
{
	/// <summary>π, π/2 and 1/π, named as in C's math.h; PI is π too, and DEG_TO_RAD turns degrees into radians.</summary>
	public const float M_PI = 3.14159265359f;
	public const float M_HPI = M_PI * 0.5f;
	public const float M_1_PI = 1.0f / M_PI;
	public const float PI = M_PI;
	public const float DEG_TO_RAD = M_PI / 180.0f;

	/// <summary>
	/// 回転順
	/// </summary>
	public enum RotationOrder
	{
		XYZ,
		XZY,
		YXZ,
		YZX,
		ZXY,
		ZYX,
	}

	public enum SliceType
	{
		/// <summary>
		/// 球状に分割する（上下側はダメです）
		/// </summary>
		Round,

		/// <summary>
		/// ピザ状に分割する（上下側まで角度を持たせられる）
		/// </summary>
		Pizza,
	}

	/// <summary>
	/// Row-major dense matrix. Element (i,j) is stored at buffer[col*i+j]. The indexer does no
	/// bounds checking beyond the array's own.
	/// </summary>
	public class Matrix
	{
		public int row;
		public int col;
		public float[] buffer;

		public Matrix()
		{
			this.row = 0;
			this.col = 0;
			this.buffer = ( null );
		}

		public Matrix( int m, int n )
		{
			this.row = m;
			this.col = n;
			this.buffer = new float[m*n];
		}

		/// <summary>
		/// Reallocation happens only when the shape changes. A new buffer starts zeroed, but an
		/// unchanged shape keeps the old contents.
		/// </summary>
		public void resize( int m, int n )
		{
			if ( row == m && col == n ) {
				return;
			}

			release();

			row = m;
			col = n;
			buffer = new float[m*n];
		}

		public void release()
		{
			row = 0;
			col = 0;
			if ( buffer != null ) {
				buffer = ( null );
			}
		}

		public void clear()
		{
			if ( buffer == null ) {
				return;
			}
			for ( int i = 0 ; i < row * col ; ++i ) {
				buffer[i] = 0.0f;
			}
		}

		public float this[int i,int j]
		{
			get { return buffer[col*i+j]; }
			set { buffer[col*i+j] = value; }
		}
	}

	/// <summary>
	/// Inverts an n x n matrix through LUDecomposition, which overwrites a in place. Callers that
	/// still need a must pass a copy. If the determinant comes out zero, the result is an all-zero
	/// matrix.
	/// </summary>
	public static float[,] Inverse( int n, float[,] a )
	{
		float[,] b = new float[a.GetLength(0),a.GetLength(1)];

		int i, j, ii, ip;
		float w, wx;

		int[]	ipv	= new int[n];

		w = LUDecomposition( n, a, ipv );

		// The pivoted LU factors stored in a are solved one unit column at a time. Forward
		// substitution fills b[ii,*], then back substitution divides by the pivot. Column access
		// goes through ipv, so rows are never physically swapped.
		if ( w != 0.0f ) {
			for( ii = 0 ; ii < n ; ++ii ) {
				i = 0;
				while( i < n ) {
					ip = ipv[i];
					if ( ip == ii ) {
						wx = 1.0f;
					} else {
						wx = 0.0f;
					}
					
					j = 0;
					while( j < i ) {
						wx = wx - a[j,ip] * b[ii,j];
						j++;
					}
					b[ii,i] = wx;

					i++;
				}
				i = n-1;
				while( i >= 0 ) {
					wx = b[ii,i];
					ip = ipv[i];
					j = i+1;
					while( j < n ) {
						wx = wx - a[j,ip] * b[ii,j];
						j++;
					}
					b[ii,i] = wx / a[i,ip];

					i--;
				}
			}
		}
		return b;
	}

	/// <summary>
	/// Crout-style LU with scaled partial pivoting. The pivot order is written into ip and the
	/// return value is the determinant. It returns 0 early when a column is entirely zero, which
	/// leaves ip only partly filled.
	/// </summary>
	public static float LUDecomposition( int n, float[,] a, int[] ip )
	{
		int i, j, k, imax, ipk, jpk;

		float	wx, wy, d;
		d = 0.0f;

		float[] wv = new float[n];

		for ( i = 0 ; i < n ; ++i ) {
			ip[i] = i;

			wx = 0.0f;
			for( k = 0 ; k < n ; ++k ) {
				wy = via.math.abs(a[k,i]);
				if ( wy > wx ) wx = wy;
			}
			if ( wx == 0.0f ) {
				return d;
			}
			// wv holds the reciprocal of each column's largest absolute value. Pivots are compared
			// after this scaling, so a column with large entries does not win only because of its
			// size.
			wv[i] = 1.0f/wx;
		}

		imax = n-1;

		d = 1.0f;

		for ( i = 0 ; i < n ; ++i ) {
			wx = -1.0f;

			for ( j = i ; j < n ; ++j ) {
				ipk = ip[j];
				wy = via.math.abs(a[i,ipk]) * wv[ipk];
				if ( wy > wx ) {
					wx = wy;
					imax = j;
				}
			}

			ipk = ip[imax];
			if ( imax != i ) {
				ip[imax] = ip[i];
				ip[i] = ipk;

				// Each swap of pivot indices flips the sign of the determinant.
				d = -d;
			}

			wx = a[i,ipk];
			d *= wx;

			// A zero pivot stops the factorisation. d is already 0 at this point, so Inverse skips
			// solving.
			if ( wx == 0.0f ) {
				break;
			}

			for ( j = i + 1 ; j < n ; ++j ) {
				jpk = ip[j];
				
				// The row is divided by the pivot before the trailing block is updated. The update
				// below depends on this scaled value through wy.
				a[i,jpk] = wy = a[i,jpk] / wx;
				for ( k = i + 1 ; k < n ; ++k ) {
					a[k,jpk] -= wy * a[k,ipk];
				}
			}

		}

		return d;
	}

	/// <summary>
	/// two matrix miltiplication
	/// m0 * m1 (follow the time order)
	/// float型 二次元配列 行列積計算　m0 * m1
	/// </summary>
	/// <param name="m0">mat 0</param>
	/// <param name="m1">mat 1</param>
	/// <returns>演算結果行列</returns>
	public static float[,] Multiply( float[,] m0, float[,] m1 )
	{
		float[,] mout = new float[m0.GetLength(0),m1.GetLength(1)];

		for ( int i = 0 ; i < mout.GetLength( 0 ) ; ++i ) {
			for ( int j = 0 ; j < mout.GetLength( 1 ) ; ++j ) {

				mout[i,j] = 0.0f;
				for ( int k = 0 ; k < m0.GetLength( 1 ) ; ++k ) {
					 mout[i,j] += m0[i,k] * m1[k,j];
				}

			}
		}

		return mout;
	}

	/// <summary>
	/// 転置行列 transposed matrix
	/// float型 二次元配列 転置行列計算
	/// </summary>
	/// <param name="m">target matrix</param>
	/// <returns>結果行列</returns>
	public static float[,] Transpose( float[,] m )
	{
		float[,] mout = new float[m.GetLength(1),m.GetLength(0)];
		for ( int i = 0 ; i < m.GetLength( 0 ) ; ++i ) {
			for ( int j = 0 ; j < m.GetLength( 1 ) ; ++j ) {
				mout[j,i] = m[i,j];
			}
		}
		return mout;
	}

	/// <summary>
	/// 疑似逆行列
	/// m+ = ( m~ * m ) ^ -1 * m~
	/// λ値で誤差を調整する
	/// 小さくすれば高精度、ただし逆に精度が落ちやすくなるバランスで考える
	/// </summary>
	/// <param name="m"></param>
	/// <param name="lambda"></param>
	/// <returns>疑似逆行列</returns>
	public static float[,] PseudoInverse( float[,] m, float lambda )
	{
		// Solves (m^T m + lambda I)^-1 m^T. A positive lambda keeps m^T m invertible when m does
		// not have full column rank, at the cost of a small bias. With lambda=0 and rank-deficient
		// m, the result is all zeros.
		float[,] a = Multiply( Transpose(m), m );

		// λ調整
		for ( int i = 0 ; i < a.GetLength(0) ; ++i ) {
			a[i,i] += lambda;
		}

		// Inverse overwrites a with its LU factors. Here a is a temporary, so nothing else is
		// affected.
		float[,] a2 = Inverse( a.GetLength(0), a );

		return Multiply( a2, Transpose(m) );
	}

	/// <summary>
	/// 行列のでバックプリント
	/// </summary>
	/// <param name="mat">target matrix</param>
	/// <param name="name">name</param>
	public static void Print( float[,] mat, string name )
	{
		int row = mat.GetLength(0);
		int col = mat.GetLength(1);

		string str = "----- " + name + "[" + row + " x " + col + "] -----\n";

		for ( int i = 0 ; i < row ; ++i ) {
			str += "(";
			for ( int j = 0 ; j < col ; ++j ) {
				str += mat[i,j];
				if ( j < col - 1 ) {
					str += " ";
				}
			}
			str += ")\n";
		}

		debug.infoLine( str );
	}

	/// <summary>
	/// ベクトル結合 ( m0 <- m1 ) 列数は同じであること
	/// </summary>
	/// <param name="m0">うえ</param>
	/// <param name="m1">した</param>
	/// <returns>結果行列</returns>
	public static Matrix AddVert( Matrix m0, Matrix m1 )
	{
		if ( m0.col != m1.col ) {
			debug.infoLine("MathEx.AddVert() Error[m0.col != m1.col]");
			return m0;
		}

		Matrix m = new Matrix( (m0.row+m1.row), m0.col );

		for ( int i = 0 ; i < m.row ; ++i ) {
			for ( int j = 0 ; j < m.col ; ++j ) {
				if ( i >= m0.row ) {
					m[i,j] = m1[i-m0.row,j];
				} else {
					m[i,j] = m0[i,j];
				}
			}
		}

		return m;
	}

	public static Matrix AddRow( Matrix m0, Matrix m1 )
	{
		return AddVert(m0,m1);
	}

	/// <summary>
	/// ベクトル結合 ( m0 | m1 ) 行数は同じであること
	/// </summary>
	/// <param name="m0">左</param>
	/// <param name="m1">右</param>
	/// <returns>結果行列</returns>
	public static Matrix AddHorz( Matrix m0, Matrix m1 )
	{
		if ( m0.row != m1.row ) {
			debug.infoLine("MathEx.AddHorz() Error[m0.row != m1.row]");
			return m0;
		}

		Matrix m = new Matrix( m0.row, (m0.col+m1.col) );

		for ( int i = 0 ; i < m.row ; ++i ) {
			for ( int j = 0 ; j < m.col ; ++j ) {
				if ( j >= m0.col ) {
					m[i,j] = m1[i,j-m0.col];
				} else {
					m[i,j] = m0[i,j];
				}
			}
		}

		return m;
	}

	public static Matrix AddCol( Matrix m0, Matrix m1 )
	{
		return AddHorz(m0,m1);
	}

	/// <summary>
	/// 逆行列の計算
	/// </summary>
	/// <param name="n">一辺の数。</param>
	/// <param name="m">逆行列の計算をする行列二次元配列</param>
	/// <returns>計算結果の行列</returns>
	public static Matrix Inverse( int n, Matrix m )
	{
		int i, j, ii, ip;
		float w, wx;

		int[]	ipv	= new int[n];
		Matrix	a = new Matrix( m.row, m.col );

		w = LUDecomposition( n, m, ipv );

		if ( w != 0.0f ) {
			for( ii = 0 ; ii < n ; ++ii ) {
				i = 0;
				while( i < n ) {
					ip = ipv[i];
					if ( ip == ii ) {
						wx = 1.0f;
					} else {
						wx = 0.0f;
					}
					
					j = 0;
					while( j < i ) {
						wx = wx - m[j,ip] * a[ii,j];
						j++;
					}
					a[ii,i] = wx;

					i++;
				}
				i = n-1;
				while( i >= 0 ) {
					wx = a[ii,i];
					ip = ipv[i];
					j = i+1;
					while( j < n ) {
						wx = wx - m[j,ip] * a[ii,j];
						j++;
					}
					a[ii,i] = wx / m[i,ip];

					i--;
				}
			}
		}
		return a;
	}

	/// <summary>
	/// LU分解
	/// 逆行列的な考え方で左辺をiの値に対して増やす
	/// </summary>
	/// <param name="n"></param>
	/// <param name="a"></param>
	/// <param name="ip"></param>
	/// <returns></returns>
	public static float LUDecomposition( int n, Matrix a, int[] ip )
	{
		int i, j, k, imax, ipk, jpk;

		float	wx, wy, d;
		d = 0.0f;

		float[] wv = new float[n];

		for ( i = 0 ; i < n ; ++i ) {
			ip[i] = i;

			wx = 0.0f;
			for( k = 0 ; k < n ; ++k ) {
				wy = via.math.abs(a[k,i]);
				if ( wy > wx ) wx = wy;
			}
			if ( wx == 0.0f ) {
				return d;
			}
			wv[i] = 1.0f/wx;
		}

		imax = n-1;

		d = 1.0f;

		for ( i = 0 ; i < n ; ++i ) {
			wx = -1.0f;

			for ( j = i ; j < n ; ++j ) {
				ipk = ip[j];
				wy = via.math.abs(a[i,ipk]) * wv[ipk];
				if ( wy > wx ) {
					wx = wy;
					imax = j;
				}
			}

			ipk = ip[imax];
			if ( imax != i ) {
				ip[imax] = ip[i];
				ip[i] = ipk;

				d = -d;
			}

			wx = a[i,ipk];
			d *= wx;

			if ( wx == 0.0f ) {
				break;
			}

			for ( j = i + 1 ; j < n ; ++j ) {
				jpk = ip[j];
				
				a[i,jpk] = wy = a[i,jpk] / wx;
				for ( k = i + 1 ; k < n ; ++k ) {
					a[k,jpk] -= wy * a[k,ipk];
				}
			}

		}

		return d;
	}

	/// <summary>
	/// 二つの行列積
	/// </summary>
	/// <param name="m0">m0 * m1</param>
	/// <param name="m1">m0 * m1</param>
	/// <returns>演算結果行列</returns>
	public static Matrix Multiply( Matrix m0, Matrix m1 )
	{
		Matrix mout = new Matrix( m0.row, m1.col );

		for ( int i = 0 ; i < mout.row ; ++i ) {
			for ( int j = 0 ; j < mout.col ; ++j ) {

				mout[i,j] = 0.0f;
				for ( int k = 0 ; k < m0.col ; ++k ) {
					 mout[i,j] += m0[i,k] * m1[k,j];
				}

			}
		}

		return mout;
	}

	/// <summary>
	/// 転置行列
	/// </summary>
	/// <param name="m">転置行列計算の対象行列</param>
	/// <returns>結果行列</returns>
	public static Matrix Transpose( Matrix m )
	{
		Matrix mout = new Matrix( m.col, m.row );
		for ( int i = 0 ; i < m.row ; ++i ) {
			for ( int j = 0 ; j < m.col ; ++j ) {
				mout[j,i] = m[i,j];
			}
		}
		return mout;
	}

	/// <summary>
	/// Matrix-class version of PseudoInverse. The temporary a is what gets overwritten by Inverse,
	/// so m itself is not changed.
	/// </summary>
	public static Matrix PseudoInverse( Matrix m , float lambda )
	{
		Matrix a = Multiply( Transpose(m), m );

		// λ調整
		for ( int i = 0 ; i < a.row ; ++i ) {
			a[i,i] += lambda;
		}
		
		Matrix a2 = Inverse( a.row, a );

		return Multiply( a2, Transpose(m) );
	}



	/// <summary>
	/// 行列の構造をデバックプリント
	/// </summary>
	/// <param name="mat">targe matrix</param>
	/// <param name="name">name</param>
	public static void Print( Matrix mat, string name )
	{
		string str = "----- " + name + "[" + mat.row + " x " + mat.col + "] -----\n";

		for ( int i = 0 ; i < mat.row ; ++i ) {
			str += "(";
			for ( int j = 0 ; j < mat.col ; ++j ) {
				str += mat[i,j];
				if ( j < mat.col - 1 ) {
					str += " ";
				}
			}
			str += ")\n";
		}

		debug.infoLine( str );
	}

	/// <summary>
	/// 角度正規化を行う
	/// </summary>
	/// <param name="deg">[-180,180)の間になる</param>
	public static float normalizeDeg( float deg )
	{
		deg %= 360.0f;

		if ( deg >= 180.0f ) {
			deg -= 360.0f;
		} else if ( deg < -180.0f ) {
			deg += 360.0f;
		}

		return deg;
	}

	public static vec3 normalizeDeg( vec3 deg )
	{
		deg.x = normalizeDeg( deg.x );
		deg.y = normalizeDeg( deg.y );
		deg.z = normalizeDeg( deg.z );
		return deg;
	}

	/// <summary>
	/// ラジアン角度の正規化を行う
	/// </summary>
	/// <param name="rad">[-いち３．１４、いち３．１４)</param>
	public static float normalizeRad( float rad )
	{
		const float PI2 = ( 3.14159265359f * 2.0f );
		const float PI = 3.14159265359f;

		// Same folding as normalizeDeg, with a result in [-PI, PI).
		rad %= PI2;

		if ( rad >= PI ) {
			rad -= PI2;
		} else if ( rad < -PI ) {
			rad += PI2;
		}

		return rad;
	}

	/// <summary>
	/// ラジアン角度の正規化を行う
	/// </summary>
	/// <param name="rad">[-いち３．１４、いち３．１４)</param>
	public static vec3 normalizeRad( vec3 rad )
	{
		rad.x = normalizeRad( rad.x );
		rad.y = normalizeRad( rad.y );
		rad.z = normalizeRad( rad.z );
		return rad;
	}

	public static vec3 deg2rad( vec3 deg )
	{
		return new vec3( via.math.deg2rad(deg.x), via.math.deg2rad(deg.y), via.math.deg2rad(deg.z) );
	}

	/// <summary>
	/// ラジアンから度へ変換する
	/// </summary>
	/// <param name="rad"></param>
	public static vec3 rad2deg( vec3 rad )
	{
		return new vec3( via.math.rad2deg(rad.x), via.math.rad2deg(rad.y), via.math.rad2deg(rad.z) );
	}

	/// <summary>
	/// ベースの向きにターゲットがいるか判定 [-180 0 180]
	/// </summary>
	/// <param name="basis">ベース</param>
	/// <param name="target">ターゲット</param>
	/// <param name="rangeY">判定の範囲</param>
	/// <returns>true=いる / false=いない</returns>
	public static bool isFrontDeg( via.Transform basis, vec3 target, float rangeY = 180f )
	{
		float a = diffAngleDeg( basis, target );
		float rangeHalf = rangeY * 0.5f;
		// The range is inclusive at both ends. The default of 180 degrees accepts the whole front
		// half-plane.
		if ( a >= -rangeHalf && a <= rangeHalf ) {
			return true;
		}
		return false;
	}

	public static bool isFrontDeg( via.Joint basis, vec3 target, float rangeY = 180f )
	{
		float a = diffAngleDeg( basis, target );
		float rangeHalf = rangeY * 0.5f;
		if ( a >= -rangeHalf && a <= rangeHalf ) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// ベースの向きにターゲットがいるか判定 [-180 0 180]
	/// </summary>
	/// <param name="basePos">ベース座標</param>
	/// <param name="targetPos">ターゲット座標</param>
	/// <param name="angleY">Y角度</param>
	/// <param name="rangeY">判定の範囲</param>
	/// <returns>true=いる / false=いない</returns>
	public static bool isFrontDeg( vec3 basePos, vec3 targetPos, float angleY, float rangeY = 180f )
	{
		// angleY must be in degrees measured like xzAngleDeg, where 0 is +Z and +90 is +X.
		float a = diffAngleDeg( angleY, xzAngleDeg(targetPos-basePos) );
		float rangeHalf = rangeY * 0.5f;
		if ( a >= -rangeHalf && a <= rangeHalf ) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// ベースの向きにターゲットがいるか判定 [-180 0 180]
	/// </summary>
	/// <param name="basis">ベース</param>
	/// <param name="target">ターゲット</param>
	/// <param name="rangeY">判定の範囲</param>
	/// <returns>true=いる / false=いない</returns>
	public static bool isLeftDeg( via.Transform basis, vec3 target, float rangeY = 180f )
	{
		// Shifting by 90 degrees centres the test window on the side direction. normalizeDeg puts
		// the result back into [-180,180) before the range test.
		float a = normalizeDeg( diffAngleDeg( basis, target ) - 90f );
		float rangeHalf = rangeY * 0.5f;
		if ( a >= -rangeHalf && a <= rangeHalf ) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// ベースの向きにターゲットがいるか判定 [-180 0 180]
	/// </summary>
	/// <param name="basePos">ベース座標</param>
	/// <param name="targetPos">ターゲット座標</param>
	/// <param name="angleY">Y角度</param>
	/// <param name="rangeY">判定の範囲</param>
	/// <returns>true=いる / false=いない</returns>
	public static bool isLeftDeg( vec3 basePos, vec3 targetPos, float angleY, float rangeY = 180f )
	{
		float a = normalizeDeg( diffAngleDeg( angleY, xzAngleDeg(targetPos-basePos) ) - 90f );
		float rangeHalf = rangeY * 0.5f;
		if ( a >= -rangeHalf && a <= rangeHalf ) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// ベースの向きにターゲットがいるか判定 [-180 0 180]
	/// </summary>
	/// <param name="basis">ベース</param>
	/// <param name="target">ターゲット</param>
	/// <param name="rangeY">判定の範囲</param>
	/// <returns>true=いる / false=いない</returns>
	public static bool isRightDeg( via.Transform basis, vec3 target, float rangeY = 180f )
	{
		float a = normalizeDeg( diffAngleDeg( basis, target ) + 90f );
		float rangeHalf = rangeY * 0.5f;
		if ( a >= -rangeHalf && a <= rangeHalf ) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// ベースの向きにターゲットがいるか判定 [-180 0 180]
	/// </summary>
	/// <param name="basePos">ベース座標</param>
	/// <param name="targetPos">ターゲット座標</param>
	/// <param name="angleY">Y角度</param>
	/// <param name="rangeY">判定の範囲</param>
	/// <returns>true=いる / false=いない</returns>
	public static bool isRightDeg( vec3 basePos, vec3 targetPos, float angleY, float rangeY = 180f )
	{
		float a = normalizeDeg( diffAngleDeg( angleY, xzAngleDeg(targetPos-basePos) ) + 90f );
		float rangeHalf = rangeY * 0.5f;
		if ( a >= -rangeHalf && a <= rangeHalf ) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// ベースの向きにターゲットがいるか判定 [-180 0 180]
	/// </summary>
	/// <param name="basis">ベース</param>
	/// <param name="target">ターゲット</param>
	/// <param name="rangeY">判定の範囲</param>
	/// <returns>true=いる / false=いない</returns>
	public static bool isBackDeg( via.Transform basis, vec3 target, float rangeY = 180f )
	{
		float a = normalizeDeg( diffAngleDeg( basis, target ) + 180f );
		float rangeHalf = rangeY * 0.5f;
		if ( a >= -rangeHalf && a <= rangeHalf ) {
			return true;
		}
		return false;
	}

	public static bool isBackDeg( via.Joint basis, vec3 target, float rangeY = 180f )
	{
		float a = normalizeDeg( diffAngleDeg( basis, target ) + 180.0f );
		float rangeHalf = rangeY * 0.5f;
		if ( a >= -rangeHalf && a <= rangeHalf ) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// ベースの向きにターゲットがいるか判定 [-180 0 180]
	/// </summary>
	/// <param name="basePos">ベース座標</param>
	/// <param name="targetPos">ターゲット座標</param>
	/// <param name="angleY">Y角度</param>
	/// <param name="rangeY">判定の範囲</param>
	/// <returns>true=いる / false=いない</returns>
	public static bool isBackDeg( vec3 basePos, vec3 targetPos, float angleY, float rangeY = 180f )
	{
		float a = normalizeDeg( diffAngleDeg( angleY, xzAngleDeg(targetPos-basePos) ) + 180f );
		float rangeHalf = rangeY * 0.5f;
		if ( a >= -rangeHalf && a <= rangeHalf ) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// 内積値をクランプする
	/// </summary>
	/// <param name="lhs"></param>
	/// <param name="rhs"></param>
	/// <returns></returns>
	public static float clampedDot( vec3 lhs, vec3 rhs )
	{
		return via.math.clamp( vector.dot(lhs,rhs), -1f, 1f );
	}

	public static float clampedDot( vec2 lhs, vec2 rhs )
	{
		return via.math.clamp( vector.dot(lhs,rhs), -1f, 1f );
	}

	/// <summary>
	/// [-180.0 , 180.0]度の間にする
	/// </summary>
	/// <param name="from"></param>
	/// <param name="to"></param>
	/// <returns></returns>
	public static float diffAngleDeg( float from, float to )
	{
		float dt0 = (to-from);
		float dt1 = via.math.abs(dt0);
		float dt2 = 360.0f - dt1;
		float sign;
		if ( dt0 >= 0 ) {
			sign = -dt2;
		} else {
			sign = dt2;
		}

		if ( dt1 <= dt2 ) {
			return dt0;
		}

		return sign;
	}

	/// <summary>
	/// [-180.0 , 180.0]度の間にする
	/// </summary>
	/// <param name="basis"></param>
	/// <param name="target"></param>
	/// <returns></returns>
	public static float diffAngleDeg( Transform basis, vec3 target )
	{
		// The heading comes from the basis forward axis (AxisZ) projected onto the XZ plane.
		// Height differences have no effect.
		float b = xzAngleDeg( basis.AxisZ );
		float t = xzAngleDeg( target - basis.Position );
		return diffAngleDeg( b, t );
	}

	/// <summary>
	/// [-180.0 , 180.0]度の間にする
	/// </summary>
	/// <param name="basis"></param>
	/// <param name="target"></param>
	/// <returns></returns>
	public static float diffAngleDeg( Joint basis, vec3 target )
	{
		float b = xzAngleDeg( basis.AxisZ );
		float t = xzAngleDeg( target - basis.Position );
		return diffAngleDeg( b, t );
	}

	/// <summary>
	/// 角度がほぼ同じか
	/// </summary>
	/// <param name="angle1"></param>
	/// <param name="angle2"></param>
	/// <param name="rangeY"></param>
	/// <returns></returns>
	public static bool isSameDirDeg( float angle1, float angle2, float rangeY = 90f )
	{
		// rangeY here is a half-width, unlike isFrontDeg where rangeY is the full width. Example:
		// the default 90 accepts differences up to ±90.
		float diff = normalizeDeg( angle1 - angle2 );
		return ( diff <= rangeY && diff >= -rangeY );
	}

	/// <summary>
	/// XZ Plane
	/// </summary>
	/// <param name="vec"></param>
	/// <returns></returns>
	public static float xzAngleDeg( vec3 vec )
	{
		// atan2(x, z) measures from +Z toward +X. Example: (1,0,0) gives 90 degrees.
		return via.math.rad2deg( via.math.atan2( vec.x, vec.z ) );
	}

	/// <summary>
	/// XZ Plane
	/// </summary>
	/// <param name="vec"></param>
	/// <returns></returns>
	public static float xzAngleDeg( float x, float z )
	{
		return via.math.rad2deg( via.math.atan2( x, z ) );
	}

	/// <summary>
	/// XZ Plane
	/// </summary>
	/// <param name="vec"></param>
	/// <returns></returns>
	public static float xzAngleRad( vec3 vec )
	{
		return via.math.atan2( vec.x, vec.z );
	}

	/// <summary>
	/// XZ Plane
	/// </summary>
	/// <param name="vec"></param>
	/// <returns></returns>
	public static float xzAngleRad( float x, float z )
	{
		return via.math.atan2( x, z );
	}

	/// <summary>
	/// YZ Plane
	/// </summary>
	/// <param name="vec"></param>
	/// <returns></returns>
	public static float yzAngleRad( vec3 vec )
	{
		return via.math.atan2( vec.y, vec.z );
	}

	/// <summary>
	/// YZ Plane
	/// </summary>
	/// <param name="vec"></param>
	/// <returns></returns>
	public static float yzAngleDeg( vec3 vec )
	{
		return via.math.rad2deg( yzAngleRad(vec) );
	}

	/// <summary>
	/// Y Axis
	/// </summary>
	/// <param name="vec"></param>
	/// <returns></returns>
	public static float xAngleRad( vec3 vec )
	{
		// Elevation angle. Zeroing y leaves the horizontal length, so the result is in [-PI/2,
		// PI/2].
		vec3 dir = vec;
		dir.y = 0.0f;
		return via.math.atan2( vec.y, vector.length(dir) );
	}

	/// <summary>
	/// Y Axis
	/// </summary>
	/// <param name="vec"></param>
	/// <returns></returns>
	public static float xAngleDeg( vec3 vec )
	{
		return via.math.rad2deg( xAngleRad(vec) );
	}

	/// <summary>
	/// Y Axis ( XZ Plane )
	/// </summary>
	/// <param name="vec"></param>
	/// <returns></returns>
	public static float yAngleRad( vec3 vec )
	{
		// Zeroing x leaves the length in the YZ plane. The result is the lean toward ±X, in
		// [-PI/2, PI/2].
		vec3 dir = vec;
		dir.x = 0.0f;
		return via.math.atan2( vec.x, vector.length(dir) );
	}

	/// <summary>
	/// Y Axis ( XZ Plane )
	/// </summary>
	/// <param name="vec"></param>
	/// <returns></returns>
	public static float yAngleDeg( vec3 vec )
	{
		return via.math.rad2deg( yAngleRad(vec) );
	}

	/// <summary>
	/// ラジアン角度を求める(-PI <= angle <= +PI)
	/// </summary>
	/// <param name="v0"></param>
	/// <param name="v1"></param>
	/// <returns>ラジアン角度</returns>
	public static float angle( vec3 v0, vec3 v1 )
	{
		// If either vector has zero length the result is 0. The clamp keeps acos from returning
		// NaN when rounding pushes the cosine slightly past ±1. The result is in [0, PI], not
		// negative.
		float len = vector.length(v0) * vector.length(v1);
		if ( len <= 0.0f ) return 0.0f;

		float dot = vector.dot(v0,v1) / len;
		dot = via.math.min( dot, 1.0f );
		dot = via.math.max( dot, -1.0f );

		return via.math.acosf( dot );
	}

	/// <summary>
	/// ラジアン角度を求める(-PI <= angle <= +PI)
	/// 回転軸も考慮する
	/// </summary>
	/// <param name="v0"></param>
	/// <param name="v1"></param>
	/// <param name="axis"></param>
	/// <returns>ラジアン角度</returns>
	public static float angle( vec3 v0, vec3 v1, vec3 axis )
	{
		float radian = angle( v0, v1 );

		vec3 cross = vector.cross( v0, v1 );
		// The sign comes from which side of axis the cross product falls on. When the cross
		// product is perpendicular to axis or zero, the angle stays positive.
		if ( vector.dot(cross,axis) < 0 ) {
			radian *= -1.0f;
		}

		return radian;
	}

	/// <summary>
	/// 角度制限
	/// </summary>
	/// <param name="pos">角度調整したい位置</param>
	/// <param name="typeX">X軸ベースの角度制限の計算方法タイプ</param>
	/// <param name="minAngleX">minAngleX より少ない角度 ]deg[</param>
	/// <param name="maxAngleX">maxAngleX より大きい角度 ]deg[</param>
	/// <param name="typeY">Y軸ベースの角度制限の計算方法タイプ</param>
	/// <param name="minAngleY">minAngleY より少ない角度 ]deg[</param>
	/// <param name="maxAngleY">maxAngleY より大きい角度 ]deg[</param>
	/// <param name="isDraw">角度調整できない時は true が返る</param>
	/// <returns>方向</returns>
	public static vec4 limitAngle( vec3 pos, mat4 baseMat, int typeX, float minAngleX, float maxAngleX, int typeY, float minAngleY, float maxAngleY, bool isDraw = false )
	{
		bool isOver = false;

		vec3 dir = vector.transformCoord( pos, matrix.inverseFast(baseMat) );

		// X軸ベースの角度制限計算
		float sub = 0f;
		mat4 mAdj = mat4.Identity;
		switch ( typeX )
		{
			case 0: {
				// Pitch is negated so that a positive limit means looking downward, matching the
				// sign makeRotateAxis uses below.
				float x = -1.0f * xAngleRad(dir);
				sub = 0f;
				if ( x <= minAngleX ) {
					sub	= minAngleX - x;
					isOver = true;
				} else if ( x >= maxAngleX ) {
					sub	= maxAngleX - x;
					isOver = true;
				}
				vec3 v = dir;
				v.y = 0f;
				// The axis is horizontal × dir. For a vertical dir the horizontal part is zero,
				// which leaves no usable axis.
				vec3 axis = vector.normalize( vector.cross( v, dir ) );
				if ( sub > 0 ) {
					sub *= -1f;
				}
				mAdj = matrix.makeRotateAxis( axis, sub );
				dir = vector.transformCoord( dir, mAdj );
				break;

			}
			case 1: {
				float x = -1.0f * yzAngleRad(dir);
				sub = 0;
				if ( x <= minAngleX ) {
					sub = minAngleX - x;
					isOver = true;
				} else if ( x >= maxAngleX ) {
					sub = maxAngleX - x;
					isOver = true;
				}
				mAdj = matrix.makeRotateX( sub );
				dir = vector.transformCoord( dir, mAdj );
				break;
			}
		}

		// Y軸ベースの角度制限計算
		switch ( typeY )
		{
			case 0: {
				// Converts yAngleDeg to radians here so it can be compared with minAngleY and
				// maxAngleY, which are in radians.
				float y = math.deg2rad( yAngleDeg(dir) );
				sub = 0f;
				if ( y <= minAngleY ) {
					sub = minAngleY - y;
					isOver = true;
				} else if ( y >= maxAngleY ) {
					sub = maxAngleY - y;
					isOver = true;
				}
				vec3 v = dir;
				v.x = 0f;
				vec3 axis = vector.normalize( vector.cross( v, dir ) );
				if ( sub > 0 ) {
					sub *= -1f;
				}
				mAdj = matrix.makeRotateAxis( axis, sub );
				dir = vector.transformCoord( dir, mAdj );
				break;
			}
			case 1: {
				float y = xzAngleRad(dir);
				sub = 0;
				if ( y <= minAngleY ) {
					sub = minAngleY - y;
					isOver = true;
				} else if ( y >= maxAngleY ) {
					sub = maxAngleY - y;
					isOver = true;
				}
				mAdj = matrix.makeRotateY( sub );
				dir = vector.transformCoord( dir, mAdj );
				break;
			}
		}

		vec3 posOut = vector.transformCoord( dir, baseMat );
		vec4 _out = new vec4( posOut, 0 );
		if ( isOver ) {
			_out.w = (true)?1:0;
		} else {
			_out.w = (false)?1:0;
		}
		return _out;
	}

	public static vec4 limitAngle( vec3 dir, int typeX, float minAngleX, float maxAngleX, int typeY, float minAngleY, float maxAngleY )
	{
		return limitAngle( dir, mat4.Identity, typeX, minAngleX, maxAngleX, typeY, minAngleY, maxAngleY, false );
	}

	public static vec4 limitAngleX( vec3 dir, int typeX, float minAngleX, float maxAngleX )
	{
		bool isOver = false;

		// X軸ベースの角度制限計算
		float sub = 0f;
		mat4 mAdj = mat4.Identity;
		switch ( typeX )
		{
			case 0: {
				float x = -1.0f * xAngleRad(dir);
				sub = 0f;
				if ( x <= minAngleX ) {
					sub	= minAngleX - x;
					isOver = true;
				} else if ( x >= maxAngleX ) {
					sub	= maxAngleX - x;
					isOver = true;
				}
				vec3 v = dir;
				v.y = 0f;
				vec3 axis = vector.normalize( vector.cross( v, dir ) );
				if ( sub > 0 ) {
					sub *= -1f;
				}
				mAdj = matrix.makeRotateAxis( axis, sub );
				dir = vector.transformCoord( dir, mAdj );
				break;

			}
			case 1: {
				float x = -1.0f * yzAngleRad(dir);
				sub = 0;
				if ( x <= minAngleX ) {
					sub = minAngleX - x;
					isOver = true;
				} else if ( x >= maxAngleX ) {
					sub = maxAngleX - x;
					isOver = true;
				}
				mAdj = matrix.makeRotateX( sub );
				dir = vector.transformCoord( dir, mAdj );
				break;
			}
		}

		vec4 _out = new vec4( dir, 0 );
		if ( isOver ) {
			_out.w = (true)?1:0;
		} else {
			_out.w = (false)?1:0;
		}
		return _out;
	}

	/// <summary>
	/// 角度補完 [0 , 360[
	/// </summary>
	/// <param name="a"></param>
	/// <param name="b"></param>
	/// <param name="t"></param>
	/// <returns></returns>
	public static float lerpDeg( float a, float b, float t )
	{
		float lerp = a + (b - a) * t;
		return lerp % 360.0f;
	}

	public static void getDirectionXY( vec3 z, out vec3 x, out vec3 y )
	{
		// Uses world Y as the reference up unless z is within 60 degrees of vertical (|dot| >
		// 0.5). In that case it switches to -X so the cross product stays well away from zero.
		if ( via.math.fabsf(vector.dot( z, vec3.AxisY )) <= 0.5f ) {
			x = vector.normalize( vector.cross( z, vec3.AxisY ) );
			y = vector.cross( z, x );
		} else {
			y = vector.normalize( vector.cross( z, -vec3.AxisX ) );
			x = vector.cross( y, z );
		}
	}

	/// <summary>
	/// Builds a B-spline basis table by the Cox-de Boor recursion and writes one weight per control
	/// point into B, which is replaced with a new array of length n. The order is raised by one, so
	/// the table has order+1 columns and the knot vector has n+order+1 entries. Example: n=4 and
	/// order=2 give 7 knots.
	/// </summary>
	private static void de_Boor_Cox( int n, bool b, float[] p , float t, int order, ref float[] B )
	{
		B = new float[n];
		order++;
		int i, j;
		//Bスプライン基底関数テーブル
		//  2次だと 4
		//  3次だと 5
		//  4次だと 6
		float[,] tmpB	= new float[n+order,order];
		//ノットベクター
		float[] knot	= new float[n+order];
		//tmpBの初期化
		i=0;
		while( i < n+order ) {
			j = 0;
			while( j < order ) {
				tmpB[i,j] = 0.0f;
				j++;
			}
			i++;
		}
		// ノットベクトルに値を代入
		if( b ) {
			i = 0;
			while( i < order ) {
				knot[i] = p[0];
				i++;
			}
			i = order;
			while( i < n ) {
				knot[i] = (p[i-order] + p[i]) * 0.5f;
				i++;
			}
			i = n;
			while( i < n+order ) {
				knot[i] = p[n-1];
				i++;
			}
		} else {
			i = 0;
			while( i < order ) {
				knot[i] = 0.0f;
				i++;
			}
			i = order;
			while( i < n ) {
				// Interior knots are offset by half the order. Example: with order 3 (after the
				// increment), i=3 gives 0+1.5=1.5.
				knot[i] = i-order + order*0.5f;
				i++;
			}
			i = n;
			while( i < n+order ) {
				knot[i] = n-1;
				i++;
			}
		}
		//入力値が属するtmpB[i,0]に1.0を代入
		i = 0;
		while( i < n ) {
			if(knot[i] <= t && t < knot[i+1]) {
				tmpB[i,0] = 1.0f;
			}
			i++;
		}
		// The main loop uses half-open spans, so t equal to the last knot would get no weight.
		// This catches the end of the curve, with a small tolerance for float rounding at t = n-1.
		if (knot[n+order-2]<=t && t<=knot[n+order-1]+0.00001f) {
			tmpB[n-1,0] = 1.0f;
		}
		//tmpB行列を完成させる
		j = 1;
		// Each column j is built from column j-1 and rows i and i+1. That is why tmpB has n+order
		// rows: it stops row i+1 from going out of bounds when i=n-1.
		while( j < order ) {
			i = 0;
			while( i < n ) {
				tmpB[i,j] = 0.0f;
				// Equal knots would make this term divide by zero. Skipping the term when the
				// knots match follows the usual 0/0 = 0 rule of the recursion.
				if (knot[i+1]!=knot[i+j+1]) {
					tmpB[i,j] += (knot[i+j+1]-t)*tmpB[i+1,j-1]/(knot[i+j+1]-knot[i+1]);
				}
				if ( knot[i]!=knot[i+j] ) {
					tmpB[i,j] += (t-knot[i])*tmpB[i,j-1]/(knot[i+j]-knot[i]);
				}
				i++;
			}
			j++;
		}
		//m_B[]にBスプライン基底関数テーブル（tmpBテーブルの最後の列）を代入し終了
		i = 0;
		while( i < n ) {
			B[i] = tmpB[i,order-1];
			i++;
		}
	}

	/// <summary>
	/// ベジェ曲線計算
	/// </summary>
	/// <param name="points">計算されたベジェ曲線の点配列</param>
	/// <param name="ctrl_point">ベジェ曲線を形作る制御点の位置</param>
	/// <param name="order">次数</param>
	/// <param name="div">曲線を何分割するか</param>
	public static void CalcBspline( ref vec3[] points, List<vec3> ctrl_point, int order = 2, int div = 32 )
	{
		// The result always holds div+1 points, with both ends included. Any array passed in
		// through points is replaced.
		points = new vec3[div + 1];

		int	n = ctrl_point.Count;

		float[] pp = null;
		float[] m_B = null;

		vec3 w = vec3.Zero;
		for ( int i = 0; i <= div; i++ )
		{
			//指定した次数のBスプライン基底関数テーブルを作成する
			float t = 0f + (n - 1) * i / (float)div;

			de_Boor_Cox (n, false, pp, t, order, ref m_B);

			w = vec3.Zero;
			for (int j = 0; j < n; j++)
			{
				//Bスプライン基底関数を制御点に乗算し曲線を描く
				w.x += m_B[j] * ctrl_point[j].x;
				w.y += m_B[j] * ctrl_point[j].y;
				w.z += m_B[j] * ctrl_point[j].z;
			}
			points[i] = w;
		}
	}

	/// <summary>
	/// This evaluates the same curve as CalcBspline, but each point is thrown away after it is
	/// computed.
	/// </summary>
	public static void DrawBspline( List<vec3> ctrl_point, int order = 2, int div = 32 )
	{
		int n = ctrl_point.Count;

		float[] pp = null;
		float[] m_B = null;

		vec3 w = vec3.Zero;
		for ( int i = 0; i <= div; i++ )
		{
			//指定した次数のBスプライン基底関数テーブルを作成する
			float t = 0.0f + (n - 1) * i / (float)div;

			de_Boor_Cox( n, false, pp, t, order, ref m_B );

			w = vec3.Zero;
			for (int j = 0; j < n; j++)
			{
				//Bスプライン基底関数を制御点に乗算し曲線を描く
				w.x += m_B[j] * ctrl_point[j].x;
				w.y += m_B[j] * ctrl_point[j].y;
				w.z += m_B[j] * ctrl_point[j].z;
			}
		}
	}

	/// <summary>
	/// Planeを行列で変形させる
	/// </summary>
	/// <param name="plane">Plane</param>
	/// <param name="mat">行列</param>
	/// <returns>Plane</returns>
	public static Plane transform( this Plane plane, mat4 mat )
	{
		vec3 n0 = plane.Normal;
		// The plane is reduced to its closest point to the origin. That point is transformed as a
		// position and the normal as a direction.
		vec3 d = n0 * plane.Distance * -1f;
		vec3 n1 = multiplyNormal( mat, n0 );
		vec3 d1 = multiply( mat, d );
		return new Plane( n1, d1 );
	}

	/// <summary>
	/// Planeを位置移動させる
	/// </summary>
	/// <param name="plane">Plane</param>
	/// <param name="offset">Plane</param>
	/// <returns>Plane</returns>
	public static Plane translate( this Plane plane, vec3 offset )
	{
		vec3 n0 = plane.Normal;
		vec3 d = n0 * plane.Distance * -1f;
		vec3 d1 = d + offset;
		return new Plane( n0, d1 );
	}

	/// <summary>
	/// Planeと点の距離を計算する
	/// </summary>
	/// <param name="plane">Plane</param>
	/// <param name="point">点</param>
	/// <returns>距離</returns>
	public static float distance( this Plane plane, vec3 pos )
	{
		return collision.distance( plane, pos );
	}

	/// <summary>
	/// LineSegmentを行列で変形させる
	/// </summary>
	/// <param name="line">線分</param>
	/// <param name="mat">行列</param>
	/// <returns>線分</returns>
	public static LineSegment transform( this LineSegment line, mat4 mat )
	{
		vec3 p0 = multiply( mat, line.p0 );
		vec3 p1 = multiply( mat, line.p1 );
		return new LineSegment( p0, p1 );
	}
	
	/// <summary>
	/// LineSegmentを位置移動させる
	/// </summary>
	/// <param name="line">線分</param>
	/// <param name="offset">移動量</param>
	/// <returns>線分</returns>
	public static LineSegment translate( this LineSegment line, vec3 offset )
	{
		vec3 p0 = line.p0 + offset;
		vec3 p1 = line.p1 + offset;
		return new LineSegment( p0, p1 );
	}

	// Rayを使った当たり判定

	public static bool intersectRaySphere( Ray ray, vec3 sphereCenter, float sphereRadius )
	{
		vec3 center = sphereCenter - ray.from;
		float distance = center.length();		// center と ray.from の距離

		float dot = vector.dot( ray.dir, center );		// レイの後方にあるか判断するため

		// A sphere behind the ray start only counts when the start point is inside it.
		if ( dot < 0 ) {
			if ( distance <= sphereRadius ) {	// レイの始点が球内にあるかどうか
				return true;
			} else {
				return false;
			}
		}

		float t = vector.dot( ray.dir, center );		// r と center の直線 center から垂線が下りる長さ
		// Squared distance from the centre to the ray's line. Dividing by |dir|^2 means dir does
		// not need to be unit length.
		float s = vector.dot( center, center ) - ((t*t) / vector.dot( ray.dir, ray.dir ));

		if ( s < sphereRadius * sphereRadius ) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// 方向ベクトルからOBBを作成する
	/// </summary>
	/// <param name="extents">大きさ</param>
	/// <param name="direction">方向</param>
	/// <param name="transition">位置</param>
	/// <param name="angleY">Y軸回転角度</param>
	/// <returns>OBB</returns>
	public static OBB createObbFromDirection( vec3 extents, vec3 direction, vec3 transition, float angleY = 0f )
	{
		vec3 x = vec3.Zero;
		vec3 y = vec3.Zero;
		getDirectionXY( direction, out x, out y );
		mat4 mBase = makeMatrixZY( direction, y, transition );
		mat4 mRotY = matrix.makeRotateY( angleY );
		// Rotates by -PI/2 about X in addition to the base frame built from direction.
		mat4 mRotX = matrix.makeRotateX( -math.PIDIV2 );
		mat4 mOut = matrix.mul( matrix.mul( mRotY, mRotX ), mBase );
		return new OBB( extents, mOut );
	}

	/// <summary>
	/// ベクトル座標変換
	/// </summary>
	/// <param name="mat">変換行列</param>
	/// <param name="vec">変換元ベクトル</param>
	/// <returns>変換後のベクトル</returns>
	public static vec3 multiply( this mat4 mat, vec3 vec )
	{
		return vector.transformCoord( vec, mat );
	}

	/// <summary>
	/// ベクトル回転
	/// </summary>
	/// <param name="mat">回転行列</param>
	/// <param name="vec">回転元ベクトル</param>
	/// <returns>回転後のベクトル</returns>
	public static vec3 multiplyNormal( this mat4 mat, vec3 vec )
	{
		return vector.transformNormal( vec, mat );
	}

	public static Plane multiply( this mat4 mat, Plane plane )
	{
		return transform( plane, mat );
	}

	public static LineSegment multiply( this mat4 mat, LineSegment line )
	{
		return transform( line, mat );
	}

	/// <summary>
	/// 逆行列
	/// </summary>
	/// <param name="src">元の行列</param>
	/// <returns>逆行列</returns>
	public static mat4 inverse( this mat4 src )
	{
		return matrix.inverse( src );
	}

	/// <summary>
	/// 近似逆行列
	/// </summary>
	/// <param name="src">元の行列</param>
	/// <returns>逆行列</returns>
	public static mat4 inverseFast( this mat4 src )
	{
		return matrix.inverseFast( src );
	}

	public static void setAxisX( ref mat4 m, vec3 x )
	{
		m.m0 = new vec4( x, 0f );
	}

	public static vec3 getAxisX( this mat4 m )
	{
		return m.m0.xyz;
	}

	public static void setAxisY( ref mat4 m, vec3 y )
	{
		m.m1 = new vec4( y, 0f );
	}

	public static vec3 getAxisY( this mat4 m )
	{
		return m.m1.xyz;
	}

	public static void setAxisZ( ref mat4 m, vec3 z )
	{
		m.m2 = new vec4( z, 0f );
	}

	public static vec3 getAxisZ( this mat4 m )
	{
		return m.m2.xyz;
	}

	/// <summary>
	/// Same row as setPosition. The translation is kept in m3 with w=1.
	/// </summary>
	public static void setAxisW( ref mat4 m, vec3 w )
	{
		m.m3 = new vec4( w, 1f );
	}

	public static vec3 getAxisW( this mat4 m )
	{
		return m.m3.xyz;
	}

	public static void setPosition( ref mat4 m, vec3 pos )
	{
		m.m3 = new vec4( pos, 1f );
	}

	public static vec3 getPosition( this mat4 m )
	{
		return m.m3.xyz;
	}

	/// <summary>
	/// 行列を位置移動させる
	/// </summary>
	/// <param name="m">行列</param>
	/// <param name="offset">移動量</param>
	/// <returns>行列</returns>
	public static mat4 translate( this mat4 m, vec3 offset )
	{
		mat4 _out = m;
		_out.m3 = m.m3 + new vec4( offset, 0f );
		return _out;
	}

	public static Quaternion getRotation( this mat4 m )
	{
		return matrix.rotateQuaternion( m );
	}

	/// <summary>
	/// Also scales the translation row m3, so the position scales with the rotation axes.
	/// </summary>
	public static void setScale( ref mat4 m, float scale )
	{
		m.m00 *= scale;
		m.m01 *= scale;
		m.m02 *= scale;
		m.m10 *= scale;
		m.m11 *= scale;
		m.m12 *= scale;
		m.m20 *= scale;
		m.m21 *= scale;
		m.m22 *= scale;
		m.m30 *= scale;
		m.m31 *= scale;
		m.m32 *= scale;
	}

	public static vec3 getScale( this mat4 m )
	{
		float x = via.math.sqrt( m.m00 * m.m00 + m.m01 * m.m01 + m.m02 * m.m02 );
		float y = via.math.sqrt( m.m10 * m.m10 + m.m11 * m.m11 + m.m12 * m.m12 );
		float z = via.math.sqrt( m.m20 * m.m20 + m.m21 * m.m21 + m.m22 * m.m22 );
		return new vec3( x, y, z );
	}

	/// <summary>
	/// 位置・回転・スケールから行列を作成する
	/// </summary>
	/// <param name="trans">位置</param>
	/// <param name="rot">回転</param>
	/// <param name="scale">スケール</param>
	/// <returns>TRS行列</returns>
	public static mat4 makeMatrixTRS( vec3 trans, Quaternion rot, vec3 scale )
	{
		mat4 mscale = matrix.makeScale( scale );
		mat4 mrot = matrix.makeRotateQuaternion( rot );
		mat4 mtrans = matrix.makeTranslate( trans );
		// Row-vector order: scale first, then rotate, then translate.
		return matrix.mul( matrix.mul( mscale, mrot ), mtrans );
	}

	/// <summary>
	/// YawPitchRoll
	/// </summary>
	/// <param name="yaw">Yaw</param>
	/// <param name="pitch">Pitch[]</param>
	/// <param name="roll">Roll</param>
	/// <returns></returns>
	public static mat4 makeMatrixYawPitchRoll( float yaw, float pitch = 0f, float roll = 0f )
	{
		// The result is transposed to fit the matrix layout this engine uses for yaw/pitch/roll.
		// Pitch is the first argument passed to makeRotationRollPitchYaw.
		return matrix.transpose(makeMatrixQuaternion( quaternion.makeRotationRollPitchYaw( pitch, yaw, roll ) ));
	}

	/// <summary>
	/// 回転行列から、ヨー、ピッチ、ロールを求める。
	/// </summary>
	/// <param name="m">回転行列</param>
	/// <param name="yaw">ψ。ヨー軸は右手系で、もし回転行列中の軸が直交していないにもかかわらず、それらベクトルを直交規格化した場合、たとえばψ ≥ π/2において極性特異点が起こる。</param>
	/// <param name="pitch">θ。ピッチ軸は右手系で、|θ| ≤ π/2であり、特異点の条件はcos θ = 0。</param>
	/// <param name="roll">φ。ロール軸は右手系で、|φ| ≤ πであり、特異点の条件はcos θ = 0。</param>
	public static void getYawPitchRoll( this mat4 m, out float yaw, out float pitch, out float roll )
	{
		yaw		= via.math.atan2( m.m02, m.m22 );		// atan2( m02, m22 )
		pitch	= via.math.asin( -m.m12 );				// asin( -m12 )
		roll	= via.math.atan2( m.m10, m.m11 );		// atan2( m10, m11 )

		// When cos(pitch) is near zero, yaw and roll are not separable (gimbal lock), so each is
		// shifted by ±PI depending on the sign of its source element.
		if ( via.math.abs(via.math.cos(pitch)) < 0.000001 ) {
			yaw		+=		( m.m02 > 0.0f )? M_PI : -M_PI;	// m02 > 0 ? π : -π
			roll	+=		( m.m10 > 0.0f )? M_PI : -M_PI;	// m10 > 0 ? π : -π
		}

		// Nan対策
		if ( yaw != yaw ) {
			yaw = 0f;
		}
		if ( pitch != pitch ) {
			pitch = 0f;
		}
		if ( roll != roll ) {
			roll = 0f;
		}
	}

	/// <summary>
	/// Transformを行列に変換する
	/// </summary>
	/// <param name="t"></param>
	/// <returns></returns>
	public static mat4 makeMatrixTransform( via.Transform t )
	{
		mat4 _out;
		_out = makeMatrixTRS( t.Position, t.Rotation, t.LocalScale );
		return _out;
	}

	public static mat4 makeMatrixQuaternion( Quaternion rotation )
	{
		return makeMatrixTRS( vec3.Zero, rotation, vec3.One );
	}

	public static mat4 makeMatrixXY( vec3 x, vec3 y, vec3 position = default(vec3) )
	{
		vec3 x_tmp;
		vec3 y_tmp;
		vec3 z_tmp;

		//すべての成分を正規化
		x_tmp = vector.normalize( x );

		// ｚ軸はｘ軸とｙ軸の外積
		z_tmp = vector.cross( x_tmp, y );
		z_tmp = vector.normalize( z_tmp );

		//ｙ軸は、z軸と、x軸の外積  
		y_tmp = vector.cross( z_tmp, x_tmp );
		y_tmp = vector.normalize( y_tmp );

		mat4 _out = new mat4();
		_out.m0 = new vec4( x_tmp, 0f );
		_out.m1 = new vec4( y_tmp, 0f );
		_out.m2 = new vec4( z_tmp, 0f );
		_out.m3 = new vec4( position.x, position.y, position.z, 1f );

		return _out;
	}

	public static mat4 makeMatrixYZ( vec3 y, vec3 z, vec3 position = default(vec3) )
	{
		vec3 x_tmp;
		vec3 y_tmp;
		vec3 z_tmp = vec3.Zero;

		//すべての成分を正規化
		y_tmp = vector.normalize( y );

		// ｘ軸はｙ軸とｚ軸の外積
		x_tmp = vector.cross( y_tmp, z );
		x_tmp = vector.normalize( x_tmp );

		// ｚ軸はｘ軸とｙ軸の外積
		z_tmp = vector.cross( x_tmp, y_tmp );
		z_tmp = vector.normalize( z_tmp );

		mat4 _out = new mat4();
		_out.m0 = new vec4( x_tmp, 0f );
		_out.m1 = new vec4( y_tmp, 0f );
		_out.m2 = new vec4( z_tmp, 0f );
		_out.m3 = new vec4( position.x, position.y, position.z, 1f );

		return _out;
	}

	public static mat4 makeMatrixZX( vec3 z, vec3 x, vec3 position = default(vec3) )
	{
		vec3 x_tmp;
		vec3 y_tmp;
		vec3 z_tmp;

		//すべての成分を正規化
		z_tmp = vector.normalize( z );

		// ｙ軸はｚ軸とｘ軸の外積
		y_tmp = vector.cross( z_tmp, x );
		y_tmp = vector.normalize( y_tmp );

		// ｘ軸はｙ軸とｚ軸の外積
		x_tmp = vector.cross( y_tmp, z_tmp );
		x_tmp = vector.normalize( x_tmp );

		mat4 _out = new mat4();
		_out.m0 = new vec4( x_tmp, 0f );
		_out.m1 = new vec4( y_tmp, 0f );
		_out.m2 = new vec4( z_tmp, 0f );
		_out.m3 = new vec4( position.x, position.y, position.z, 1f );

		return _out;
	}

	public static mat4 makeMatrixYX( vec3 y, vec3 x, vec3 position = default(vec3) )
	{
		vec3 x_tmp;
		vec3 y_tmp;
		vec3 z_tmp;

		//すべての成分を正規化
		y_tmp = vector.normalize( y );
		
		// ｚ軸はｘ軸とｙ軸の外積
		z_tmp = vector.cross( x, y_tmp );
		z_tmp = vector.normalize( z_tmp );

		// ｘ軸はｙ軸とｚ軸の外積
		x_tmp = vector.cross( y_tmp, z_tmp );
		x_tmp = vector.normalize( x_tmp );

		mat4 _out = new mat4();
		_out.m0 = new vec4( x_tmp, 0f );
		_out.m1 = new vec4( y_tmp, 0f );
		_out.m2 = new vec4( z_tmp, 0f );
		_out.m3 = new vec4( position.x, position.y, position.z, 1f );

		return _out;
	}

	public static mat4 makeMatrixZY( vec3 z, vec3 y, vec3 position = default(vec3) )
	{
		vec3 x_tmp;
		vec3 y_tmp;
		vec3 z_tmp;

		//すべての成分を正規化
		z_tmp = vector.normalize( z );

		// ｘ軸はｙ軸とｚ軸の外積
		x_tmp = vector.cross( y, z_tmp );
		x_tmp = vector.normalize( x_tmp );

		// ｙ軸はｚ軸とｘ軸の外積
		y_tmp = vector.cross( z_tmp, x_tmp );
		y_tmp = vector.normalize( y_tmp );

		mat4 _out = new mat4();
		_out.m0 = new vec4( x_tmp, 0f );
		_out.m1 = new vec4( y_tmp, 0f );
		_out.m2 = new vec4( z_tmp, 0f );
		_out.m3 = new vec4( position.x, position.y, position.z, 1f );

		return _out;
	}

	public static mat4 makeMatrixXZ( vec3 x, vec3 z, vec3 position = default(vec3) )
	{
		vec3 x_tmp;
		vec3 y_tmp;
		vec3 z_tmp;

		//すべての成分を正規化
		x_tmp = vector.normalize( x );

		// ｙ軸はｚ軸とｘ軸の外積
		y_tmp = vector.cross( z, x_tmp );
		y_tmp = vector.normalize( y_tmp );

		// ｚ軸はｘ軸とｙ軸の外積
		z_tmp = vector.cross( x_tmp, y_tmp );
		z_tmp = vector.normalize( z_tmp );

		mat4 _out = new mat4();
		_out.m0 = new vec4( x_tmp, 0f );
		_out.m1 = new vec4( y_tmp, 0f );
		_out.m2 = new vec4( z_tmp, 0f );
		_out.m3 = new vec4( position.x, position.y, position.z, 1f );

		return _out;
	}

	public static mat4 makeMatrixAxisAnglePosition( vec3 axis, float angle, vec3 position )
	{
		mat4 mtrans = makeMatrixTRS( position, Quaternion.Identity, vec3.One );
		Quaternion qrot = quaternion.makeRotationAxis( axis, angle );
		mat4 mrot = makeMatrixTRS( vec3.Zero, qrot, vec3.One );
		mat4 mtrans2 = makeMatrixTRS( -position, Quaternion.Identity, vec3.One );

		// Translates to the origin, rotates, then translates back, so the rotation pivots around
		// position.
		return matrix.mul( matrix.mul( mtrans2, mrot ), mtrans );	// [OK]	TRS行列の作成
	}

	public static mat4 makeMatrixAnglePosition( vec3 angle, vec3 position )
	{
		mat4 mtrans = makeMatrixTRS( position, Quaternion.Identity, vec3.One );
		Quaternion qrot = quaternion.makeRotationRollPitchYaw( angle.x, angle.y, angle.z );
		mat4 mrot = makeMatrixTRS( vec3.Zero, qrot, vec3.One );
		mat4 mtrans2 = makeMatrixTRS( -position, Quaternion.Identity, vec3.One );

		return matrix.mul( matrix.mul( mtrans2, mrot ), mtrans );		// [OK]	TRS行列の作成
	}

	/// <summary>
	/// 行列の球面線形補間
	/// </summary>
	/// <param name="m1"></param>
	/// <param name="m2"></param>
	/// <param name="t"></param>
	/// <returns></returns>
	public static mat4 slerp( mat4 m1, mat4 m2, float t )
	{
		// 回転行列をQuaternionにする
		Quaternion quat1 = m1.getRotation();
		Quaternion quat2 = m2.getRotation();

		// 球面線形補間で求める
		Quaternion tmp = quaternion.slerp( quat1, quat2, t );

		// Quaternionを回転行列に戻す
		mat4 _out = makeMatrixQuaternion( tmp );

		// Only rotation and position are blended. Scale from m1 and m2 is dropped, so the result
		// always has unit scale.
		vec3 pos = vector.lerp( m1.getPosition(), m2.getPosition(), t );	// 計算結果を設定する
		setPosition( ref _out, pos );
		return _out;
	}

	/// <summary>
	/// 行列の線形補間
	/// </summary>
	/// <param name="m1"></param>
	/// <param name="m2"></param>
	/// <param name="t"></param>
	/// <returns></returns>
	public static mat4 lerp( mat4 m1, mat4 m2, float t )
	{
		// 回転行列をQuaternionにする
		Quaternion quat1 = m1.getRotation();
		Quaternion quat2 = m2.getRotation();

		// 線形補間で求める
		Quaternion tmp = quaternion.lerp( quat1, quat2, t );

		// Quaternionを回転行列に戻す
		mat4 _out = makeMatrixQuaternion( tmp );

		vec3 pos = vector.lerp( m1.getPosition(), m2.getPosition(), t );	// 計算結果を設定する
		setPosition( ref _out, pos );
		return _out;
	}

	/// <summary>
	/// 回転順を指定してオイラー角から行列に変換する
	/// </summary>
	/// <param name="angle"></param>
	/// <param name="order"></param>
	/// <returns></returns>
	public static mat4 makeMatrixEulerAngle( vec3 angle, RotationOrder order )
	{
		switch ( order )
		{
		case RotationOrder.XYZ: return matrix.makeRotateXYZ( angle );
		case RotationOrder.XZY: return matrix.makeRotateXZY( angle );
		case RotationOrder.YXZ: return matrix.makeRotateYXZ( angle );
		case RotationOrder.YZX: return matrix.makeRotateYZX( angle );
		case RotationOrder.ZXY: return matrix.makeRotateZXY( angle );
		case RotationOrder.ZYX: return matrix.makeRotateZYX( angle );
		}
		return mat4.Identity;
	}

	/// <summary>
	/// Quaternionの計算
	/// </summary>
	/// <param name="quat"></param>
	/// <param name="vec"></param>
	/// <returns></returns>
	public static vec3 multiplyNormal( this Quaternion quat, vec3 vec )
	{
		return vector.transform( vec, quat );
	}

	/// <summary>
	/// 逆Quaternion
	/// </summary>
	/// <param name="src">転置するQuaternion</param>
	/// <returns>転置されたsrc</returns>
	public static Quaternion inverse( this Quaternion src )
	{
		return quaternion.inverse( src );
	}

	/// <summary>
	/// 正規化Quaternion
	/// </summary>
	/// <param name="src">正規化するQuaternion</param>
	/// <returns>正規化されたsrc</returns>
	public static Quaternion normalize( this Quaternion src )
	{
		return quaternion.normalize( src );
	}

	/// <summary>
	/// 正規化ベクトル
	/// </summary>
	/// <param name="src">正規化するベクトル</param>
	/// <returns>正規化された src</returns>
	public static vec3 normalize( this vec3 src )
	{
		return vector.normalize( src );
	}

	/// <summary>
	/// 近似正規化ベクトル
	/// </summary>
	/// <param name="src">正規化するベクトル</param>
	/// <returns>正規化した src</returns>
	public static vec3 normalizeFast( this vec3 src )
	{
		return vector.normalizeFast( src );
	}

	/// <summary>
	/// ベクトル長を求める
	/// </summary>
	/// <param name="src">ベクトル長を求めるベクトル</param>
	/// <returns>ベクトル長</returns>
	public static float length( this vec3 src )
	{
		return vector.length( src );
	}

	/// <summary>
	/// ベクトルの長さの2乗を求める
	/// </summary>
	/// <param name="src">ベクトルの長さの2乗を求めるベクトル</param>
	/// <returns>ベクトルの長さの2乗</returns>
	public static float lengthSq( this vec3 src )
	{
		return vector.lengthSq( src );
	}

	/// <summary>
	/// ベクトル変換
	/// </summary>
	/// <param name="vec">変換元ベクトル</param>
	/// <param name="mat">変換行列</param>
	/// <returns>変換後のベクトル</returns>
	public static vec3 transform( this vec3 vec, mat4 mat )
	{
		return vector.transformCoord( vec, mat );
	}

	/// <summary>
	/// ベクトル回転
	/// </summary>
	/// <param name="vec">回転元ベクトル</param>
	/// <param name="mat">回転行列</param>
	/// <returns>回転後のベクトル</returns>
	public static vec3 transformNormal( this vec3 vec, mat4 mat )
	{
		return vector.transformNormal( vec, mat );
	}

	/// <summary>
	/// 極座標系から直交座標系へ変換
	/// x軸方向、y軸方向、z軸方向の順に座標が増える
	/// , x = r * cos φ * sin θ  , y = r * sin φ  , z = r * cos φ * cos θ
	/// </summary>
	/// <param name="radius">{r}半径。原点から点Pまでの距離</param>
	/// <param name="angle0">{θ}偏角、方位角。z軸とx軸の関係(atan2(x,z)) , 0 <= θ < 360</param>
	/// <param name="angle1">{φ}偏角、極角。xz平面とＰを結ぶ線上の関係(asin(y)) , -90 <= φ <= 90</param>
	public static vec3 makeOrthogonalCoord( float radius, float angle0, float angle1 )
	{
		float s0 = math.sin( angle0 );
		float c0 = math.cos( angle0 );
		float s1 = math.cos( angle1 );
		float c1 = math.sin( angle1 );
		float x = radius * s1 * s0;
		float z = radius * s1 * c0;
		float y = radius * c1;
		return new vec3( x, y, z );
	}

	/// <summary>
	/// 極座標系から直交座標系へ変換
	/// r = length( v ), θ = xzAngleRad( v ), φ = xAngleRad( vec )
	/// </summary>
	/// <param name="sphericalCoord">{x}半径。原点から点Pまでの距離(r) , {y}偏角、方位角。z軸とx軸の関係(φ) , {z}偏角、極角。xz平面とＰを結ぶ</param>
	public static vec3 makeOrthogonalCoord( vec3 sphericalCoord )
	{
		return makeOrthogonalCoord( sphericalCoord.x, sphericalCoord.y, sphericalCoord.z );
	}

	/// <summary>
	/// 直交座標系から極座標系へ変換
	/// x軸、y軸、z軸の順に距離が増える
	/// , r = sqrt( x^2 + y^2 + z^2 ) , θ = asin( x/r ) = atan2( x, sqrt( z^2 + y^2 ) ) , φ = atan2( y, z )
	/// </summary>
	/// <param name="p">直交座標系の座標</param>
	/// <returns>{x}半径。原点から点Pまでの距離(r=sqrt(x*x+y*y+z*z)) , {y}偏角、方位角。z軸とx軸の関係(偏角θ=asin(x/r)=atan2(x,sqrt(z*z+y*y))) , {z}偏角、極角。xz平面とＰを結ぶ線上の関係(偏角φ=atan2(y,z)) , 0 <= θ < 360 , -90 <= φ <= 90</returns>
	public static vec3 makeSphericalCoord( vec3 p )
	{
		// Returns (r, azimuth, elevation) in the same component order that makeOrthogonalCoord
		// reads, so the two functions round-trip.
		float distance		= via.math.sqrt( (p.x*p.x) + (p.y*p.y) + (p.z*p.z) );
		float angleAzimuth	= MathEx.xzAngleRad( p );
		float anglePole		= MathEx.xAngleRad( p );
		return new vec3( distance, angleAzimuth, anglePole );
	}

	/// <summary>
	/// 2乗
	/// </summary>
	/// <param name="a"></param>
	/// <returns></returns>
	public static float sq( float a )
	{
		return a * a;
	}

	/// <summary>
	/// 距離
	/// </summary>
	/// <param name="pos0"></param>
	/// <param name="pos1"></param>
	/// <returns></returns>
	public static float distance( vec3 pos0, vec3 pos1 )
	{
		return vector.length(pos0-pos1);
	}

	/// <summary>
	/// 距離の2乗
	/// </summary>
	/// <param name="pos0"></param>
	/// <param name="pos1"></param>
	/// <returns></returns>
	public static float distanceSq( vec3 pos0, vec3 pos1 )
	{
		return vector.lengthSq(pos0-pos1);
	}

	/// <summary>
	/// 距離
	/// </summary>
	/// <param name="pos0"></param>
	/// <param name="pos1"></param>
	/// <returns></returns>
	public static float distanceXZ( vec3 pos0, vec3 pos1 )
	{
		vec3 v = pos0-pos1;
		v.y = 0f;
		return vector.length(v);
	}

	/// <summary>
	/// 距離の2乗
	/// </summary>
	/// <param name="pos0"></param>
	/// <param name="pos1"></param>
	/// <returns></returns>
	public static float distanceXZSq( vec3 pos0, vec3 pos1 )
	{
		vec3 v = pos0-pos1;
		v.y = 0f;
		return vector.lengthSq(v);
	}

	/// <summary>
	/// 距離
	/// </summary>
	/// <param name="pos0"></param>
	/// <param name="pos1"></param>
	/// <returns></returns>
	public static float distance( GameObject go0, GameObject go1 )
	{
		return distance( go0.Transform.Position, go1.Transform.Position );
	}

	/// <summary>
	/// 距離の2乗
	/// </summary>
	/// <param name="pos0"></param>
	/// <param name="pos1"></param>
	/// <returns></returns>
	public static float distanceSq( GameObject go0, GameObject go1 )
	{
		return distanceSq( go0.Transform.Position, go1.Transform.Position );
	}

	/// <summary>
	/// 距離
	/// </summary>
	/// <param name="pos0"></param>
	/// <param name="pos1"></param>
	/// <returns></returns>
	public static float distanceXZ( GameObject go0, GameObject go1 )
	{
		return distanceXZ( go0.Transform.Position, go1.Transform.Position );
	}

	/// <summary>
	/// 距離の2乗
	/// </summary>
	/// <param name="pos0"></param>
	/// <param name="pos1"></param>
	/// <returns></returns>
	public static float distanceXZSq( GameObject go0, GameObject go1 )
	{
		return distanceXZSq( go0.Transform.Position, go1.Transform.Position );
	}

	/// <summary>
	/// 0 ~ 1 の間に収める
	/// </summary>
	/// <param name="val"></param>
	/// <returns></returns>
	public static float clamp01( float val )
	{
		return via.math.clamp( val, 0f, 1f );
	}

	/// <summary>
	/// 正負を維持した二乗
	/// </summary>
	/// <param name="val"></param>
	/// <returns></returns>
	public static float keptSignSquare( float val )
	{
		// val * val だとマイナス値が失われる
		if ( val >= 0 ) {
			return val * val;
		} else {
			return val * -val;
		}
	}

	/// <summary>
	/// 正負を維持した n 乗
	/// </summary>
	/// <param name="val"></param>
	/// <param name="multiplier"></param>
	/// <returns></returns>
	public static float keptSignMultiplier( float val, int multiplier )
	{
		float v;
		float s;
		if ( val >= 0 ) {
			v = val;
			s = 1.0f;
		} else {
			v = -val;
			s = -1.0f;
		}

		float _out = v;
		// A multiplier of 1 or less returns |val| with its sign, since the loop does not run.
		// Example: val=-2 and multiplier=3 give -8.
		for ( int i = 0 ; i < multiplier-1 ; ++i ) {
			_out *= v;
		}

		return _out * s;
	}

	public static vec2 keptSignMultiplier( vec2 vec, int multiplier )
	{
		vec2 _out;
		_out.x = keptSignMultiplier(vec.x,multiplier);
		_out.y = keptSignMultiplier(vec.y,multiplier);
		return _out;
	}

	/// <summary>
	/// 指定値をデルタ調整する
	/// </summary>
	/// <param name="value"></param>
	/// <param name="multiple"></param>
	/// <returns></returns>
	public static float multiplicationVFR( float value, float multiple )
	{
		// scale is the ratio of the real frame time to the base frame time. Example: with
		// BaseFps=60 and a 1/30 second frame, scale is 2, so add is applied twice over.
		float standard	= 1f / (float) via.Application.BaseFps;	// 1値 0.016f;
		float scale		= via.Application.ElapsedSecond / standard;

		// value * multiple だと value 値を超えてしまうので、
		// ( value * multiple ) - value の補正後加算小数点値に +1 する
		float add = (( value * multiple ) - value);
		return value + ( add * scale );
	}

	/// <summary>
	/// 指定値を指定小数点で切り捨てる
	/// </summary>
	/// <param name="src"></param>
	/// <param name="place"></param>
	/// <returns></returns>
	public static double decimalPlace( double src, int place )
	{
		double _out = src;
		// Floor moves negative values away from zero. Example: -1.234 with place=2 gives -1.24.
		double adjust = via.math.pow( 10, place );
		_out *= adjust;
		_out = System.Math.Floor(_out);
		_out /= adjust;
		return _out;
	}

	/// <summary>
	/// src に multiplyValue をデルタ調整して加算する
	/// </summary>
	/// <param name="src">乗算される値</param>
	/// <param name="multiplyValue">乗算値</param>
	/// <returns>結果の値</returns>
	public static float multiplicationDeltaTime( float src, float multiplyValue )
	{
		// multiply
		float add = src * multiplyValue - src;	// 何を足せばターゲット値になるか
		// adjust
		return src + (add * via.Application.ElapsedSecond);
	}

	/// <summary>
	/// a と b の二つの方向が同じかどうか2D
	/// </summary>
	/// <param name="a"></param>
	/// <param name="b"></param>
	/// <returns></returns>
	public static bool acuteDirection( vec2 a, vec2 b )
	{
		var dot = clampedDot( a, b );
		if ( dot > 0 ) {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// a と b の二つの方向が同じかどうか3D
	/// </summary>
	/// <param name="a"></param>
	/// <param name="b"></param>
	/// <returns></returns>
	public static bool acuteDirection( vec3 a, vec3 b )
	{
		var dot = clampedDot( a, b );
		if ( dot > 0 ) {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// 範囲内かどうか
	/// </summary>
	/// <param name="a"></param>
	/// <param name="b"></param>
	/// <param name="checkDist"></param>
	/// <returns></returns>
	public static bool insideRange( vec3 a, vec3 b, float checkDist )
	{
		float d = via.vector.lengthSq( a - b );
		if ( d <= checkDist*checkDist ) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// 範囲内かどうか
	/// </summary>
	/// <param name="a"></param>
	/// <param name="b"></param>
	/// <param name="checkDist"></param>
	/// <returns></returns>
	public static bool insideRange( via.Transform a, via.Transform b, float checkDist )
	{
		return insideRange( a.Position, b.Position, checkDist );
	}

	/// <summary>
	/// vec を 0 から振った( y を 0 にして normalized する)
	/// </summary>
	/// <param name="vec"></param>
	/// <returns></returns>
	public static vec3 normalizedTo0Y( vec3 vec )
	{
		vec3 _out;
		_out.x = vec.x;
		_out.y = 0f;	// 地面と水平なベクトルでないと困る
		_out.z = vec.z;
		return vector.normalize(_out);	// 単位ベクトル
	}

	/// <summary>
	/// 直線と点から、直線に対しての垂線の交点の距離を求める関数
	/// </summary>
	/// <param name="lineStart"></param>
	/// <param name="lineDir"></param>
	/// <param name="point"></param>
	/// <returns></returns>
	public static float perpendicularDistance( vec3 lineStart, vec3 lineDir, vec3 point )
	{
		vec3 dirStartPoint = point - lineStart;
		// This is a true distance only when lineDir is unit length. The result is signed and
		// negative behind lineStart.
		return vector.dot( dirStartPoint, lineDir );
	}

	/// <summary>
	/// 直線と点から、直線に対して垂線が下りる点を求める関数
	/// </summary>
	/// <param name="lineStart"></param>
	/// <param name="lineDir"></param>
	/// <param name="point"></param>
	public static vec3 perpendicularPoint( vec3 lineStart, vec3 lineDir, vec3 point )
	{
		float length = perpendicularDistance( lineStart, lineDir, point );
		return lineStart + lineDir * length;
	}

	/// <summary>
	/// 反射ベクトル
	/// </summary>
	/// <param name="approach"></param>
	/// <param name="normal"></param>
	public static vec3 reflectionVec( vec3 approach, vec3 normal )
	{
		float d = vector.dot( normal, -approach );
		// Standard reflection. normal must be unit length for the reflected speed to be preserved.
		return approach + ( normal * d * 2f );
	}

	/// <summary>
	/// 小数点平均
	/// </summary>
	/// <param name="vec"></param>
	/// <returns></returns>
	public static float average( vec3 vec )
	{
		return (vec.x+vec.y+vec.z)/3f;
	}

	/// <summary>
	/// 値が近似しているか
	/// </summary>
	/// <param name="val"></param>
	/// <param name="answer"></param>
	/// <returns></returns>
	public static bool approximate( float val, float answer, float margin = 0.0001f )
	{
		// Exclusive bounds: a difference exactly equal to margin does not count.
		if ( val - margin < answer && answer < val + margin ) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// カプセルの両端の位置を求める
	/// </summary>
	/// <param name="localToWorldMat"></param>
	/// <param name="capsule"></param>
	/// <param name="pos0"></param>
	/// <param name="pos1"></param>
	public static void calcCapsulePos( mat4 localToWorldMat, via.physics.CapsuleShape capsule, out vec3 pos0, out vec3 pos1 )
	{
		pos0 = vector.transform( capsule.PosA, localToWorldMat ).xyz;
		pos1 = vector.transform( capsule.PosB, localToWorldMat ).xyz;
	}

	/// <summary>
	/// 0から遠い方向に四捨五入する
	/// </summary>
	/// <param name="val"></param>
	/// <returns></returns>
	public static int RoundAwayFromZero( float val )
	{
		if ( val < 0f ) {
			// The cast truncates toward zero, so shifting by ±0.5 first rounds halves away from
			// zero. Example: -2.5 gives -3.
			return (int)(val - 0.5f);
		}
		return (int)(val + 0.5f);
	}

	/// <summary>
	/// 値を指定範囲にしてループさせる. 例: -20目盛りは 30 に、 31 を超えた目盛りは 1 になる. repeat( value= -20, length=10) = 0
	/// </summary>
	/// <param name="value">値</param>
	/// <param name="length">指定値</param>
	/// <returns>value が length-1 以下だった場合はその値、 length 値の場合は再帰して 0 に戻る</returns>
	public static float repeat( float value, float length )
	{
		// Reduces value with % first, so at most one more wrap step follows. length <= 0 can
		// give recursion that never ends. Example: value=-20 and length=10 give 0.
		value %= length;
		if ( value < 0.0f ) {
			value += length;
			return repeat( value, length );
		}
		else if ( value < length ) {
			return value;	// If value is not over length, it goes up to length-1
		} else {
			value -= length;
			return repeat( value, length );
		}
	}

} // class

} // namespace
