/*
 * Keeps reference-counted item resources loaded through the "ItemResources" scene folder
 * controller. Callers queue load and unload requests by item data id. Each frame, doUpdate first
 * applies queued loads: the first request for an id loads its folder, and later requests add a
 * reference. It then applies queued unloads, each of which drops a reference. Last, it unloads any
 * entry whose count is zero or below once its object has arrived. An ItemResource reports the
 * finished object through notifyLoadedFromItemResourceBehavior, and after that getResource returns
 * it. The lists are guarded by locks on the list objects, and nested locks always take _LoadedInfo
 * before the request list.
 */
using System.Collections.Generic;

using via;

namespace app
{
    /// <summary>
    /// アイテムリソースマネージャー
    /// </summary>
    public class ItemResourceManager : SingletonBehavior<ItemResourceManager>
    {
        /// <summary>
        /// リロードリクエスト情報
        /// </summary>
        private class LoadRequestInfo
        {
            /// <summary>読拾うアイテムリソースのID</summary>
            public string ItemDataId    = "";
            /// <summary>ロードしたゲームオブジェクト</summary>
            public GameObject LoadedGameObj;
            /// <summary>ロードハンドル</summary>
            public AsyncSceneFolderHandle LoadHandle;
            /// <summary>参照カウンター</summary>
            public int ReferenceCounter;

            /// <summary>
            /// constructor
            /// </summary>
            /// <param name="itemDataId"></param>
            public LoadRequestInfo(string itemDataId)
            {
                this.ItemDataId = itemDataId;
            }

            /// <summary>
            /// 読み込みが完了した際の通知
            /// </summary>
            /// <param name="gobj"></param>
            public void notifyLoaded(GameObject gobj)
            {
                // Storing the object is what makes isLoaded true; a null argument leaves the entry
                // counted as not loaded.
                this.LoadedGameObj = gobj;
            }

            /// <summary>
            /// アイテムリソースが読み込み済みか？
            /// </summary>
            /// <returns></returns>
            public bool isLoaded()
            {
                return this.LoadedGameObj != null;
            }
        }


        /// <summary>リロードリクエスト情報リスト</summary>
        private List<LoadRequestInfo> _LoadRequestInfo = new List<LoadRequestInfo>();

        /// <summary>アンロードリクエスト情報リスト</summary>
        private List<LoadRequestInfo> _UnloadRequestInfo = new List<LoadRequestInfo>();

        /// <summary>読み込み済み情報リスト</summary>
        private List<LoadRequestInfo> _LoadedInfo = new List<LoadRequestInfo>();

        /// <summary>シーンフォルダコントローラー</summary>
        private AsyncSceneFolderCtrl _SceneFolderCtrl;
        /// <summary>
        /// The controller is looked up on first use. While the lookup keeps returning null, each
        /// access queries the manager and logs the error again, and callers treat null as nothing
        /// to do this frame.
        /// </summary>
        private AsyncSceneFolderCtrl SceneFolderCtrl
        {
            get
            {
                if (_SceneFolderCtrl == null)
                {
                    _SceneFolderCtrl = SingletonBehavior<AsyncSceneFolderCtrlManager>.Instance.getController("ItemResources");
                    if (_SceneFolderCtrl == null)
                    {
                        debug.errorLine("アイテムリソース:ItemResourcesのシーンフォルダコントローラーが見つかりませんでした。");
                    }
                }
                return _SceneFolderCtrl;
            }
        }

        /// <summary>
        /// アイテムリソースが存在するか？
        /// </summary>
        /// <param name="itemDataId"></param>
        /// <returns></returns>
        public bool isExistResourceSceneFolder(string itemDataId)
        {
            if (SceneFolderCtrl == null)
            {
                return false;
            }

            return SceneFolderCtrl.isExistSceneFolder(itemDataId);
        }

