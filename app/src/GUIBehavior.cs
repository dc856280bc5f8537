/*
 * Base behavior that gives GUI scripts typed lookup of GUI elements by path. A GUIController for
 * the owning GameObject is created on first access to GUIControl and reused afterwards. Each
 * getGUIElement helper passes its path and type to that controller's getObject.
 */
using via;
using via.attribute;
using via.gui;
using Rect = via.gui.Rect;

namespace app
{
    /// <summary>
    /// GUI用Behaviorの基底 
    /// </summary>
    public class GUIBehavior : Behavior
    {
        //GUIボタンヘルパー
        protected GUIController _GUIControl = null;

        /// <summary>
        /// GUIコントロール
        /// </summary>
        protected GUIController GUIControl
        {
            // Creates the controller on first read, so subclasses should go through this property
            // rather than the field, which is null until then unless set directly.
            get
            {
                if (_GUIControl == null)
                {
                    _GUIControl = new GUIController(GameObject);
                }
                return _GUIControl;
            }
        }

        /// <summary>
        /// Generic lookup that the typed wrappers below delegate to; the result is whatever
        /// getObject returns for the path and type.
        /// </summary>
        public T getGUIElement<T>(string Path) where T : PlayObject
        {
            return this.GUIControl.getObject<T>(Path);
        }

        public Panel getGUIElementPanel(string Path)
        {
            return getGUIElement<Panel>(Path);
        }
        public Text getGUIElementText(string Path)
        {
            return getGUIElement<Text>(Path);
        }
        public TextureSet getGUIElementTextureSet(string Path)
        {
            return getGUIElement<TextureSet>(Path);
        }
        public Texture getGUIElementTexture(string Path)
        {
            return getGUIElement<Texture>(Path);
        }
        public SimpleList getGUIElementSimpleList(string Path)
        {
            return getGUIElement<SimpleList>(Path);
        }
        public SelectItem getGUIElementSelectItem(string Path)
        {
            return getGUIElement<SelectItem>(Path);
        }
        public Rect getGUIElementRect(string Path)
        {
            return getGUIElement<Rect>(Path);
        }
    }
}
