/*
 * Sets up a dagger-rush grapple on top of GrappleBase. It supplies a fixed grapple parameter name
 * and sets the grapple start type to Delay during setup. Before each request it configures the
 * safe-space search, a 0.3 radius, a 0.4 skip distance and an offset 2 units along Z, and then
 * defers to the base request.
 */
using System;
using via;
using via.render;
using app;
using app.Command;

namespace app.Em2000.Action
{
	/// <summary>
	/// バトルチャプター1,行動2:ダガーで斬りかかる
	/// </summary>
	public class Chapter1Battle2KnifeRush : GrappleBase
	{
		#region member variables
		#endregion
		#region overrides and with base action
		/// <summary>
		/// ID
		/// </summary>
		public override int ID { get { return 12; } }
		/// <summary>
		/// コマンドID
		/// </summary>
		public override uint commandID { get { return Em2000CommandID.Chapter1Battle2KnifeRush; } }

		public override System.String GrappleParamName
		{
			get
			{
				return GrappleName.Chapter1Battle2_KnifeRush;
			}
		}

		public override void setup(via.GameObject owner, CommandActionController actionController)
		{
			base.setup(owner, actionController);
			// Assigned after base.setup returns, so this is the value in place once setup
			// completes.
			GrappleStartType = EnemyGrappleBase.GrappleStartType.Delay;
		}
		/// <summary>
		/// リクエスト
		/// </summary>
		public override bool request(ActionCode actionCode)
		{
			// 前後左右0.3のXZ平面状に立てるか
			const float SAFE_SPACE_RADIUS = 0.3f;
			// 直前に目の前が安全かの判定領域
			const float SAFE_SKIP_DISTANCE = 0.4f;
			// 始点からZ軸に+2f：前方2mに飛ぶ
			Grapple.setupSafeSpaceParam(app.GrappleBase.SafeSpaceParam.FindType.Position, SAFE_SPACE_RADIUS, SAFE_SKIP_DISTANCE, via.vec3.AxisZ * 2f, new via.vec3(), math.PI2, app.GrappleBase.SafeSpaceParam.BaseObjectType.Default);

			// The safe-space parameters are set before the base request on every call.
			return base.request(actionCode);
		}
		#endregion

	}
}
