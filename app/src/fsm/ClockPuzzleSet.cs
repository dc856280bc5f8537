/*
 * Starts the clock puzzle interaction for the player on a referenced object and waits for the
 * result, ending on success and failing otherwise. Setup is retried on each update until the
 * object resolves. Completion is read from IsReturn, and the outcome from ReturnSuccess.
 */
using via;
using via.attribute;
using via.fsm;

namespace app.fsm
{
	[Description("時計パズルを実行する")]
	public class ClockPuzzleSet : Action
	{
		[Description("ナンバーロックのゲームオブジェクトを指定")]
		public GameObjectRef InteractObj;

		protected GameObject InteractObjObj;

		private InteractClockPuzzle _InteractClockPuzzle;

		public override void start(ActionArg arg)
		{
			setInit(arg);
		}

		public override void update(ActionArg arg)
		{
			if (!arg.DoneAction)
			{
				if (InteractObjObj == null)
				{
					setInit(arg);
				}
				if (_InteractClockPuzzle != null && _InteractClockPuzzle.IsReturn)
				{
					if (_InteractClockPuzzle.ReturnSuccess)
					{
						arg.notifyActionEnd();
					}
					else
					{
						arg.notifyActionFailed();
					}
				}
			}
		}

		private void setInit(ActionArg arg)
		{
			// Fills InteractObjObj through the ref parameter; it stays null if the reference does
			// not resolve.
			GameManager.getGameObject(InteractObj, ref InteractObjObj);
			if (!(InteractObjObj == null))
			{
				_InteractClockPuzzle = InteractObjObj.getComponent<InteractClockPuzzle>();
				if (_InteractClockPuzzle != null)
				{
					_InteractClockPuzzle.setInteract(GameManager.getPlayer());
					return;
				}
				debug.errorLine("インタラクトのコンポーネントが無い！！ " + arg.OwnerGameObject.Name);
			}
		}
	}
}
