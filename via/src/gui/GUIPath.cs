/*
 * Typed holder for a GUI path string whose type argument selects T in GUIController's GUIPath
 * overloads; converting a null GUIPath to string throws NullReferenceException.
 */
using via;

namespace via.gui
{
    /// <summary>
    /// GUIControllerを使用してGUIのオブジェクトを取得するのに使用するクラス
    /// </summary>
    /// <typeparam name="T">このパスから取得したいオブジェクトのオブジェクト</typeparam>
    public class GUIPath<T> where T : PlayObject
    {
        protected string _path;
        public GUIPath(string path)
        {
            _path = path;
        }
        public static implicit operator string(GUIPath<T> path)
        {
            return path._path;
        }
    }
}
