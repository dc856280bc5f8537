/*
 * Wraps the GUI component of one GameObject and looks up GUI objects by path, either through that
 * component or under a given root Control, casting each result to the requested PlayObject type.
 * The getObject overloads report a failed lookup through errorLine with the GameObject, type, path
 * and asset, then return null; the tryGetObject overloads return null without reporting. The
 * implicit bool conversion lets callers test a controller with if (controller) before using it.
 */
using via;
using via.gui;
using via.attribute;
using static via.debug;

namespace via.gui
{
    /// <summary>
    /// GUIをコードから動的にオブジェクトを取得するためのクラス
    /// </summary>
    public class GUIController
    {
        public GUI Component { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="gameObject">GUIが貼り付けてあるゲームオブジェクト</param>
        public GUIController(GameObject gameObject)
        {
            // Read once here; if the component is missing it stays null, and every later lookup
            // through Component yields null.
            Component = gameObject.getComponent<GUI>();
            if(Component == null)
            {
                errorLine(gameObject, "[GUIController] GameObjectからGUIコンポーネントを取得できませんでした。(GameObject:{0})", gameObject.Name);
            }
        }

        public T[] findObjects<T>() where T : PlayObject
        {
            if (Component == null) return null;
            return Component.findObjects<T>();
        }

        public static implicit operator bool(GUIController obj)
        {
            // GUIController defines no == overload, so this is a reference null check; false comes
            // back for a null controller or for one whose component was not found.
            if (obj == null) return false;
            if (obj.Component == null) return false;
            return true;
        }

        /// <summary>
        /// 指定したパスからGUIのオブジェクトを取得します
        /// もし取得できなかった場合はエラーで止まります
        /// tryをつけたものはエラーを返しません
        /// </summary>
        /// <typeparam name="T">取得したいオブジェクトの型</typeparam>
        /// <param name="path">パス</param>
        /// <returns></returns>
        public T getObject<T>(string path) where T : PlayObject
        {
            T ret = null;
            if(Component != null)
                ret = Component.getObject(path) as T;
            // A failed cast counts as failure too: an object found at the path but not of type T
            // makes as return null.
            if(ret == null)
                errorLine(Component != null ? Component.GameObject : null, "[GUIController] Objectの取得に失敗しました。[GameObject:{0}][Type:{1}][Path:{2}][Asset:{3}]",
                Component != null ? Component.GameObject.Name : "null", typeof(T).Name, path, Component != null ? Component.AssetPath : "null");

            return ret;
        }
        /// <summary>
        /// Searches under root instead of the component, but the error message still describes the
        /// component's GameObject and asset.
        /// </summary>
        public T getObject<T>(Control root, string path) where T : PlayObject
        {
            T ret = null;
            if(root != null)
                ret = root.getObject(path) as T;
            if(ret == null)
                errorLine(Component != null ? Component.GameObject : null, "[GUIController] Objectの取得に失敗しました。[GameObject:{0}][Type:{1}][RootControl:{2}][Path:{3}][Asset:{4}]",
                Component != null ? Component.GameObject.Name : "null", typeof(T).Name, root != null ? root.Name : "null", path, Component != null ? Component.AssetPath : "null");

            return ret;
        }
        /// <summary>
        /// 指定したパスからGUIのオブジェクトを取得します
        /// もし取得できなかった場合はエラーで止まります
        /// tryをつけたものはエラーを返しません
        /// </summary>
        /// <typeparam name="T">取得したいオブジェクトの型</typeparam>
        /// <param name="path">パス</param>
        /// <returns></returns>
        public T getObject<T>(GUIPath<T> path) where T : PlayObject
        {
            // The GUIPath's type argument fixes T, and its implicit conversion supplies the path
            // string.
            return getObject<T>((string)path);
        }

        public T tryGetObject<T>(string path) where T : PlayObject
        {
            T ret = null;
            if (Component != null)
                ret = Component.getObject(path) as T;

            return ret;
        }
        public T tryGetObject<T>(Control root, string path) where T : PlayObject
        {
            T ret = null;
            if (root != null)
                ret = root.getObject(path) as T;

            return ret;
        }
        public T tryGetObject<T>(GUIPath<T> path) where T : PlayObject
        {
            return tryGetObject<T>((string)path);
        }
    }
}
