/*
 * Editable chain contact data: per-level contact settings and per-level sound settings, each array
 * sized three by default. ChainContact indexes ContactParameterArray by contact level and searches
 * SEParameterArray for an entry of the matching level.
 */
using via;

namespace app.Chain{
    /// <summary>
    /// Base type for per-level event settings; TriggerContactLevel picks the contact level that
    /// fires the entry.
    /// </summary>
    public class ContactEventParameterBase
    {
        [via.attribute.DataMember]
        [via.attribute.DisplayName("TriggerContactLevel:Triggerとなる衝突レベル")]
        ContactSettingParameter.ContactLevel MyTriggerContactLevel;
        public ContactSettingParameter.ContactLevel TriggerContactLevel => MyTriggerContactLevel;
    }

    public class ChainContactData : UserData
    {
        [via.attribute.DataMember]
        [via.attribute.DisplayName("衝突設定")]
        private ContactSettingParameter[] MyContactParameterArray = new ContactSettingParameter[3];
        [via.attribute.DataMember]
        [via.attribute.DisplayName("衝突時のSE設定")]
        private ContactEventParameterSE[] MySEParameterArray = new ContactEventParameterSE[3];

        public ContactSettingParameter[] ContactParameterArray => MyContactParameterArray;
        public ContactEventParameterSE[] SEParameterArray => MySEParameterArray;
    }
}
