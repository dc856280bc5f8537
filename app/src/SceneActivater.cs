/*
 * Runs a scene load over several frames. requestInit pauses the game, fades out and sets
 * isRequestInit. The next update calls activateInit, which takes the primary AsyncLoadController,
 * aims it at the player and requests a jump load. Later updates poll isLoadEnd until it reports
 * done, then start activation, fade in, end the loading movie, fire LoadEndEvent, release the
 * pause and disable the component. LoadCtrl, the two request flags and SafeLoadStep carry this
 * state between calls, and GameManager tracks each instance from start to destroy.
 */
using via;
using System;
using via.attribute;

namespace app
{
	/// <summary>シーンのロードを行うコントローラー</summary>
	public class SceneActivater : Behavior
	{
		/// <summary>ロード終了時にコールされるデリゲート。 シーン遷移用に生成したSceneActivaterのロード終了時に呼ばれるメソッドを登録可能。</summary>
		public System.Action LoadEndEvent = null;

		/// <summary>開始処理</summary>
		public override void start()
		{
			// Paired with removeSystemSceneActivater in onDestroy, so GameManager only holds live
			// instances.
			SingletonBehavior<GameManager>.Instance.addSystemSceneActivater(this);
		}

		/// <summary>終了時処理</summary>
		public override void onDestroy()
		{
			SingletonBehavior<GameManager>.Instance.removeSystemSceneActivater(this);
		}

		/// <summary>更新処理</summary>
		public override void update()
		{
			// The flag is cleared before activateInit, so each requestInit causes exactly one init
			// pass.
			if (isRequestInit)
			{
				isRequestInit = false;

				//アクティベートループが始まるように初期化を行う
				activateInit();
			}

			//ロードリクエストがあったら
			if (isRequestLoad)
			{
				//ロード完了チェック
				if (SingletonBehavior<AsyncLoadManager>.Instance != null)
				{
					//ロード完了を判断する
					if (isLoadEnd())
					{
						//アクティベートを開始する
						LoadCtrl.requestExecute();

						//コンポーネントのupdate()を止める
						Enabled = false;
						// Disabling the component and clearing the flag make this completion block
						// run only once per load.
						isRequestLoad = false;

						//フェードイン
						if (SingletonBehavior<BlackOutManager>.Instance != null)
						{
							// Uses the same request type as the fade-out in requestInit and
							// activateInit.
							SingletonBehavior<BlackOutManager>.Instance.requestFadeIn(BlackOutManager.RequestTypeEnum.SceneActivater);
						}

						SingletonBehavior<GameManager>.Instance.loadingMovieEnd();

						//ロードが終わったタイミングで追加で設定された処理を呼ぶ。
						if (LoadEndEvent != null)
						{
							// The event fires after the fade-in request and the loading movie end,
							// and before the pause is released.
							LoadEndEvent();
						}

						//ポーズフラグ解除する
						GameManager.requestReleasePause(GameManager.PauseRequestType.SceneActivater);
					}
					else
					{
						// While loading is unfinished, environment activation is advanced once per
						// frame.
						SingletonBehavior<EnvActivateManager>.Instance.updateActivate();
					}
				}
			}
			else if (LoadCtrl != null)
			{
				// No load is running yet, so the jump load is retried every frame; setupLoader
				// only sets isRequestLoad once a player exists.
				setupLoader();
			}
		}

		/// <summary>ロードコントローラーのクリア</summary>
		public void AsyncLoadControllerClear()
		{
			// Unlike requestInit, this also clears the active list, and it does nothing further
			// when there is no controller or no player.
			LoadCtrl = SingletonBehavior<AsyncLoadManager>.Instance.Primary;
			if (LoadCtrl != null)
			{
				//プレイヤーを取り出す。 ロード中の移動を想定するとプレイヤーを動的取得しないといけない。
				LoadCtrl.ConstTarget = SingletonBehavior<ObjectManager>.Instance.getPlayer();
				if (LoadCtrl.ConstTarget != null)
				{
					//LoadControllerの初期化を行う
					LoadCtrl.requestInit();
					LoadCtrl.clearActiveList();
				}
			}
		}

