/*
 * Attention parameters for a character. They add an object ID whose objectName becomes the dynamic
 * display name, with "Unknown" used when no ID is set.
 */
using via.attribute;

namespace app
{
    /// <summary>
    /// 注目キャラクタパラメータ
    /// </summary>
    [DynamicDisplayNameAttribute("DisplayName")]
    public class AttentionCharacterParam : app.AttentionParam
    {
        [IgnoreDataMemberAttribute]
        [BrowsableAttribute(false)]
        public string DisplayName
        {
            get
            {
                // ObjectID starts as a new instance, so this fallback applies only after the field
                // is set to null.
                if (ObjectID != null)
                {
                    return ObjectID.objectName;
                }
                return "Unknown";
            }
        }

        /// <summary>
        /// オブジェクトID
        /// </summary>
        [DescriptionAttribute("オブジェクトID")]
        public ObjectID ObjectID = new ObjectID();
    }
}
