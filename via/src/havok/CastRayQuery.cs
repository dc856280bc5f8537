using System;
using System.Runtime.InteropServices;
using via;
using via.attribute;

namespace via.havok {
	/// <summary>
	/// 物理演算系でのレイキャストクエリー
	/// Options.AllHitsにて当たったコライダーの配列を返す
	/// Options.ClosestHitにて最初に当たった一つのコライダーを返す
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 16)][NativeType]
	public struct CastRayQuery
	{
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
		/// レイキャストのレイヤー指定
		/// </summary>
		private uint layer;

		#region public function
		/// <summary>
		/// Rayを終点指定で飛ばす
		/// </summary>
		/// <param name="start_">始点</param>
		/// <param name="end_">終点</param>
		/// <param name="layer_">レイヤー</param>
		/// <param name="options_">オプション</param>
		public void set(vec3 start_, vec3 end_, uint layer_, Options options_ = Options.NoFlags)
		{
			// End-point form. distance is fixed at 1.0 and direction keeps whatever it held
			// before; type 2 is Type.EndPoint.
			origin = new Float3(start_);
			distance = 1.0f;
			endPoint = end_;
			// Options is a flags enum, so ClosestHit or AllHits can be combined with the facing
			// and inside-hit flags.
			options = options_;
			type = 2;
			layer = layer_;
		}

		/// <summary>
		/// Rayを方向と距離を指定で飛ばす
		/// </summary>
		/// <param name="origin_">始点</param>
		/// <param name="direction_">方向</param>
		/// <param name="distance_">距離</param>
		/// <param name="layer_">レイヤー</param>
		/// <param name="options_">オプション</param>
		public void set(vec3 origin_, vec3 direction_, float distance_, uint layer_, Options options_ = Options.NoFlags)
		{
			// Direction form. endPoint keeps whatever it held before; type 1 is Type.Ray.
			origin = new Float3(origin_);
			distance = distance_;
			direction = direction_;
			options = options_;
			type = 1;
			layer = layer_;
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
			/// 表からあたった時は判定しない
			/// </summary>
			DisableBackFacingTriangleHits = 0x4,
			/// <summary>
			/// 裏からあたった時は判定しない
			/// </summary>
			DisableFrontFacingTriangleHits = 0x8,
			/// <summary>
			////コライダー内部から放たれた時でも判定させる
			/// </summary>
			EnableInsideHits              = 0x10,
		};

    /// <summary>
    /// Values must match the literals written to type in both set overloads: Ray is 1, EndPoint is
    /// 2.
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
