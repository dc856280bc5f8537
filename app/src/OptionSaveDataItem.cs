/*
 * Holds one option's current and default integer values, the fields marked DataMember, plus three
 * optional callbacks. OptionListItem writes through callValueChange and callDecide.
 * storeBeforeValue and getBeforeValue keep a separate snapshot, and setDefault copies the default
 * back into the current value.
 */
using via.attribute;
using via;

namespace app
{
    public class OptionSaveDataItem
    {
        /// <summary>
        /// Default argument for callApply. When no value is passed, the current _value is sent
        /// unchanged, so a real value of -9999 cannot be applied by passing it.
        /// </summary>
        private const int USE_SAVEDATA_VALUE = -9999;

        [DataMember]
        private int _defaultValue;

        /// <summary>
        /// Not marked DataMember. It changes only through storeBeforeValue.
        /// </summary>
        private int _beforeValue;

        [DataMember]
        private int _value;

        private onOptionApply _onApply;
        private onOptionValueChange _onValueChange;
        private onOptionDecide _onDecide;

        public int ItemDefaultValue
        {
            set
            {
                this._defaultValue = value;
            }
        }

        public int ItemValue
        {
            set
            {
                this._value = value;
            }
        }

        public OptionSaveDataItem()
        {
        }

        public int getValue()
        {
            return this._value;
        }

        public void storeBeforeValue()
        {
            _beforeValue = _value;
        }

        public int getBeforeValue()
        {
            return _beforeValue;
        }

        public void setValue(int value)
        {
            _value = value;
        }

        //
        // コールバック登録
        //
        public void apply(onOptionApply func)
        {
            this._onApply = func;
        }

        public void valueChange(onOptionValueChange func)
        {
            this._onValueChange = func;
        }

        public void decide(onOptionDecide func)
        {
            this._onDecide = func;
        }

        //
        // コールバック
        //

        public void callApply(int value = USE_SAVEDATA_VALUE)
        {
            if (value == USE_SAVEDATA_VALUE)
            {
                value = _value;
            }
            else
            {
                this._value = value;
            }

            if (this._onApply != null)
            {
                this._onApply(value);
            }
        }

        /// <summary>
        /// The value is stored before the callback runs, so the callback sees the same value
        /// getValue returns.
        /// </summary>
        public void callValueChange(int value)
        {
            this._value = value;

            if (this._onValueChange != null)
            {
                this._onValueChange(this._value);
            }
        }

        /// <summary>
        /// Unlike callValueChange, this does not store the value.
        /// </summary>
        public void callDecide(int value)
        {
            if (this._onDecide != null)
            {
                this._onDecide(value);
            }
        }

        public void setDefault()
        {
            _value = _defaultValue;
        }
    }

}