		/// <summary>初期化リクエスト</summary>
		public void requestInit()
		{
			//止める要求を出す
			GameManager.requestPause(GameManager.PauseRequestType.SceneActivater);

			//フェードアウトを行う
			if (SingletonBehavior<BlackOutManager>.Instance != null)
			{
				SingletonBehavior<BlackOutManager>.Instance.requestFadeOut(BlackOutManager.RequestTypeEnum.SceneActivater, BlackOutManager.FadeColorEnum.Black);
			}

			// Consumed by the next update; Enabled is set just below so that update actually runs.
			isRequestInit = true;

			//update()を動かす
			Enabled = true;

			if (LoadCtrl == null)
			{
				//つくれていなかったら作る
				LoadCtrl = SingletonBehavior<AsyncLoadManager>.Instance.Primary;
			}
			// Returning here skips the player and birthday steps, but isRequestInit stays set, so
			// activateInit fetches the controller again on the next update.
			if (LoadCtrl == null)
			{
				return;
			}
			//プレイヤーを取り出す
			LoadCtrl.ConstTarget = SingletonBehavior<ObjectManager>.Instance.getPlayer();
			// The controller is only initialised when a player exists.
			if (LoadCtrl.ConstTarget != null)
			{
				//LoadControllerの初期化を行う
				LoadCtrl.requestInit();
			}

			// バースデイモードの場合は、シーンそのものの遷移だけを行う。
			if (BirthdayGameMaster.PlayBirthday && BirthdayGameMaster.TransitionService != null)
			{
				// In birthday mode, isLoadEnd also waits for the transition service to report the
				// scene activation.
				BirthdayGameMaster.TransitionService.changeTransitionStep(BirthdayTransitionController.StageJumpStepEnum.ActivateStageStatic);
			}
		}

		/// <summary>リストのクリアリクエスト</summary>
		public void requestClearList()
		{
			// Fetches the controller lazily, as requestInit does.
			if (LoadCtrl == null)
			{
				//つくれていなかったら作る
				LoadCtrl = SingletonBehavior<AsyncLoadManager>.Instance.Primary;
			}
			if (LoadCtrl != null)
			{
				LoadCtrl.clearActiveList();
			}
		}

		/// <summary>ロードセットアップ処理</summary>
		private void setupLoader()
		{
			//プレイヤーを取り出す
			LoadCtrl.ConstTarget = SingletonBehavior<ObjectManager>.Instance.getPlayer();
			// Without a player, isRequestLoad stays false, and update's else branch calls this
			// again next frame.
			if (LoadCtrl.ConstTarget != null)
			{
				//ターゲットの移動を行う
				LoadCtrl.copyTargetTransform();

				//移動のためのリクエストを行う(移動だけ分かれているのは動的オブジェクトの仕様)
				LoadCtrl.requestJumpLoad();

				//ロードリクエストフラグおん
				isRequestLoad = true;
			}
		}

		/// <summary>アクティベート初期化処理</summary>
		private void activateInit()
		{
			// Returning here leaves SafeLoadStep unchanged.
			if (SingletonBehavior<AsyncLoadManager>.Instance == null)
			{
				return;
			}
			LoadCtrl = SingletonBehavior<AsyncLoadManager>.Instance.Primary;

			//つくれていたらロードセットアップ
			if (LoadCtrl != null)
			{
				setupLoader();

				if (SingletonBehavior<BlackOutManager>.Instance != null)
				{
					// Requests the fade-out again with the same type and colour as requestInit.
					SingletonBehavior<BlackOutManager>.Instance.requestFadeOut(BlackOutManager.RequestTypeEnum.SceneActivater, BlackOutManager.FadeColorEnum.Black);
				}
			}

			//アクティベートアンロードのステータス
			SafeLoadStep = SafeLoadStepEnum.WaiteActiveList;
		}

