/*
 * Runs a hold-to-confirm interaction. setInteract registers it with InteractManager and checks the
 * configured items; it then either opens a LongPressUI gauge and starts timing, or runs the FSM on
 * the failure object. lateUpdate steps through three states: while waiting, it adds elapsed time,
 * updates the gauge, ends on release and fires the FSM once the count passes _SuccessTime; after
 * success or failure, it waits until KeyWait runs out. endInteract closes the gauge, clears the
 * manager's state and can deactivate the object, and ForcedTermination goes through it.
 */
using via;
using via.attribute;
using via.fsm;
using via.navigation;
using via.render;



namespace app
{
	/*
	長押しでFSMを飛ばすインタラクトオブジェクト

	長押しをしている間、
	例) 引き出しを開ける際に、引き出しが飛び出るまでの「溜め」を付ける
	他例）宝箱を開ける際に蓋がブルブル震えた後に、蓋が飛び上がる、といった演出
	*/
	public class InteractLongPressSendFSM : InteractObjectBase
	{
		private enum ProcStep
		{
			LongPressWait,
			Success,
			InteractInterruption,	//操作の割り込みによるインタラクト中断中
		};

		[DataMember]
		private bool _IsDeactivateAtInteractEnd = false;
		[DataMember]
		private GameObjectRef _ItemCheckFailedFSMObj;



		[DataMember]
		private float _SuccessTime = 1.5f;
		[DataMember]
		private ItemCheckParam _ItemCheck = new ItemCheckParam();

		ProcStep _InteractStep;
		float _SuccessTimeCounter;

		MenuHandle _IconMenuHandle = null;
		LongPressUI _IconMenu = null;

		////////////////////////////// Implements //////////////////////////////

		/* 外部から呼ばれるメソッド */
		public override void setInteract(GameObject userObject)
		{
			if (IsDetailSearch == false)
			{
via.debug.warningLine("長押しインタラクト開始！");
				//ユーザーが誰かを登録
				_UserObject = userObject;

				//検索するオブジェクト
				//対象のGameObjectの親がいたら親をセットする
				_SearchObject = base.GameObject;
				if (base.GameObject.Transform.Parent != null)
					_SearchObject = base.GameObject.Transform.Parent.GameObject;

				//検査スタイル開始
				IsDetailSearch = true;
				InteractManager.IsNowInteract = true;		//マネージャー側にインタラクトしていることを登録する
				InteractManager.NowInteractObject = this;	//マネージャー側にインタラクト対象を登録する


				KeyWait = 0.5f;
				_SuccessTimeCounter = 0f;

				//アイテムチェック
				if (!_ItemCheck.CheckEnable || _ItemCheck.execCheck())
				{
					KeyWait = 0.5f;
					_InteractStep = ProcStep.LongPressWait;

					enableIconMenu();
				}
				else
				{
					//アイテムチェック失敗時のFSMを実行する
					KeyWait = 0.5f;
					_InteractStep = ProcStep.InteractInterruption;

					// Runs the FSM on the referenced object rather than this one; the success FSM
					// is not run.
					FsmExecute(_ItemCheckFailedFSMObj.Target);
				}
			}
		}

		/* 親クラスのvirtualメソッドを実装 */
		public override void lateUpdate()
		{
			if (IsDetailSearch)
			{
				switch (_InteractStep)
				{
				case ProcStep.LongPressWait:
					_SuccessTimeCounter += Application.ElapsedSecond;
					if (_IconMenu)
					{
						_IconMenu.setProgress(_SuccessTimeCounter / _SuccessTime);
					}

					// Releasing early ends the interaction without running the FSM.
					if (getInteractHoldOffButton(_UserObject))
					{
						endInteract();
					}
					else if (_SuccessTimeCounter > _SuccessTime)
					{
						successLongPressInteract();
						KeyWait = 1.0f;

						_InteractStep = ProcStep.Success;

						// The gauge closes itself after 2 s; the handle is dropped now, so the
						// later endInteract does not close it early.
						disableIconMenu(2f);
					}
					break;

				case ProcStep.Success:
					//FSM実行後、KeyWait秒間何も処理しない
					if (KeyWait <= 0f)
						endInteract();
					break;

				case ProcStep.InteractInterruption:
					//成功処理は実行しない

					//FSM実行後、KeyWait秒間何も処理しない
					if (KeyWait <= 0f)
						endInteract();
					break;
				}
			}
			// Decremented after the switch, so the 1 s set on success is counted down before
			// endInteract runs.
			if (KeyWait > 0f)
				KeyWait -= Application.ElapsedSecond;

			base.lateUpdate();
		}



		/*
		インタラクト終了処理
		途中経過でキャンセルなどの場合でも、インタラクト終了処理は必須
		*/
		private void endInteract()
		{
			disableIconMenu(0f);

			IsDetailSearch = false;
			if (_IsDeactivateAtInteractEnd)
			{
				GameObject.UpdateSelf = false;
				GameObject.DrawSelf = false;
			}

			InteractManager.IsNowInteract = false;				//マネージャー側にインタラクトしていないことを登録する
			InteractManager.NowInteractObject = null;			//マネージャー側にインタラクト対象がないことを登録する
			// Gives the manager a KeyWait of 1 after every end, including cancels.
			InteractManager.KeyWait = 1;	//キーマネージャー側にキーウェイトをかける
		}

		//強制終了
		public override void ForcedTermination()
		{
			endInteract();
			// インタラクト終了
			base.ForcedTermination();
		}

		//成功時の処理
		private void successLongPressInteract()
		{
			//成功したのでFsm送信
			FsmExecute();
		}

		private void enableIconMenu()
		{
			// Keeps a second gauge from opening while one is held.
			if (_IconMenuHandle != null)
			{
				return;
			}
			_IconMenuHandle = SingletonBehavior<MenuManager>.Instance.openLongPressUI(/*isClose=*/false);
			_IconMenu = _IconMenuHandle.getMenu<LongPressUI>();
		}

		private void disableIconMenu(float closeTime)
		{
			if (_IconMenuHandle == null)
			{
				return;
			}

			// A positive time lets the menu close on its own; zero asks for an immediate close,
			// and both paths drop the references.
			if (closeTime > 0f)
			{
				var menu = _IconMenuHandle.getMenu();
				if (menu)
				{
					menu.autoClose(closeTime);
				}
			}
			else
			{
				_IconMenuHandle.requestClose();
			}
			_IconMenuHandle = null;
			_IconMenu = null;
		}

		private void updateIconMenu(float progress)
		{
			if(_IconMenu == null)
			{ 
				return;
			}
			_IconMenu.setProgress(progress);
		}
	}
}
