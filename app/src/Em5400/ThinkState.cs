namespace app.Em5400
{
	/// <summary>
	/// 追加の思考ステート
	/// ビット専用モデル5400の思考
	/// プレイヤー追跡の接近待機で使用
	/// </summary>
	public enum ThinkState
	{
		/// <summary>
		/// No explicit values here: None is 0 and UseGrapple is 4, and reordering members changes
		/// them.
		/// </summary>
		None,
		BugHole,
		NoLostPlayer,
		NoSearch,
		UseGrapple
	}
}
