/*
 * Drives one command action through two phases on successive process calls. The first call sends
 * the request to the character's command action controller and raises RequestHandler. Later calls
 * watch that controller until the action is taken, rejected or finished. Setup caches the
 * character status and the command requester from the game object, and activation clears the
 * requested flag, so each activation sends a fresh request. Subclasses override
 * requestCommandAction, execute and checkActionEnd to change what is requested, what runs on each
 * frame while the action is current, and when it counts as finished.
 */
using System;
using app.Command;
using app.AI;
using app.AI.CommonEvaluator;

namespace app.AI.CommonGoal {
	// 行動切り替え用のベースクラス
	// 共通処理
	public abstract class ActionBase : AIGoal<Agent> {

		// アクションコード
		public ActionCode ActionCode{ get; set; }

		// 終了時の状態遷移を有効にするか
		public bool CancelableEnd{ get; set; }
		// 次のアクションコード許可を判断待ちしてアクションリクエストする
		public bool DoWaitPermitted{ get; set; }

		// -------------------


		protected ICharacterStatus Status ;
		protected app.Command.CommandRequester CommandRequester;


		//-----------------------
		// アクションリクエスト発行
		public event Action<ActionCode> RequestHandler = (param0) =>{};
		// アクション開始時
		public event Action<ActionCode> ExecuteHandler = (param0) =>{};

		// 実行可能かチェック
		public override bool precondition() {
			if( DoWaitPermitted ) {
				// When waiting for permission, only the controller's permission for this code
				// decides; the base precondition is not consulted.
				return Context.commandAction.isPermittedToNext(ActionCode);
			} else {
				return base.precondition();
			}
		}

		// セットアップ
		protected override void doSetup() {
			base.doSetup();

			// キャラクターステータスを取得
			Status = Util.getCharacterStatus<ICharacterStatus>( Context.GameObject );

			CommandRequester = Context.GameObject.getComponent<app.Command.CommandRequester>() ;
		}

		// セットアップ
		protected override void activateOwn() {
			base.activateOwn();

			// アクションリクエスト済み
			IsRequested = false;
		}

		// 実行
		protected override bool processOwn() {
			// アクションリクエスト済みか
			if( IsRequested ) {
				// アクション実行
				return this.processExecute();
			} else {
				// アクションリクエスト
				return processRequest();
			}
		}

		// アクション実行
		protected virtual bool execute() {
			ExecuteHandler( ActionCode );

			// False keeps the goal running, because processExecute returns true only together with
			// a success or fail event.
			return false;
		}

		// アクション終了チェック
		protected virtual bool checkActionEnd() {
			// 行動終了チェック
			if( Context.commandAction.isCurrentActionEnd() ) {
				return true;
			}

			// コンポーネント関連チェック
			if(CancelableEnd) {
				// A cancelable end applies only when setup found a status on the game object.
				if( Status != null ) {
					if( Status.IsActionCancelable ) {
						return true;
					}
				}
			}

			return false;
		}

		// ゲームオブジェクトへのアクションコードリクエスト
		protected virtual void requestCommandAction() {
			Context.commandAction.requestCommandAction( ActionCode );
		}

		// アクションリクエスト処理
		private bool processRequest() {
			// ゲームオブジェクトへのリクエスト
			this.requestCommandAction();

			// アクションリクエスト時イベント
			RequestHandler( ActionCode );

			IsRequested = true;

			return false;
		}

		// アクションの終了チェック
		private bool processExecute() {
			// 実行されたか
			if( Context.commandAction.isRequestedAction( ActionCode ) ) {
				// 未実行
				return false;
			}

			// アクションが選択されなかった時
			if( !Context.commandAction.isCurrentAction(ActionCode) ) {
				// The request was consumed but a different action became current, so the goal ends
				// as failed.
				sendFailEvent();
				return true;
			}


			// アクション終了判定
			{
				// 実行終了
				if( checkActionEnd() ) {
					sendSuccessEvent();
					return true;
				}
			}

			// アクション実行
			return execute();
		}

		// アクションリクエスト済みか
		private bool IsRequested;
	}
}