        /// <summary>
        /// リソースの読み込みリクエスト
        /// </summary>
        /// <param name="itemDataId"></param>
        public void loadRequest(string itemDataId)
        {
            // Null, empty and whitespace-only ids are rejected before queuing, so the per-frame
            // pass never sees them.
            if (string.IsNullOrWhiteSpace(itemDataId))
            {
                debug.errorLine("アイテムリソース:ItemDataIdが不正！リソースの読み込みは行いません。");
                return;
            }

            // This only queues the request. A new entry is made for every call, duplicates
            // included; the folder load and reference counting happen in the next execRequest.
            lock (_LoadRequestInfo)
            {
                LoadRequestInfo info = new LoadRequestInfo(itemDataId);
                _LoadRequestInfo.Add(info);
            }
        }

        /// <summary>
        /// リソースのアンロードリクエスト
        /// </summary>
        /// <param name="itemDataId"></param>
        public void unloadRequest(string itemDataId)
        {
            if (string.IsNullOrWhiteSpace(itemDataId))
            {
                debug.errorLine("アイテムリソース:ItemDataIdが不正！リソースの読み込みは行いません。");
                return;
            }
            
            // Like loadRequest, this only queues. The count drops in the next execUnloadRequest,
            // and the folder is unloaded later in execUnload.
            lock (_UnloadRequestInfo)
            {
                LoadRequestInfo info = new LoadRequestInfo(itemDataId);
                _UnloadRequestInfo.Add(info);
            }
        }

        /// <summary>
        /// アイテムリソースを取得する
        /// </summary>
        /// <param name="itemDataId"></param>
        public GameObject getResource(string itemDataId)
        {
            lock (_LoadedInfo)
            {
                // Returns the first entry with a matching id whose object has arrived. An id that
                // is still queued, still loading or never requested gives null, so callers must
                // handle null until the load notification comes.
                foreach (LoadRequestInfo info in _LoadedInfo)
                {
                    if (info.ItemDataId != itemDataId)
                    {
                        continue;
                    }
                    
                    if (!info.isLoaded())
                    {
                        continue;
                    }

                    if (info.LoadedGameObj == null)
                    {
                        continue;
                    }

                    return info.LoadedGameObj;
                }
            }
            
            return null;
        }

        /// <summary>
        /// アイテムリソースの生成が完了した時
        /// </summary>
        /// <param name="itemResource"></param>
        public void notifyLoadedFromItemResourceBehavior(ItemResource itemResource)
        {
            // The lookup searches only the loaded list. A notification for an id that is still
            // queued or already unloaded is logged as unrequested and dropped.
            LoadRequestInfo info = findLoadedInfo(itemResource.ItemDataId);
            if (info == null)
            {
                debug.errorLine("アイテムリソース:リクエストしていない読み込み完了通知が来た。" + itemResource.ItemDataId);
                return;
            }

            lock (_LoadedInfo)
            {
                info.notifyLoaded(itemResource.GameObject);
            }
        }

        /// <summary>
        /// start
        /// </summary>
        protected override void doStart()
        {
        }

        /// <summary>
        /// update
        /// </summary>
        protected override void doUpdate()
        {
            // The order matters. A load and an unload queued in the same frame for a new id first
            // create the entry with count 1, then bring it to 0. execUnload keeps that entry until
            // its object arrives and unloads it on the next update after that.
            this.execRequest();
            this.execUnloadRequest();
            this.execUnload();
        }

