/*
 * Describes a think order sent to an enemy and tracks its outcome. Handle subscribes to an order's
 * success and fail events, latches whichever fires first and forwards it to its own listeners;
 * clear resets the latch and drops both subscriptions. AIThinkOrderSet decides whether an order
 * yields a result worth waiting for, with a common order other than None taking priority over the
 * per-character hasResultCore. setup must run before use so the owner and the Goto parameters know
 * their object.
 */
using via;
using via.attribute;
using app;

namespace app.AI
{
	//! @brief 思考命令セットのベース
	public abstract class AIThinkOrderSetBase
	{
		//! @brief 終了コールバックに登録する
		public class Handle
		{
			//--- 基本データ
			public bool isSucceed { get; protected set; }	//!< 成功した
			public bool isFailed { get; protected set; }	//!< 失敗した

			//! @brief 終了したか
			public bool isEnd { get { return isSucceed || isFailed; } }

			//! @brief 成功したときに呼ばれます
			public event SuccessDelegate SuccessHandler = (_) => { };

			//! @brief 失敗したときに呼ばれます
			public event FailDelegate FailHandler = (_) => { };

			//! @brief コンストラクタ
			public Handle(AIThinkOrderBase order)
			{
				// Subscribing here means the handle only sees outcomes the order raises after the
				// handle was built.
				Order = order;

				Order.SuccessHandler += onSuccess;
				Order.FailHandler += onFail;
			}

			//--- クリア
			public void clear()
			{
				isSucceed		= false;
				isFailed		= false;
				// Detaching from the order means a cleared handle no longer reacts to it, and
				// nothing subscribes it again.
				Order.SuccessHandler	-= onSuccess;
				Order.FailHandler		-= onFail;

				SuccessHandler	= (_) => { };
				FailHandler		= (_) => { };
			}

			//--- プライベート
			private AIThinkOrderBase Order;		//!< 思考命令


			private void onSuccess(GameObject sender)
			{
				// Only the first outcome counts: once either flag is set, a later success or fail
				// is ignored, so listeners are called at most once.
				if (isEnd) {
					return;
				}

				isSucceed	= true;

				//--- 終了したコールバックを呼ぶ
				SuccessHandler(sender);
			}

			private void onFail(GameObject sender)
			{
				if (isEnd) {
					return;
				}

				isFailed	= true;

				//--- 失敗したコールバックを呼ぶ
				FailHandler(sender);
			}
		}

		public delegate void SuccessDelegate(GameObject sender);
		public delegate void FailDelegate(GameObject sender);


		//----------------------------------------------------------------
		// Function :
		//	- 基本データ
		//
		#region Fundamental Data
		/** @brief 所持是提案詩体 */
		public GameObject owner { get; private set; }

		/** @brief 思考結果あるか */
		public virtual bool hasResult { get { return false; } }
		#endregion

		//----------------------------------------------------------------
		// Function :
		//	- セットアップ
		//
		#region SetUp
		//----------------------------------------------------------------
		//! @brief セットアップ
		public virtual void setup(GameObject owner)
		{
			this.owner = owner;
		}
		#endregion
	}

	public class AIThinkOrderSet : AIThinkOrderSetBase
	{
		//--- 共通思考命令
		[Description("共通の思考命令")]
		public CommonThinkOrder CommonOrder;

		//! @brief 思考結果があるか
		public sealed override bool hasResult
		{
			get {
				// A set common order decides alone; for example Goto gives true even when
				// hasResultCore is false.
				if (isCommonOrdered) {
					return hasResultOrder(CommonOrder);
				} else {
					return hasResultCore;
				}
			}
		}

		//! @brief 共通思考命令があるか
		public bool isCommonOrdered { get { return (CommonOrder != CommonThinkOrder.None); } }

		/** @brief Goto命令 */
		[Description("Goto命令パラメータ")]
		public AIThinkGotoOrderSetParam GotoParam = new AIThinkGotoOrderSetParam();

		//! @brief 思考結果があるか 個別
		protected virtual bool hasResultCore { get { return false; } }


		//----------------------------------------------------------------
		// Function :
		//	- Setup
		//
		#region Setup
		//! @brief 設定
		public override void setup(GameObject owner)
		{
			base.setup(owner);
			GotoParam.setup(owner);
		}
		#endregion

		//! @brief 共通思考がリザルトをもっているか
		private bool hasResultOrder(CommonThinkOrder orderType)
		{
			switch(orderType) {
			// Goto is the only common order that reports a result; every other value, None
			// included, gives false.
			case CommonThinkOrder.Goto	: return true;
			default	: break;
			}
			return false;
		}
	}

	//! @brief 思考命令セット
	public class AIThinkOrderSet<EnumType> : AIThinkOrderSet
	{
		[Description("各キャラ専用の思考命令")]
		public EnumType ThinkOrder = default(EnumType);
	}
}
