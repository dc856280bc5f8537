/*
 * Read-only view of one hit result whose fields are filled outside this struct and exposed only
 * through getters. mPosition carries both the position, read through a new vec3 built from it, and
 * the distance, read from its w; field order fixes the sequential layout, so reordering fields
 * changes it.
 */
using via;
using via.attribute;
using System.Runtime.InteropServices;

namespace via.havok
{
    [NativeType][StructLayout(LayoutKind.Sequential, Pack = 16)]
	public struct ContactPoint
	{
		public vec3 Position
		{
		    get { return new vec3(mPosition); }
		}

		public vec3 Normal
		{
		    get { return mNormal; }
		}

		public float Distance
		{
			get {return mPosition.w; }
		}

		public int BodyIdx
		{
			get { return mBodyIdx; }
		}

		public PhysicsBase Component
		{
			get { return mColliderPtr; }
		}

		#region Private Variables

		private vec4 mPosition;
		private vec3 mNormal;

		/// <summary>
		/// 当たったオブジェクトの情報
		/// QueryContainer等でこのインデックスを元にコンポーネントを指定して軌跡を調べられる
		/// 調べるコンポーネントCharacterControllerなら
		/// RigidBodyからcontrollerBodyIndex
		/// もしくは
		/// bodyIdxを模擬弾が当たった前のbody要素数と比較
		/// </summary>
		private int mBodyIdx;
		private uint mShapeKey;
		private PhysicsBase mColliderPtr;
		#endregion

	};
}
