/*
 * A contact event parameter that holds a data-set sound trigger name, read-only from code and
 * empty by default.
 */
using via;
using via.attribute;

namespace app.Chain
{
    /// <summary>
    /// 衝突イベントパラメータ(SE)
    /// </summary>
    public class ContactEventParameterSE :
        ContactEventParameterBase
    {
        /// <summary>
        /// 音再生トリガー名
        /// </summary>
        [DataMember]
        [DisplayName("TriggerName")]
        private string MyTriggerName = "";

        public string TriggerName
        {
            get { return MyTriggerName; }
        }
    }
}
