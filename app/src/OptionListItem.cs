/*
 * Models an options menu: OptionList holds rows, and each OptionListItem row holds a list of
 * SelectItem choices that carry integer values. OptionList.setActive marks one row active, and
 * OptionList.update calls update on every row each frame. Only the active row reads Left, Right
 * and Decide from the MenuManager command input. Left and Right step SelectIndex with wraparound,
 * play a sound and push the chosen value to an attached OptionSaveDataItem through
 * callValueChange, while Decide forwards it through callDecide. valueRefresh and
 * assignSaveDataItem work the other way, moving the selection to match the stored value.
 */
using System;
using System.Collections.Generic;
using via;

namespace app
{
    public class OptionListItem
    {
        public int ItemID { get; set; }

        public Guid _ItemNameMessageID;
        public Guid _DescMessageID;

        int _SelectIndex = 0;
        /// <summary>
        /// The setter wraps by one step only: with 3 items, -1 becomes 2 and 3 becomes 0, but -5
        /// also becomes 2 rather than wrapping modulo. On an empty list, -1 stays -1. The handler
        /// fires on every set, even when the index does not change.
        /// </summary>
        public int SelectIndex
        {
            get { return _SelectIndex; }
            set
            {
                _SelectIndex = value;

                // ループさせる
                if (_SelectIndex < 0)
                {
                    _SelectIndex = _Items.Count - 1;
                }
                else if (_SelectIndex >= _Items.Count)
                {
                    _SelectIndex = 0;
                }

                if (_SelectIndexEventHandler != null)
                {
                    _SelectIndexEventHandler(_SelectIndex);
                }
            }

        }

        /// <summary>
        /// Written by OptionList.setActive with the row's position in the list.
        /// </summary>
        public int IndexNo;
        public bool IsActiveItem { get; set; }
        /// <summary>
        /// Set to Left or Right only after a successful step. Nothing in this class clears it.
        /// </summary>
        public OptionMenu.ArrowDirc ArrowAnimFlag;
        
        private SelectIndexEventHandler _SelectIndexEventHandler;

        public List<SelectItem> _Items = new List<SelectItem>();

        public Mode _ItemMode;
        public OptionSaveDataItem _saveDataItem;

        bool _IsDisable = false;

        public bool IsDisable
        {
            get { return _IsDisable; }
            set { _IsDisable = value; }

        }

        /// <summary>
        /// Counts down by elapsed seconds. Input is read only once it reaches zero or below, so
        /// held keys repeat at most every _DPadKeyRepeatWait seconds (0.16s, about 10 frames at 60
        /// fps).
        /// </summary>
        private float _DPadWait;
        private float _DPadKeyRepeatWait = 0.16f;



        /// <summary>
        /// No save item is attached here. It is set later through assignSaveDataItem or the public
        /// _saveDataItem field.
        /// </summary>
        public OptionListItem(Guid itemNameMessageID, int itemID, Guid descMessageID, Mode itemMode = Mode.Normal, bool isDisable = false, SelectIndexEventHandler handle = null)
        {
            _ItemNameMessageID = itemNameMessageID;
            ItemID = itemID;
            _DescMessageID = descMessageID;
            _ItemMode = itemMode;
            _IsDisable = isDisable;
            _SelectIndexEventHandler = handle;
        }

        /// <summary>
        // 設定の現在値に合わせる
        /// </summary>
        public void valueRefresh()
        {
            // With no save item attached, the selection is left unchanged.
            if (_saveDataItem != null)
            {
                this.selectItemFromValue(_saveDataItem.getValue());
            }

        }

        /// <summary>
        /// The first item whose Value matches wins. If nothing matches, the selection falls back to
        /// index 0 and the method returns false. Both paths go through the SelectIndex setter, so
        /// the handler fires.
        /// </summary>
        public bool selectItemFromValue(int value)
        {
            foreach (var item in _Items)
            {
                if (item.Value == value)
                {
                    SelectIndex = _Items.IndexOf(item);
                    return true;
                }
            }

            SelectIndex = 0;
            return false;
        }

        public void addItem(SelectItem item)
        {
            _Items.Add(item);
        }

        public void update()
        {
            //== DPad処理
            if (_DPadWait > 0)
            {
                _DPadWait -= via.Application.ElapsedSecond;
            }
            // Inactive rows only run down their timer. Left is tested before Right, so Left wins
            // when both are held.
            if (IsActiveItem && _DPadWait <= 0)
            {
                if (SingletonBehavior<MenuManager>.Instance.Command.isRepeat(Command.UICommandID.Left, true) 
                    && _ItemMode == Mode.Normal)
                {
                    // The wait is set before the disabled check, so refused presses are throttled
                    // too.
                    _DPadWait = _DPadKeyRepeatWait;

                    if(_IsDisable == true)
                    {
                        MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.NotSelect);
                        return;
                    }

                    MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.ChangeValue);
                    // The setter applies wraparound and calls the index handler before the save
                    // item hears about the new value.
                    SelectIndex--;
                    ArrowAnimFlag = OptionMenu.ArrowDirc.Left;

                    if (_saveDataItem != null)
                    {
                        // getSelectValue reads the index that has just been updated, so the stored
                        // value follows the visible choice.
                        _saveDataItem.callValueChange(getSelectValue());
                    }
                }
                else if (SingletonBehavior<MenuManager>.Instance.Command.isRepeat(Command.UICommandID.Right, true)
                    && _ItemMode == Mode.Normal)
                {
                    _DPadWait = _DPadKeyRepeatWait;

                    if (_IsDisable == true)
                    {
                        MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.NotSelect);
                        return;
                    }

