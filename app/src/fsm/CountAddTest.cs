/*
 * Adds AddCount to a CoinCounter's coin count and ends the action once the count reaches CoinMax,
 * failing otherwise. Nothing is added in start; the first addition happens on the first update,
 * for example NowCoin 4, AddCount 1 and CoinMax 5 reach 5 and end the action.
 */
using via;
using via.attribute;
using via.fsm;

namespace app.fsm
{
	[DisplayName("appFsm.CountAddTest")]
	public class CountAddTest : Action
	{
		public enum TestTypeParam
		{
			CoinCounter
		}

		[DataMember]
		public GameObjectRef TargetObj;

		protected GameObject TargetObjObj;

		[Description("加算する数")]
		public int AddCount = 1;

		[Description("チェックタイプ")]
		public TestTypeParam TestType;

		private CoinCounter _CoinCounter;

		public override void start(ActionArg arg)
		{
			setInit(arg);
		}

		public override void update(ActionArg arg)
		{
			if (arg.DoneAction)
			{
				return;
			}
			// Setup is retried on each update until the target object resolves.
			if (TargetObjObj == null)
			{
				setInit(arg);
			}
			if (_CoinCounter != null)
			{
				_CoinCounter.NowCoin += AddCount;
				if (_CoinCounter.NowCoin >= _CoinCounter.CoinMax)
				{
					arg.notifyActionEnd();
				}
				else
				{
					arg.notifyActionFailed();
				}
			}
		}

		private void setInit(ActionArg arg)
		{
			GameManager.getGameObject(TargetObj, ref TargetObjObj);
			if (TargetObjObj == null)
			{
				return;
			}
			_CoinCounter = TargetObjObj.getComponent<CoinCounter>();
			if (_CoinCounter == null)
			{
				debug.errorLine("コンポーネントが無い！！ " + arg.OwnerGameObject.Name);
			}
		}
	}
}
