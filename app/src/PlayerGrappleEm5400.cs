/*
 * Adds the Em5400 stab tag to grapple motion tags: doAwake registers processStab, which appends
 * the Stab hash to each param it is given.
 */
using via;
using via.behaviortree;

using static app.Collision.HitController;

namespace app {
	/// <summary>
	/// Em5400プレイヤー掴まれクラス
	/// </summary>
	public class PlayerGrappleEm5400 : PlayerGrappleBase
	{
		/**
		 * 初期化
		 */
		protected override void doAwake()
		{
			// 親クラスの呼び出し
			base.doAwake();

			addProcess( processStab );

		}

		/**
		 * 刺し処理
		 */
		public void processStab( MotionDelegate.AddTagHandlerParam param )
		{
			param.Hashes.Add( Em5400Grapple.Hash.Tag.Stab );
		}

	}
}
