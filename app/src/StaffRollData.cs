/*
 * Serializable user data holding an ordered list of staff roll entries, each tagged with a type
 * (company, job, name or logo) and carrying message ids for company, job and name text. A new
 * entry defaults to the Name type with all three ids empty.
 */
using via.attribute;
using System;
using System.Collections.Generic;

namespace app
{
    [System.Serializable/*追加*/]
    public class StaffRollDataHolder : via.UserData
    {
        [DataMember]
        public List<StaffRollData> StaffRollDataList = new List<StaffRollData>();
    }

    [System.Serializable/*追加*/]
    public class StaffRollData
    {
        /// <summary>
        /// Company is pinned to 0, so Job, Name and Logo take 1, 2 and 3 in declaration order.
        /// </summary>
        public enum Type
        {
            Company = 0,

            Job,

            Name,

            Logo,
        }

        [DescriptionAttribute("データタイプ")]
        public StaffRollData.Type DataType = StaffRollData.Type.Name;

        [DescriptionAttribute("会社名のメッセージId")]
        [via.attribute.MessageIdAttribute]
        public Guid CompanyId = Guid.Empty;

        [DescriptionAttribute("役職名のメッセージId")]
        [via.attribute.MessageIdAttribute]
        public Guid JobId = Guid.Empty;

        [DescriptionAttribute("指名のメッセージId")]
        [via.attribute.MessageIdAttribute]
        public Guid NameId = Guid.Empty;
    }
}