		/// <summary>ロード完了した場合はtrue、しなかった場合はfalseを返す</summary>
		private bool isLoadEnd()
		{
			// Stays false unless one branch below sets it.
			bool isEnd = false;
			if (BirthdayGameMaster.PlayBirthday)
			{
				// In birthday mode, loading ends only when every async folder has finished
				// activating and the transition service reports the scene activation;
				// TransitionService is not null-checked here.
				bool isAllEnd = SingletonBehavior<AsyncLoadManager>.Instance.isActivateEndAllAsyncFolder();
				bool isSceneActivate = BirthdayGameMaster.TransitionService.isSetSceneActivate();
				if (isAllEnd)
				{
					if (isSceneActivate)
					{
						isEnd = true;
					}
				}
			}
			else
			{
				// ビデオカメラUI出現中の場合は、
				// 出現終了するまでシーン遷移に待機する。
				if(SingletonBehavior<MenuManager>.Instance.isWaitFoundFootageVideoCameraUI)
				{
					// Returns before any step advances, so SafeLoadStep keeps its value while the
					// camera UI is shown.
					isEnd = false;
					return isEnd;
				}

				// The fast path only waits for activation and skips the standby-list step
				// entirely.
				if (ckUseFastWaitLoad())
				{
					isEnd = SingletonBehavior<AsyncLoadManager>.Instance.isActivateEndAllAsyncFolder();
				}
				else
				{
					switch (SafeLoadStep)
					{
						// This step never reports done. Once activation finishes, it loads the
						// reserved standby list and moves to the next step, so the safe path needs
						// at least two polls.
						case SafeLoadStepEnum.WaiteActiveList:
							{
								//アクティベートロードの完了を待つ
								bool isActivateEnd = SingletonBehavior<AsyncLoadManager>.Instance.isActivateEndAllAsyncFolder();
								if (isActivateEnd)
								{
									//ここでEnvActivateのスタンバイリストを読み込む
									if (SingletonBehavior<EnvActivateManager>.Instance != null)
									{
										SingletonBehavior<EnvActivateManager>.Instance.loadReserveStandbyList();
									}
									SafeLoadStep = SafeLoadStepEnum.WaiteStandbyList;
								}
							}
							break;
						// The load counts as finished only when the standby-list loading has
						// completed.
						case SafeLoadStepEnum.WaiteStandbyList:
							//スタンバイロードの完了を待つ
							isEnd = SingletonBehavior<AsyncLoadManager>.Instance.isLoadEndAsyncFolder();
							break;
					}
				}
			}
			
			
			return isEnd;
		}

		/// <summary>高速ロード分岐判定。章を飛ばしてのロードの場合は処理を高速化するために「完了判定」の仕方を変える</summary>
		/// <returns>trueで高速化処理を有効にする</returns>
		private bool ckUseFastWaitLoad()
		{
			// Without a GameManager, the safe two-step path is used.
			if (SingletonBehavior<GameManager>.Instance == null)
			{
				return false;
			}

			//OpeningMovieからChapter1、Chapter123からChapter3、Chapter324からChapter4への
			//遷移の場合のみ高速ロードにする

			if((
				SingletonBehavior<GameManager>.Instance.OldChapter == GameManager.ChapterNo.OpeningMovie
				&& SingletonBehavior<GameManager>.Instance.CurrentChapter == GameManager.ChapterNo.Chapter1
				)
				||
				(
					SingletonBehavior<GameManager>.Instance.OldChapter == GameManager.ChapterNo.Chapter123
					&& SingletonBehavior<GameManager>.Instance.CurrentChapter == GameManager.ChapterNo.Chapter3
				)
				||
				(
					SingletonBehavior<GameManager>.Instance.OldChapter == GameManager.ChapterNo.Chapter324
					&& SingletonBehavior<GameManager>.Instance.CurrentChapter == GameManager.ChapterNo.Chapter4
				)
				)
			{
				// For example, going from OldChapter OpeningMovie to CurrentChapter Chapter1
				// returns true; any other pair falls through to false.
				return true;
			}

			return false;
		}

		/// <summary>アクティベートリクエストかどうかのフラグ</summary>
		private bool isRequestLoad = false;

		/// <summary>初期化リクエストかどうかのフラグ</summary>
		private bool isRequestInit = false;

		/// <summary>アクティベートの安全確認型ロードのStepクラス</summary>
		public enum SafeLoadStepEnum
		{
			/// <summary>
			/// This is the field's default, and activateInit resets it to this value for each load.
			/// </summary>
			WaiteActiveList = 0,
			WaiteStandbyList = 1,
		}
		/// <summary>アクティベートの安全確認型ロードのStep</summary>
		private SafeLoadStepEnum SafeLoadStep;

		/// <summary>ロードコントローラークラス</summary>
		private AsyncLoadController LoadCtrl;
	}
}
