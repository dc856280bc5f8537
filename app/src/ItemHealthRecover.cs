/*
 * Item subclass that only adds an editor-set recovery amount, exposed read-only through
 * RecoverValue.
 */
using via;
using via.attribute;

namespace app
{
    public class ItemHealthRecover : Item
    {

        [DataMember]
        [DescriptionAttribute("回復量")]
        private int _RecoverValue = 0;
        public int RecoverValue
        {
            get { return _RecoverValue; }
            private set { _RecoverValue = value; }
        }


        public ItemHealthRecover()
        {
        }
    }
}
