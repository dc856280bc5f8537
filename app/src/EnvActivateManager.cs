/*
 * Singleton that turns environment folders on and off according to the culling controller's lists.
 * EnvLoadReceivers register in requestList. Each updateActivate pass activates those in the
 * culling controller's activate list and deactivates the rest, then refreshes the
 * EnvActiveControlSetting groups. Passes are throttled to one per IntervalFrame frames, and a
 * request made in between is held until the interval ends. When waitFram is positive, activations
 * can be queued and released one at a time. While the culling controller's ckException check
 * holds, it shows a delayed blackout screen with a pause.
 */
using System;
using System.Collections.Generic;
using via;

namespace app
{
    public class EnvActivateManager : SingletonBehavior<EnvActivateManager>
    {
        // リクエストリスト
        private List<EnvLoadReceiver> requestList = new List<EnvLoadReceiver>();
        // コントロールリスト
        private List<EnvActiveControlSetting> controlIdList = new List<EnvActiveControlSetting>();
        // 待機中リスト
        [via.attribute.Hide]
        public List<EnvLoadReceiver> reserveActivateList = new List<EnvLoadReceiver>();
        // ブリンキング追加リスト
        [via.attribute.Hide]
        public List<EnvLoadReceiver> reserveStandbyList = new List<EnvLoadReceiver>();
        // ロック用
        private object LockObj =new object();
        // ロード時に呼出す遅延の秒数
        private float BlackOutTime = 1.500000f;
        // リクエストリスト 外から参照用
        public bool NeglectCulling { get; set; }
        /// <summary>
        /// Exposes the live list, not a copy.
        /// </summary>
        public List<EnvLoadReceiver> requestList_Property
        {
            get
            {
                return requestList;
            }
        }
        /// <summary>
        /// Starts as true in doAwake. When false, passes only feed AsyncLoadManager's standby wait
        /// list instead of activating folders, and AsyncLoadController treats its active list as
        /// finished.
        /// </summary>
        public bool ExecuteActivate { get; set; }

        #region ネフィシエイションフラグ
        // ロード待ち開始
        private bool WaitLoad = false;
        // ブラックアウト待機
        private bool ExecuteBlackOut = false;
        /// <summary>
        /// These flags carry a deferred pass across frames. isInterval blocks new passes,
        /// reserveUpdate records that one was asked for during the block, and executeUpdate makes
        /// calcInterval run it once the block ends.
        /// </summary>
        private bool isInterval = false;
        private bool reserveUpdate = false;
        private bool executeUpdate = false;

        // ロード待ち開始 外から参照用
        public bool IsWaitLoad
        {
            // This reports whether the blackout is showing, not whether a load wait is in
            // progress.
            get
            {
                return ExecuteBlackOut;
            }
        }
        #endregion

        #region カウンター
        /// <summary>
        /// Frames between releases from reserveActivateList. At 0, activations run immediately
        /// instead of being queued.
        /// </summary>
        private int waitFram = 0;
        private int reserveCounter = 0;
        private float calcBlackOutTime = 0.000000f;
        #endregion

        // FrameStep処理間隔
        private int IntervalFrame = 60;
        // 計算用Frame処理間隔
        private int calcIntervalFrame = 0;
        
        protected override void doAwake()
        {
            ExecuteActivate = true;
            calcBlackOutTime = BlackOutTime; ;
        }

        /// <summary>
        /// The order matters. Queued activations and the interval timer advance every frame, but
        /// the blackout handling in waitLoadProc waits until the reserve queue is empty, a
        /// GameManager exists and no scene is loading.
        /// </summary>
        protected override void doUpdate()
        {
            base.doUpdate();

            // 活性化制御
            waitReserveProc();
            
            // 一定時間後に処理を行う
            calcInterval();

            // 待機リストが０になるまでは処理そのものをしない
            if (reserveActivateList.Count > 0)
            {
                return;
            }
            
            // GameManagerがなかったら終了
            if (GameManager.Instance == null)
            {
                return;
            }
            
            // ロード中は中断
            if (GameManager.Instance.IsSceneLoading)
            {
                return;
            }

            // ロード完了待機
            waitLoadProc();
        }

