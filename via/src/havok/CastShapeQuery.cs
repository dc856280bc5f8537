using System;
using System.Runtime.InteropServices;
using via;
using via.attribute;

namespace via.havok {
	/// <summary>
	/// 物理演算系でのShapeCastクエリー
	/// Options.AllHitsにて当たったコライダーの配列を返す
	/// Options.ClosestHitにて最初に当たった一つのコライダーを返す
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 16)][NativeType]
	public struct CastShapeQuery
	{
		#region public variable

		/// <summary>
		/// 各々の形状のパラメータ。情報は共有体として実装
		/// </summary>
		private vec4 parameter1;
		/// <summary>
		/// parameter1 to parameter3 are shared by every shape; which slots matter depends on
		/// shapeType.
		/// </summary>
		private vec4 parameter2;
		private vec4 parameter3;

		/// <summary>
		/// 始点
		/// </summary>
		private Float3 origin;

		/// <summary>
		/// 距離
		/// </summary>
		private float distance;

		/// <summary>
		///	飛ばす方角
		/// </summary>
		/// <value>The direction.</value>
		private vec3 direction;

		/// <summary>
		/// キャストシェイプの移動終了点
		/// </summary>
		private vec3 endPoint;

		/// <summary>
		/// 戻り値
		/// </summary>
		private Options options;

		/// <summary>
		/// Raycastのタイプ
		/// InputParameterにセットしたshapeを飛ばすか任意の点から任意の点に移動するかの違い
		/// </summary>
		private uint type;

		/// <summary>
		/// 形状の種類
		/// </summary>
		private uint shapeType;

		/// <summary>
		/// レイキャストのレイヤー指定
		/// </summary>
		private uint layer;

		#endregion

		#region public function
		/// <summary>
		/// shapeを終点指定で移動させる
		/// </summary>
		/// <param name="start_">始点</param>
		/// <param name="end_">終点</param>
		/// <param name="layer_">レイヤー</param>
		/// <param name="options_">オプション</param>
		public void set(vec3 start_, vec3 end_, uint layer_, Options options_ = Options.NoFlags)
		{
			// End-point form: distance is fixed at 1.0 and direction is left as before; type 2 is
			// Type.EndPoint. The shape is set separately and is not touched here.
			origin = new Float3(start_);
			distance = 1.0f;
			endPoint = end_;
			options = options_;
			type = 2;
			layer = layer_;
		}

		/// <summary>
		/// shapeを方向と距離指定で移動させる
		/// </summary>
		/// <param name="origin_">始点</param>
		/// <param name="direction_">方向</param>
		/// <param name="distance_">距離</param>
		/// <param name="layer_">レイヤー</param>
		/// <param name="options_">オプション</param>
		public void set(vec3 origin_, vec3 direction_, float distance_, uint layer_, Options options_ = Options.NoFlags)
		{
			// Direction form: endPoint is left as before; type 1 is Type.Ray.
			origin = new Float3(origin_);
			distance = distance_;
			direction = direction_;
			options = options_;
			type = 1;
			layer = layer_;
		}

		/// <summary>
		/// 形状にSphereを設定する
		/// </summary>
		/// <param name="sphere_">Sphere</param>
		public void setSphere(Sphere sphere_)
		{
			// Sphere packs the centre in xyz and the radius in w of parameter1; shapeType 0 is
			// ShapeType.Sphere.
			parameter1 = new vec4(sphere_.pos.x, sphere_.pos.y, sphere_.pos.z, sphere_.r);
			shapeType = 0;
		}

		/// <summary>
		/// 形状にCapsuleを設定する
		/// </summary>
		/// <param name="capsule_">Capsule</param>
		public void setCapsule(Capsule capsule_)
		{
			// Capsule uses all three slots: both end points with w = 0, then the radius in
			// parameter3.x; shapeType 1 is ShapeType.Capsule.
			parameter1 = new vec4( capsule_.p0, 0.0f );
			parameter2 = new vec4( capsule_.p1, 0.0f  );
			parameter3 = new vec4( capsule_.r, 0.0f, 0.0f, 0.0f );
			shapeType = 1;
		}

		/// <summary>
		/// 形状にLineSegmentを設定する
		/// </summary>
		/// <param name="lineSegment_">LineSegment</param>
		public void setLineSegment(LineSegment lineSegment_)
		{
			// parameter3 is not written here, so it keeps the value from any earlier shape;
			// shapeType 2 is ShapeType.LineSegment.
			parameter1 = new vec4(lineSegment_.p0, 0.0f);
			parameter2 = new vec4(lineSegment_.p1, 0.0f);
			shapeType = 2;
		}

		#endregion

		/// <summary>
		/// Raycastの戻り値
		/// </summary>
		[Flags]
		public enum Options:uint
		{
			/// <summary>
			/// 取得無し
			/// </summary>
			NoFlags                       = 0x0,
			/// <summary>
			/// 最初に当たったコライダーのみを返す
			/// ContactPointsからContactPointを１つ取得出来る
			/// </summary>
			ClosestHit                    = 0x1,
			/// <summary>
			/// 当たったコライダーすべてを返す
			/// ContactPointsからContactPointを複数取得出来る
			/// </summary>
			AllHits                       = 0x2,
			/// <summary>
			///	表からあたった時は判定しない
			/// </summary>
			DisableBackFacingTriangleHits = 0x4,
			/// <summary>
			///	裏からあたった時は判定しない
			/// </summary>
			DisableFrontFacingTriangleHits = 0x8,
			/// <summary>
			/// コライダー内部から放たれた時でも判定させる
			/// </summary>
			EnableInsideHits              = 0x10,
		};

    /// <summary>
    /// 飛ばす形状の種類
    /// </summary>
    private enum ShapeType : uint
    {
      /// <summary>
      /// 球（一点で飛ばすの意味）
      /// </summary>
      Sphere = 0,
      /// <summary>
      /// カプセル型
      /// </summary>
      Capsule,
      /// <summary>
      /// 線分型
      /// </summary>
      LineSegment,
    }
		/// <summary>
		/// Ray is 1 and EndPoint is 2, matching the literals assigned to type.
		/// </summary>
		private enum Type : uint
		{
			Unknown = 0,
			/// <summary>
			/// Rayを飛ばす
			/// </summary>
			Ray = 1,
			/// <summary>
			/// 座標から座標に移動させながら飛ばす
			/// </summary>
			EndPoint = 2,
		}
	}
}
