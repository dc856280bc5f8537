/*
 * Wraps a MenuBase reference together with a flag saying whether the menu manager stack owns it.
 * Two handles are equal when they hold the same menu. A missing menu counts as both closing and
 * closed. requestClose only sets the menu's RequestClose flag and leaves the actual close to the
 * menu.
 */
using via;

namespace app
{
    public class MenuHandle
    {
        private MenuBase _Menu = null;

        private bool _IsManagerStacking;              // メニューマネージャのスタックで管理されているかどうか


        public MenuHandle(MenuBase menu, bool isManagerStacking)
        {
            _Menu = menu;
            _IsManagerStacking = isManagerStacking;
        }
        private void reset()
        {
            _Menu = null;
            _IsManagerStacking = false;
        }


        public bool isSameHandle(MenuHandle otherHandle)
        {
            if (getMenu() != otherHandle.getMenu())
                return false;
            return true;
        }


        public bool isClose()
        {
            // isClose is true as soon as the menu is not open, while isClosed waits for the menu's
            // own IsClosed.
            return (!_Menu || !_Menu.IsOpen);
        }
        public bool isClosed()
        {
            return (!_Menu || _Menu.IsClosed);
        }

        public T getMenu<T>() where T : MenuBase
        {
            return _Menu as T;
        }

        public MenuBase getMenu()
        {
            return _Menu;
        }

        public void requestClose()
        {
            if (_Menu == null)
                return;

            _Menu.RequestClose = true;
        }

        public bool IsManagerStacking { get { return _IsManagerStacking; } }
    }
}