        // リクエストリストに追加
        public void addRequestList(EnvLoadReceiver elr)
        {
            // Calls made before the singleton exists are dropped rather than queued. The instance
            // itself is the lock object.
            if (SingletonBehavior<EnvActivateManager>._Instance == null)
            {
                return;
            }

            lock (SingletonBehavior<EnvActivateManager>._Instance)
            {
                if (!requestList.Contains(elr))
                {
                    requestList.Add(elr);
                }
            }
        }

        // リクエストリストから削除
        public void removeRequestList(EnvLoadReceiver elr)
        {
            if (SingletonBehavior<EnvActivateManager>._Instance == null)
            {
                return;
            }

            lock (SingletonBehavior<EnvActivateManager>._Instance)
            {
                if (requestList.Contains(elr))
                {
                    requestList.Remove(elr);
                }
            }
        }

        // コントロールリストに追加
        public void addControlIdList(EnvActiveControlSetting eacs)
        {
            // Unlike the request methods, these do not check for a missing instance before locking
            // on it.
            lock (SingletonBehavior<EnvActivateManager>._Instance)
            {
                if (!controlIdList.Contains(eacs))
                {
                    controlIdList.Add(eacs);
                }
            }
        }
        // コントロールリストから削除
        public void removeControlIdList(EnvActiveControlSetting eacs)
        {
            lock (SingletonBehavior<EnvActivateManager>._Instance)
            {
                if (controlIdList.Contains(eacs))
                {
                    controlIdList.Remove(eacs);
                }
            }
        }

        // 内部時刻に応じて対象ENV処理関数
        public void updateActivate()
        {
            // NeglectCulling suppresses passes entirely, including deferred ones, because
            // executeUpdate is still cleared by calcInterval.
            if (NeglectCulling)
            {
                return;
            }

            lock (this.LockObj)
            {
                // During the interval, the call only records reserveUpdate. For example, with a
                // pass at frame 0, a call at frame 10 waits until the 60-frame countdown ends and
                // then runs on the following frame.
                if (this.isInterval)
                {
                    reserveUpdate = true;
                    return;
                }

                // While the culling controller is holding requests, no receiver is processed, but
                // the interval is still restarted.
                if (!SingletonBehavior<EnvCullingController>._Instance.isOnHoldeRequest())
                {
                    foreach (EnvLoadReceiver elr in this.requestList)
                    {
                        this.updateActivate(elr);
                    }
                    this.ckActivateList();
                }
                this.calcIntervalFrame = this.IntervalFrame;
                this.isInterval = true;
                executeUpdate = false;
            }
        }

        // INのリストに入っているならロード
        public void updateActivate(EnvLoadReceiver elr)
        {
            // Receivers are handled by whether their UniqueId is in the culling controller's
            // activate list: in the list means load, otherwise unload.
            if (EnvCullingController.isExistActivateEnvSceneList(elr.UniqueId))
            {
                // This early return also skips updateControlList.
                if (!ExecuteActivate)
                {
                    if (AsyncLoadManager.Instance != null && AsyncLoadManager.Instance.Primary != null)
                    {
                        AsyncLoadManager.Instance.addStandbyWaitList(elr);
                    }
                    return;
                }

                if (!elr.LoadTarget.Active)
                {
                    // With a positive waitFram, an inactive folder is queued once instead of
                    // activated now.
                    if (waitFram > 0)
                    {
                        if (!reserveActivateList.Contains(elr))
                        {
                            reserveActivateList.Add(elr);
                        }
                    }
                    else
                    {
                        folderActivate(elr, true);
                    }
                }
            }
            else
            {
                if (!ExecuteActivate)
                {
                    if (AsyncLoadManager.Instance != null && AsyncLoadManager.Instance.Primary != null)
                    {
                        // A receiver still touching a standby collider keeps its standby state.
                        if (!elr.isStandbyHit)
                        {
                            AsyncLoadManager.Instance.Primary.removeStandbyList(elr);
                            AsyncLoadManager.Instance.removeStandbyWaitList(elr);
                        }
                    }
                    return;
                }

                if (elr.LoadTarget.Active)
                {
                    this.folderActivate(elr, false);
                }

                // A receiver that leaves the activate list is also dropped from the queue, so a
                // pending activation is not released later.
                if (reserveActivateList.Contains(elr))
                {
                    reserveActivateList.Remove(elr);
                }
            }
            // Control groups are refreshed after each receiver that reaches this line, not once
            // per pass.
            updateControlList();
        }


