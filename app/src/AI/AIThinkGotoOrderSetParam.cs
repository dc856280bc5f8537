using via.attribute;

namespace app.AI
{
	/// <summary>
	/// Think command parameter for goto order
	/// </summary>
	public class AIThinkGotoOrderSetParam : AIThinkOrderSetParam
	{
		/// <summary>
		/// 所有者をターゲットにするか
		/// </summary>
		[DataMember(), Description("所有者をターゲットにする")]
		bool IsGotoOwner = false;


		/// <summary>
		/// GotoターゲットのGameObject
		/// </summary>
		[DataMember(), Description("Goto位置のゲームオブジェクト")]
		via.GameObjectRef GotoTarget = default(via.GameObjectRef);

		/// <summary>
		/// GotoTargetのゲームオブジェクト
		/// </summary>
		via.GameObject GotoTargetObj = null;

		/// <summary>
		/// GotoTargetのゲームオブジェクト
		/// </summary>
		via.GameObject gotoTargetObj
		{
			get
			{
				// Resolved on first use and cached once non-null.
				if (GotoTargetObj == null) GotoTargetObj = GotoTarget.Target;
				return GotoTargetObj;
			}
		}


		/// <summary>
		/// goto 用のターゲットの情報を取得
		/// </summary>
		/// <returns></returns>
		public virtual AITarget getTarget()
		{
			// IsGotoOwner wins over GotoTarget.
			if (IsGotoOwner)
			{
				return new AITarget()
				{
					TargetObj = owner,
				};
			}
			return new AITarget()
			{
				TargetObj = gotoTargetObj,
			};
		}
	}
}
