/*
 * Keeps a wrapping selection index over a list and turns menu commands into a result on each
 * update. Decide and cancel return at once, while repeated down or up commands move the index by
 * one with wraparound.
 */
using System;
using System.Collections.Generic;
using app.Command;

namespace app
{
    // リストから選ぶ系の汎用 UI
    // グラフィック部分はないので利用側で...
    public class SelectListMenu<T>
    {
        private List<T> _List = new List<T>();

        private int _SelectListIndex = 0;
        private float _DPadWait = 0.0f; // ディレイ用

        // 長押し繰り返し移動ウエイト
        private float _DPadKeyRepeatWait = 0.4f;

        public int SelectListIndex
        {
            get
            {
                return _SelectListIndex;
            }
        }

        public SelectListMenu(List<T> referenceList, int initSelectIndex = 0)
        {
            // The list is kept by reference, so later changes the caller makes to it are seen
            // here.
            _List = referenceList;

            updateSelectIndex(initSelectIndex);
        }

        public SelectListMenuResult update()
        {
            if (_DPadWait > 0)
            {
                _DPadWait -= via.Application.ElapsedSecond;
            }

            var commandModule = SingletonBehavior<MenuManager>.Instance.Command;

            // Decide is checked before cancel, and both before movement, so a frame that returns
            // one of them never moves the selection.
            if (commandModule.isSatisfy(UICommandID.Decide, true))
                return SelectListMenuResult.Decide;

            if (commandModule.isSatisfy(UICommandID.Cancel, true))
                return SelectListMenuResult.Cancel;

            // 方向キー
            if (commandModule.isRepeat(UICommandID.Down, true))
            {
                updateSelectIndex(_SelectListIndex+1);
                _DPadWait = _DPadKeyRepeatWait;
            }
            else if (commandModule.isRepeat(UICommandID.Up, true))
            {
                updateSelectIndex(_SelectListIndex-1);
                _DPadWait = _DPadKeyRepeatWait;
            }

            return SelectListMenuResult.None;
        }

        public T getSelectElement()
        {
            return _List[_SelectListIndex];
        }

        private void updateSelectIndex(int newIndex)
        {
            _SelectListIndex = newIndex;

            // With a non-empty list this wraps by one step: with 3 items, 2+1 gives 0 and 0-1
            // gives 2, and any out-of-range start maps to 0 or to the last index.
            if (_SelectListIndex < 0)
            {
                _SelectListIndex = _List.Count - 1;
            }

            if (_SelectListIndex >= _List.Count)
            {
                _SelectListIndex = 0;
            }
        }
    }
}