        // スリープ解除で呼ばれる関数 音が鳴るので見えていないENVはOFFにさせて仕舞え
        public void updateAllActivate()
        {
            // Every registered receiver with an inactive folder is activated immediately, ignoring
            // the culling lists and the reserve queue.
            foreach (EnvLoadReceiver elr in requestList)
            {
                if (elr.LoadTarget.Active == false)
                {
                    folderActivate(elr, true);
                }
            }
        }

        // 予約でタッチしていたENVをLoadする関数
        public void loadReserveStandbyList()
        {
            // Each entry is pushed into the Primary controller's standby list when one exists, its
            // folder's Standby is forced on, and the whole list is then emptied.
            foreach (EnvLoadReceiver elr in reserveStandbyList)
            {
                if (AsyncLoadManager.Instance != null && AsyncLoadManager.Instance.Primary != null)
                {
                    AsyncLoadManager.Instance.Primary.addStandbyList(elr);
                }
                elr.LoadTarget.Standby = true;
            }
            reserveStandbyList.Clear();
        }

        // すべての配列をリセット
        public void clearRequestList()
        {
            // Resets all four lists. Timers and flags are left as they are.
            requestList.Clear();
            controlIdList.Clear();
            reserveActivateList.Clear();
            reserveStandbyList.Clear();
        }


        //********************************************************************************
        // プライベート関数

        // Intervalを行う処理
        private void calcInterval()
        {
            // A deferred pass requested during the previous interval runs here, which starts a
            // fresh interval.
            if(executeUpdate)
            {
                updateActivate();
            }

            if (this.isInterval == false)
            {
                return;
            }

            // Counts down one per frame. For example, at IntervalFrame 60 the block clears on the
            // 60th call after a pass.
            this.calcIntervalFrame--;
            if (this.calcIntervalFrame <= 0)
            {
                this.isInterval = false;

                if(reserveUpdate)
                {
                    executeUpdate = true;
                    reserveUpdate = false;
                }
            }
        }

        // Folder制御処理
        private void folderActivate(EnvLoadReceiver elr, bool flag)
        {
            // Activation registers the receiver with the Primary controller's active list and the
            // standby wait list before GameManager activates the folder, so AsyncLoadController's
            // completion checks can see it.
            if (flag)
            {
                if (AsyncLoadManager.Instance != null && AsyncLoadManager.Instance.Primary != null)
                {
                    AsyncLoadManager.Instance.Primary.addActiveList(elr);
                    // A folder that is not yet Ready overwrites the 1 set by addActiveList with 2.
                    if(elr.LoadTarget.Ready == false)
                    {
                        elr.isActiveList = 2;
                    }
                    AsyncLoadManager.Instance.addStandbyWaitList(elr);
                }
                GameManager.Instance.activateFolder(elr.LoadTarget);
            }
            else
            {
                if (AsyncLoadManager.Instance != null && AsyncLoadManager.Instance.Primary != null)
                {
                    AsyncLoadManager.Instance.Primary.removeActiveList(elr);
                    // Removal from the active list already set isActiveList to 0. Standby tracking
                    // is only dropped when no standby collider still touches the receiver.
                    if (!elr.isStandbyHit)
                    {
                        elr.isActiveList = 0;
                        AsyncLoadManager.Instance.Primary.removeStandbyList(elr);
                        AsyncLoadManager.Instance.removeStandbyWaitList(elr);
                    }
                }
                GameManager.Instance.deactivateFolder(elr.LoadTarget,true);
            }
        }

