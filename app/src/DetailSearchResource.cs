/*
 * Wraps the asynchronous load of one item's detail-search scene resource for an owning Inventory
 * and turns it into a placed GameObject. loadResource drops any previous load and asks
 * ItemResourceManager for the named scene. update must then be called repeatedly: it polls
 * getResource until the object exists, reads its ItemResource component and instantiates that
 * component's prefab beside the owner. unloadResource reverses both halves, destroying the
 * instance and sending the unload request. _IsLoadResource marks a request in progress or
 * finished, while a non-null _LoadResource marks that polling has ended.
 */
namespace app
{
    /// <summary>
    /// 詳細アイテム調査で表示するリソースを管理するクラス
    /// </summary>
    public class DetailSearchResource
    {
        private Inventory _OwnerInventory = null;

        /// <summary>
        /// Set by a successful loadResource and cleared by unloadResource or by a missing
        /// ItemResource component; update polls only while it is set.
        /// </summary>
        private bool _IsLoadResource = false;
        private ItemResource _LoadResource = null;
        /// <summary>
        /// Kept after unloadResource; the next loadResource overwrites it.
        /// </summary>
        private string _LoadResourceName = "";
        private via.GameObject _LoadedDetailSearchObj = null;

        public via.GameObject DetailSearchRootGameObj
        {
            get { return _LoadedDetailSearchObj; }
        }

        public DetailSearchResource(Inventory ownerInventory)
        {
            _OwnerInventory = ownerInventory;
        }

        /// <summary>
        /// ownerのインベントリオブジェクトから指定されたsceneNameのリソースを読み込む
        /// </summary>
        /// <param name="sceneName">読み込むシーン名</param>
        public bool loadResource(string sceneName)
        {
            if (!checkOwner())
            {
                return false;
            }

            // Unloading first keeps at most one scene requested by this object. It runs even when
            // the folder check below then fails, so a failed call still drops the previous
            // resource.
            this.unloadResource();

            if (!SingletonBehavior<ItemResourceManager>.Instance.isExistResourceSceneFolder(sceneName))
            {
                return false;
            }

            SingletonBehavior<ItemResourceManager>.Instance.loadRequest(sceneName);

            _LoadResourceName = sceneName;
            _IsLoadResource = true;
            // Null restarts polling in update for the new scene.
            _LoadResource = null;

            return true;
        }

        public void unloadResource()
        {
            if (!checkOwner())
            {
                return;
            }

            if (!_IsLoadResource)
            {
                return;
            }

            _LoadResource = null;
            _IsLoadResource = false;

            if (_LoadedDetailSearchObj != null)
            {
                // LoadResourceの依存関係により、ここでDestroy必要
                via.GameObject.destroy(_LoadedDetailSearchObj);
                _LoadedDetailSearchObj = null;
            }

            // シーン遷移などの理由によりItemResourceManagerが削除されている状態のとき
            if (SingletonBehavior<ItemResourceManager>.Instance != null)
            {
                // Uses the name saved by loadResource, so the request matches the earlier
                // loadRequest.
                SingletonBehavior<ItemResourceManager>.Instance.unloadRequest(_LoadResourceName);
            }
        }

        public void update()
        {
            // Passing false keeps a missing owner from logging an error on every update call.
            if (!checkOwner(false))
            {
                return;
            }

            if (!_IsLoadResource)
            {
                return;
            }

            // 読み込み完了検知
            if (_LoadResource != null)
            {
                return;
            }

            // Reached only before the resource has been found, because once _LoadResource is set
            // the check above returns early; setupResource therefore runs once per load. A null
            // result means the scene is still loading, and the next call retries.
            via.GameObject resourceObj = SingletonBehavior<ItemResourceManager>.Instance.getResource(_LoadResourceName);
            if (resourceObj == null)
            {
                return;
            }

            _LoadResource = resourceObj.getComponent<ItemResource>();
            if (_LoadResource == null)
            {
                // Clearing the flag stops further polling, and a later unloadResource then returns
                // at its flag check.
                _IsLoadResource = false;
                via.debug.errorLine("アイテムのリソース読み込みに失敗。ItemResourceビヘイビアが存在していません。[ItemDataID:" + _LoadResourceName + "]");
                return;
            }

            // The boolean result is ignored. With no prefab, _LoadResource stays set, so
            // isLoadedResource reports true while DetailSearchRootGameObj stays null.
            setupResource(_LoadResource);
        }

        public bool isLoadedResource()
        {
            // True once update has found the ItemResource component; the prefab instance exists
            // too unless setupResource found no prefab.
            return (_LoadResource != null);
        }

        /// <summary>
        /// Resオブジェクトが存在しているか。Resオブジェクトの読み込みには時間がかかかる場合があります
        /// </summary>
        public bool isExistResource(string sceneName)
        {
            return SingletonBehavior<ItemResourceManager>.Instance.isExistResourceSceneFolder(sceneName);
        }

        private bool checkOwner(bool isOutputErrorLog = true)
        {
            if (_OwnerInventory == null)
            {
                if (isOutputErrorLog)
                {
                    via.debug.errorLine("DetailSearchResource:オーナーのInventoryが指定されていません。");
                }
                return false;
            }

            return true;
        }

        private bool setupResource(ItemResource itemRes)
        {
            via.Prefab prefab = itemRes.ResourcePrefab;
            if (prefab == null)
            {
                via.debug.errorLine("アイテムのリソース読み込みに失敗。ItemResourceビヘイビアにプレハブが設定されていません。[ItemDataID:" + _LoadResourceName + "]");
                return false;
            }

            via.GameObject ownerObj = _OwnerInventory.GameObject;

            via.GameObject containerObj;
            // The instance goes under the owner's parent when there is one, so it sits beside the
            // owner object rather than inside it; an owner with no parent becomes the container
            // itself.
            if (ownerObj.Transform.Parent != null)
            {
                containerObj = ownerObj.Transform.Parent.GameObject;
            }
            else
            {
                containerObj = ownerObj;
            }

            // Created at the container's world position and then parented to it, so it starts at
            // the container's origin.
            via.GameObject detailSearchObj = prefab.instantiate(containerObj.Transform.Position);
            detailSearchObj.Transform.Parent = containerObj.Transform;

            _LoadedDetailSearchObj = detailSearchObj;

            return true;
        }
    }
}
