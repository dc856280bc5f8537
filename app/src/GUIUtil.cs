/*
 * Static helpers for GUI code that left-pad a string and check GUI panel children or GameObject
 * children by name.
 */
using via;
using via.gui;
using via.attribute;

namespace app
{
    /// <summary>
    /// GUI用ユーティリティセット
    /// </summary>
    public class GUIUtil
    {
        /// <summary>
        /// 文字列を指定文字数埋めする
        /// </summary>
        /// <param name="Str">変換対象文字列</param>
        /// <param name="Len">指定文字数</param>
        /// <param name="Chr">埋める文字</param>
        /// <returns></returns>
        public static string strPadding(string Str, int Len, string Chr = "0")
        {
            // Prepends the whole Chr on each pass, so a longer Chr can overshoot Len. Example: "7"
            // with Len 3 gives "007", but Chr "ab" with Len 4 gives "abab7".
            while (Len > Str.Length)
            {
                Str = Chr + Str;
            }
            return Str;
        }


        public static bool isChildExist(Panel PanelObj, string ChildName)
        {
            PlayObject PO = PanelObj.Child;
            // Walks only direct children through the Child/Next sibling chain and returns on the
            // first name match.
            while (PO != null)
            {
                if (PO.Name == ChildName)
                {
                    return true;
                }
                PO = PO.Next;
            }
            return false;
        }



        public static GameObject findChildObjectByName(GameObject ParentObj, string ObjName)
        {
            // Checks only direct children, not deeper descendants, and returns the first match or
            // null.
            foreach (Transform ChTr in ParentObj.Transform.Children)
            {
                if (ChTr.GameObject.Name == ObjName)
                {
                    return ChTr.GameObject;
                }
            }

            return null;
        }
    }

}