                    MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.ChangeValue);
                    SelectIndex++;
                    ArrowAnimFlag = OptionMenu.ArrowDirc.Right;

                    if (_saveDataItem != null)
                    {
                        _saveDataItem.callValueChange(getSelectValue());
                    }
                }
                else if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Decide, true)
                    && _ItemMode != Mode.Record)
                {
                    // Reached in Normal and Button modes, and only when no Left or Right step
                    // fired. Decide does not set the repeat wait.
                    if (_IsDisable == true)
                    {
                        MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.NotSelect);
                        return;
                    }

                    // Only Button mode plays the decision sound here.
                    if (_ItemMode == Mode.Button)
                    {
                        MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.Decision);
                    }

                    if (_saveDataItem != null)
                    {
                        // In Button mode getSelectValue returns 0, so the decide callback always
                        // receives 0 for buttons.
                        _saveDataItem.callDecide(getSelectValue());
                    }
                }
            }
        }


        public int getSelectValue()
        {
            // Returns 0 for Button mode or an index out of range. For example, an empty list left
            // at index 0 or -1 gives 0.
            if (_Items == null || _ItemMode == Mode.Button || _Items.Count <= this.SelectIndex
                || this.SelectIndex < 0)
            {
                return 0;
            }
            return _Items[SelectIndex].Value;
        }

        /// <summary>
        /// OptionSaveDataItemを登録する
        /// </summary>
        /// <param name="item"></param>
        public void assignSaveDataItem(OptionSaveDataItem item)
        {
            // Unlike selectItemFromValue, a stored value with no matching item leaves SelectIndex
            // where it was.
            _saveDataItem = item;

            // 保存されている値から、現在指している項目を出す
            int itemValue = item.getValue();
            foreach (var optionItem in _Items)
            {
                if (itemValue == optionItem.Value)
                {
                    SelectIndex = _Items.IndexOf(optionItem);
                    break;
                }
            }
        }


        /// <summary>
        /// Either a message ID or literal text, with the ID set to Guid.Empty for text.
        /// Constructors that take a format function fix Value at 0.
        /// </summary>
        public class SelectItem
        {
            public Guid DispMessageID { get; set; }

            public String DispMessageText { get; set; }

            public Func<String,String> DispMessageFormat { get; set; }

            public int Value { get; set; }

            public SelectItem(Guid dispMessageID, int value)
            {
                DispMessageID = dispMessageID;
                Value = value;
                DispMessageFormat = null;
            }

            public SelectItem(String dispMessageText, int value)
            {
                DispMessageID = Guid.Empty;
                DispMessageText = dispMessageText;
                Value = value;
                DispMessageFormat = null;
            }

            public SelectItem(Guid dispMessageID, Func<String,String> format = null)
            {
                DispMessageID = dispMessageID;
                Value = 0;
                DispMessageFormat = format;
            }

            public SelectItem(String dispMessageText, Func<String,String> format = null)
            {
                DispMessageID = Guid.Empty;
                DispMessageText = dispMessageText;
                Value = 0;
                DispMessageFormat = format;
            }
        }

        /// <summary>
        /// Normal accepts Left, Right and Decide. Button accepts only Decide. Record ignores all
        /// three.
        /// </summary>
        public enum Mode
        {
            Normal,
            Button,
            Record
        }

        public delegate void SelectIndexEventHandler(int selectIndex);
    }

    public class OptionList
    {
        public List<OptionListItem> Items
        {
            get { return _Items; }
        }

        private List<OptionListItem> _Items = new List<OptionListItem>();

        private DrawMessageParam _MsgParam = new DrawMessageParam();

        int _SelectIndex = 0;
        /// <summary>
        /// Uses the same one-step wraparound as OptionListItem.SelectIndex, but has no handler.
        /// setActive does not read it.
        /// </summary>
        public int SelectIndex
        {
            get { return _SelectIndex; }
            set
            {
                _SelectIndex = value;

                if (_SelectIndex < 0)
                {
                    _SelectIndex = _Items.Count - 1;
                    return;
                }

                if (_SelectIndex >= _Items.Count)
                {
                    _SelectIndex = 0;
                }
            }
        }

        public void addItem(OptionListItem item)
        {
            _Items.Add(item);
        }

        /// <summary>
        /// ItemIDが一致する項目を置き換える
        /// </summary>
        /// <param name="item"></param>
        public void replaceItem(OptionListItem item)
        {
            // Replaces only the first row with the same ItemID. If there is no match, the list is
            // unchanged and nothing is added.
            for (int i = 0; i < _Items.Count; i++)
            {
                if (_Items[i].ItemID == item.ItemID)
                {
                    _Items[i] = item;
                    return;
                }
            }
        }

        public void valueRefresh()
        {
            foreach (var item in _Items)
            {
                item.valueRefresh();
            }
        }

        public void setActive(int index)
        {
            // Refreshes every IndexNo on each call. An index outside the list leaves all rows
            // inactive.
            foreach (var item in _Items)
            {
                item.IndexNo = _Items.IndexOf(item);
                item.IsActiveItem = (index == item.IndexNo);
            }
        }

        public void update()
        {
            foreach (var item in _Items)
            {
                item.update();
            }
        }

        public void dispose()
        {
            // Only empties the list. Rows keep their save items and handlers.
            _Items.Clear();
        }

    }
}
