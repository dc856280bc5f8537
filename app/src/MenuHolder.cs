/*
 * Behavior that registers itself with MenuManager on awake and creates one menu from each
 * configured prefab, storing it by name. On destroy it unregisters and destroys those objects.
 * Lookups by name go through the same dictionary. IsFinishedSetup stays true once every menu
 * reports setup finished. allMenuClose requests a close on each menu not marked
 * IsExclusionAllClose, and MenuCacher fetches a component through MenuManager by holder name and
 * menu name.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;

namespace app
{
	public class MenuHolder : Behavior
	{
        [DataMemberAttribute, Description("このHolderの名前")]
        private string _HolderName = "";
        public string HolderName { get{return _HolderName;}}

        [Serializable, DynamicDisplayNameAttribute("Name")]
        private class PrefabData
        {
            public string    Name = "";
            public Prefab    Prefab = new Prefab();
            public bool IsExclusionAllClose = false;//AllCloseの対象外にする
        }

        [DataMemberAttribute,
            Description("このHolderで管理するUIのプレハブ（GUIコンポーネント＋各UIビヘイビアの組み合わせ）のリスト")]
        private List<PrefabData> _MenuPrefabs = new List<PrefabData>();
        /// <summary>
        /// Maps each prefab Name to its created menu object. Dictionary.Add throws on a duplicate
        /// key, so prefab names must be unique. Prefabs that fail to create a menu are never added.
        /// </summary>
        private Dictionary<string, GameObject> _MenuGameObj = new Dictionary<string, GameObject>();

        private bool _IsFinishedSetup = false;

        public bool IsFinishedSetup
        {
            get
            {
                // Rechecks every menu on each read while false; the first true result is kept and
                // never checked again.
                if (!_IsFinishedSetup)
                    _IsFinishedSetup = isAllMenuFinishedSetup();
                return _IsFinishedSetup;
            }
            private set
            {
                _IsFinishedSetup = value;
            }
        }

        public override void awake()
        {
            // Registration happens before any menu is created, so MenuManager already knows this
            // holder when the prefabs are instantiated.
            MenuManager.addHolder(null,this);
            instantiatePrefabs(_MenuPrefabs);
        }

        public override void onDestroy()
        {
           MenuManager.removeHolder(this);
           deleteInstansGameObjs();    
        }


        public GameObject getMenuGameObject(String menuName, bool isErrorMsg = true)
        {
            GameObject obj;
            // An unknown name returns null and logs an error unless isErrorMsg is false.
            if (!_MenuGameObj.TryGetValue(menuName, out obj))
            {
                if (isErrorMsg)
                {
                    debug.errorLine(this.GameObject, "指定されたメニューが見つからない[" + menuName + "]");
                }
                return null;
            }
            return obj;
        }
        public T getMenuComponent<T>(String menuName, bool isErrorMsg = true) where T : Component
        {
            GameObject gameObj = getMenuGameObject(menuName, isErrorMsg);
            
            if (gameObj == null)
                return null;

            // The component is looked up on the menu's root object only.
            return gameObj.getComponent<T>();
    
        }

        public GameObject findGameObject(String gameObjectName)
        {
            return Util.findChild(GameObject, gameObjectName);
        }

        /**
         * @brief 
         * 子から取得する
         ***/
        public T getComponent<T>() where T : Component
        {
            // Searches under the holder's own GameObject, not under a specific menu, so the first
            // matching child component is returned.
            return Util.getComponentInChildren<T>(GameObject);
        }

        /**
         * 全てのメニューを閉じる
         ***/
        public void allMenuClose()
        {
            foreach (var pair in _MenuGameObj)
            {
                if (pair.Value != null)
                {
                    // The matching prefab entry is found by name. Menus with no entry, or with
                    // IsExclusionAllClose set, are skipped, and the rest are only asked to close
                    // through RequestClose.
                    PrefabData data = _MenuPrefabs.Find(e => e.Name == pair.Key);
                    if (data == null || data.IsExclusionAllClose == true)
                        continue;
                    MenuBase menuBase = pair.Value.getComponent<MenuBase>();
                    if(menuBase != null)
                        menuBase.RequestClose = true;
                }
               
            }
        }

        private void instantiatePrefabs(List<PrefabData> list)
        {
            foreach(PrefabData pData in list)
            {
                GameObject gObj = instantiatePrefab(pData.Prefab);
                // A failed creation returns null, so that prefab name is left out of the lookup.
                if (gObj)
                {
                    _MenuGameObj.Add(pData.Name, gObj);
                }
               
            }
        }

        private GameObject instantiatePrefab(Prefab prefab)
        {
            // The menu is created at the holder's position with the holder's GameObject passed
            // along, and the returned object is the one that owns the MenuBase.
            MenuBase menu = MenuManager.instantiateAndGetComponent<MenuBase>(
                prefab, GameObject.Transform.Position, GameObject);
            
            if (menu == null)
            {
                debug.errorLine(GameObject, "プレハブからメニューの作成に失敗しました[" + prefab.ToString() + "]");
                return null;
            }

            return menu.GameObject;
        }

        private void deleteInstansGameObjs()
        {
            foreach (var pair in _MenuGameObj)
            {
                GameObject gameObj = pair.Value;
                if (gameObj != null)
                    GameObject.destroy(gameObj);
            }
            // The dictionary is cleared afterwards, so later lookups return null with an error
            // log.
            _MenuGameObj.Clear();
        }

        private bool isAllMenuFinishedSetup()
        {
            foreach (var pair in _MenuGameObj)
            {
                if (pair.Value != null)
                {
                    MenuBase menu = pair.Value.getComponent<MenuBase>();
                    // Objects without a MenuBase, and destroyed entries, do not block setup
                    // completion.
                    if (menu != null && !menu.IsFinishedSetup)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Looks up a menu component on first access and keeps it. The lookup is retried on each
        /// access while the result is null, so it can be read before the holder exists. HolderName
        /// here is the cacher's own property, not MenuHolder.HolderName.
        /// </summary>
        public class MenuCacher<T> where T : Component
        {
            private T _Menu;
            public T Menu
            {
                get
                {
                    if (_Menu == null)
                    {
                        _Menu = MenuManager.getMenuComponentFromMenuHolder<T>(HolderName,MenuName);
                    }
                    return _Menu;
                }
                private set
                {
                    _Menu = value;
                }
            } 
            public String HolderName { get; set; }
            public String MenuName { get; set; }

            public MenuCacher(): this("","")
            {
            }

            public MenuCacher(String holderName, String menuName)
            {
                HolderName = holderName;
                MenuName = menuName;
            }
        }
	}
}