        /// <summary>
        /// ロード処理
        /// </summary>
        private void execRequest()
        {
            // If the controller is missing, the method returns before the Clear below, so the
            // queue stays intact and is retried next frame.
            if (_LoadRequestInfo.Count == 0)
            {
                return;
            }

            if (SceneFolderCtrl == null)
            {
                return;
            }

            lock (_LoadedInfo)
            lock (_LoadRequestInfo)
            {
                foreach (LoadRequestInfo info in _LoadRequestInfo)
                {
                    // findLoadedInfo takes the _LoadedInfo lock again. C# locks are re-entrant on
                    // the same thread, so this nested call does not block.
                    LoadRequestInfo loadedInfo = findLoadedInfo(info.ItemDataId);

                    // 読み込み済み？
                    if (loadedInfo != null)
                    {
                        // Example: three requests for the same id in one batch load the folder
                        // once. The first sets count 1, and the next two find that entry and raise
                        // it to 2 and then 3.
                        loadedInfo.ReferenceCounter++;
                        continue;
                    }

                    // 読み込む
                    info.LoadHandle = SceneFolderCtrl.loadSceneFolder(info.ItemDataId);
                    // A null handle drops the request. It is not added to the loaded list, the
                    // Clear below discards it, and the caller has to request it again.
                    if (info.LoadHandle == null)
                    {
                        continue;
                    }

                    // The request object itself becomes the loaded entry, and a count of 1 stands
                    // for this one request.
                    info.ReferenceCounter = 1;
                    _LoadedInfo.Add(info);
                }

                // クリア
                _LoadRequestInfo.Clear();
            }
        }

        /// <summary>
        /// アンロード処理
        /// </summary>
        private void execUnload()
        {
            // Entries are collected first and removed after the loop, because removing from a List
            // while enumerating it with foreach throws.
            List<LoadRequestInfo> unloadList = new List<LoadRequestInfo>();

            lock (_LoadedInfo)
            {
                // 廃止リストを作成する
                foreach (LoadRequestInfo info in _LoadedInfo)
                {
                    // 参照している？
                    if (info.ReferenceCounter > 0)
                    {
                        continue;
                    }

                    // ロードが完了してない！
                    if (info.LoadedGameObj == null)
                    {
                        // An entry whose count is already zero but whose object has not arrived
                        // stays in the list. The later notification can still find it, and a later
                        // pass unloads it.
                        continue;
                    }

                    // 終了
                    SceneFolderCtrl.unloadSceneFolder(info.LoadHandle);
                    unloadList.Add(info);
                }

                // リストから消す
                unloadList.ForEach(e => { _LoadedInfo.Remove(e); });
            }
        }

        /// <summary>
        /// アンロード処理
        /// </summary>
        private void execUnloadRequest()
        {
            if (_UnloadRequestInfo.Count == 0)
            {
                return;
            }

            if (SceneFolderCtrl == null)
            {
                return;
            }

            lock (_LoadedInfo)
            lock (_UnloadRequestInfo)
            {
                foreach (LoadRequestInfo info in _UnloadRequestInfo)
                {
                    // An unload for an id that is not in the loaded list is logged and discarded
                    // without changing any count. This covers ids that were never loaded, whose
                    // load failed, or that were already unloaded.
                    LoadRequestInfo loadedInfo = findLoadedInfo(info.ItemDataId);

                    // 読み込み済み？
                    if (loadedInfo == null)
                    {
                        debug.errorLine("アイテムリソース:読まれていないデータのアンロードのリクエストが来た。" + info.ItemDataId);
                        continue;
                    }

                    // Example: an entry with count 1 that gets two unload requests goes to 0 and
                    // then to -1, and the second request logs the mismatch. Any count at or below
                    // zero marks the entry for execUnload.
                    loadedInfo.ReferenceCounter--;
                    if (loadedInfo.ReferenceCounter < 0)
                    {
                        debug.errorLine("アイテムリソース:参照カウンターがマイナスになってる。ロードとアンロードの回数がかみ合っていません。" + info.ItemDataId);
                    }
                }

                // クリア
                _UnloadRequestInfo.Clear();
            }
        }

        /// <summary>
        /// 読み込み済みのItemResourceを探す
        /// </summary>
        /// <param name="itemDataId"></param>
        /// <returns></returns>
        private LoadRequestInfo findLoadedInfo(string itemDataId)
        {
            LoadRequestInfo info;

            lock (_LoadedInfo)
            {
                // Returns the first entry with the id, or null, comparing strings by ordinal
                // equality. There is at most one entry per id, because execRequest reuses an
                // existing entry instead of adding a second one.
                info = _LoadedInfo.Find(e => { return e.ItemDataId == itemDataId; });
            }

            return info;
        }
    }    
}