        // 活性化待機処理
        private void waitReserveProc()
        {
            // The countdown only runs while something is queued. Each time it reaches zero, the
            // head of the queue is activated and the count restarts from waitFram.
            if (reserveActivateList.Count != 0)
            {
                reserveCounter--;
                if(reserveCounter <= 0)
                {
                    executeActivate();
                    reserveCounter = waitFram;
                }

                // Each queued folder path is drawn on screen, starting 50 units down at half the
                // view width and stepping 20 units per line.
                float y = 50.000000f;
                foreach (EnvLoadReceiver elr in reserveActivateList)
                {
                    via.gui.debug.drawString("Path = " + elr.LoadTarget.Path, new Point(SceneManager.MainView.Size.w * 0.500000f, y), new Size(12.000000f, 12.000000f), Color.White);
                    y += 20.000000f;
                }
            }
        }

        // ロード完了待機
        private void waitLoadProc()
        {
            // WaitLoad is raised by ckActivateList. The blackout only appears if the wait outlasts
            // BlackOutTime. For example, at 1.5 seconds, a wait that clears after 1 second never
            // shows the loading screen.
            if (WaitLoad == true)
            {
                if (ExecuteBlackOut == false)
                {
                    calcBlackOutTime -= Application.ElapsedSecond * 1.000000f;
                    if (calcBlackOutTime < 0.000000f)
                    {
                        // The loading screen, fade-out and pause are started together, and
                        // ExecuteBlackOut records it so the same three are undone below.
                        MenuManager.Instance.openNowLoadingScreen();
                        BlackOutManager.Instance.setupFadeSegment(GUISegmentOrder.Cutin);
                        BlackOutManager.Instance.requestFadeOut_forEvent(BlackOutManager.FadeColorEnum.Black, false);
                        GameManager.requestPause(GameManager.PauseRequestType.SceneActivater);
                        ExecuteBlackOut = true;
                    }
                }

                // This is checked every frame, even before the blackout has started. Clearing
                // resets the timer for the next wait.
                if (EnvCullingController.ckException() == false)
                {
                    WaitLoad = false;
                    calcBlackOutTime = BlackOutTime;

                    if (ExecuteBlackOut == true)
                    {
                        ExecuteBlackOut = false;

                        MenuManager.Instance.fadeOutNowLoadingScreen();
                        BlackOutManager.Instance.requestFadeIn_forEvent();
                        GameManager.requestReleasePause(GameManager.PauseRequestType.SceneActivater);
                    }
                }
            }
        }

        // 待機リストから取り出して制御を行う
        private void executeActivate()
        {
            if (reserveActivateList.Count == 0)
            {
                return;
            }
            // Queue order is preserved: the oldest reservation is activated first.
            folderActivate(reserveActivateList[0], true);
            reserveActivateList.RemoveAt(0);
        }

        // Culling関数・・・Activateリストが0で他が活性化していないのが前提条件
        private void ckActivateList()
        {
            // The wait is only armed once no activations are queued and no scene load is running.
            if (reserveActivateList.Count > 0)
            {
                return;
            }

            // GameManagerがなかったら終了
            if (GameManager.Instance == null)
            {
                return;
            }

            // ロード中は中断
            if (GameManager.Instance.IsSceneLoading)
            {
                return;
            }

            if (EnvCullingController.ckException())
            {
                WaitLoad = true;
            }
        }

        // コントロールリストの処理
        private void updateControlList()
        {
            // A control group activates its folders if any of its TargetEnvId values matches a
            // registered receiver's UniqueId, and deactivates them otherwise. For example, with
            // targets {3, 7} and a registered receiver 7, the group activates. Matching uses
            // requestList membership, not whether the folder is currently active.
            foreach (EnvActiveControlSetting eacs in controlIdList)
            {
                bool activeFlag = false;
                foreach (uint id in eacs.TargetEnvId)
                {
                    foreach (EnvLoadReceiver elr in requestList)
                    {
                        if (elr.UniqueId == id)
                        {
                            eacs.requestActivate();
                            activeFlag = true;
                            break;
                        }
                    }

                    if (activeFlag)
                    {
                        break;
                    }
                }

                if (!activeFlag)
                {
                    eacs.requestdeActivate();
                }
            }
        }
    }
}//namespace
