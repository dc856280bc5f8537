/*
 * Holds one data set for the parts damage effect: a damage type and a list of elements, each
 * naming the body parts it reacts to, an effect group name and an optional effect played when the
 * damage ends. providerType ties the data to EPVExpertPartsDamage, which scans every set of the
 * matching type for elements that contain a hit part.
 */
namespace app {

[via.attribute.MenuCategoryAttribute("Behavior/Effect/Data/")]
public class EPVExpertPartsDamageData : app.EPVData<app.EPVExpertPartsDamageData.PartsDamageElement>
{
    public override System.Type providerType
    {
        get
        {
            return typeof(app.EPVExpertPartsDamage);
        }
    }

    /// <summary>
    /// Num is a count rather than a type; it sizes the per-type array in EPVExpertPartsDamage.
    /// </summary>
    public enum DamageTypeEnum
    {
        Fire,
        Acid,
        Num,
    }

    public app.EPVExpertPartsDamageData.DamageTypeEnum damageType
    {
        get
        {
            return DamageType;
        }
    }

    /// <summary>
    /// When any element of a type lists Anywhere, request adds Anywhere to every hit of that type;
    /// Num counts the values and is never a valid part.
    /// </summary>
    public enum DamagePartsEnum
    {
        Head,
        Chest,
        Stomach,
        LeftUpperArm,
        LeftLowerArm,
        RightUpperArm,
        RightLowerArm,
        LeftThigh,
        LeftShin,
        RightThigh,
        RightShin,
        User0,
        User1,
        User2,
        User3,
        User4,
        User5,
        User6,
        User7,
        User8,
        User9,
        User10,
        User11,
        User12,
        User13,
        User14,
        User15,
        User16,
        User17,
        User18,
        User19,
        Anywhere,
        Num,
    }

    [via.attribute.DynamicDisplayNameAttribute("Comment")]
    public class PartsDamageElement : EPVExpertDataElement
    {
        /// <summary>
        /// Lists every part except Num, Anywhere included, in enum order; the list is built fresh
        /// on each read and is not serialized.
        /// </summary>
        [via.attribute.IgnoreDataMemberAttribute]
        [via.attribute.BrowsableAttribute(false)]
        private System.Collections.Generic.List<app.EPVExpertPartsDamageData.DamagePartsEnum> damagePartsCandidate
        {
            get
            {
                System.Collections.Generic.List<app.EPVExpertPartsDamageData.DamagePartsEnum> ret = new System.Collections.Generic.List<app.EPVExpertPartsDamageData.DamagePartsEnum>();
                foreach (var it in System.Enum.GetValues(typeof(app.EPVExpertPartsDamageData.DamagePartsEnum)))
                {
                    app.EPVExpertPartsDamageData.DamagePartsEnum part = (app.EPVExpertPartsDamageData.DamagePartsEnum)it;
                    if (part == app.EPVExpertPartsDamageData.DamagePartsEnum.Num)
                        continue;

                    ret.Add(part);
                }
                return ret;
            }
        }

        /// <summary>
        /// Linear scan: duplicate entries change nothing and an empty list matches no part.
        /// </summary>
        public bool ContainsParts(app.EPVExpertPartsDamageData.DamagePartsEnum parts)
        {
            foreach (app.EPVExpertPartsDamageData.DamagePartsEnum partsList in DamagePartsList)
            {
                if (partsList == parts)
                    return true;
            }
            return false;
        }

        public string groupName
        {
            get
            {
                return GroupName;
            }
        }

        public bool isUseResourceOnFinish
        {
            get
            {
                return IsUseResourceOnFinish;
            }
        }

        public via.effect.ProviderData resourceOnFinish
        {
            get
            {
                return ResourceOnFinish;
            }
        }

        [via.attribute.DataMemberAttribute]
        [via.attribute.DescriptionAttribute("対応するグループ名")]
        private string GroupName;

        /// <summary>
        /// Defaults to a single Head entry, so a new element reacts to head hits until the list is
        /// edited.
        /// </summary>
        [via.attribute.DataMemberAttribute]
        [via.attribute.DescriptionAttribute("ダメージ部位")]
        private System.Collections.Generic.List<app.EPVExpertPartsDamageData.DamagePartsEnum> DamagePartsList = new System.Collections.Generic.List<app.EPVExpertPartsDamageData.DamagePartsEnum> { app.EPVExpertPartsDamageData.DamagePartsEnum.Head, };
        /// <summary>
        /// Player.finish spawns ResourceOnFinish only when this is true; kill never spawns it.
        /// </summary>
        [via.attribute.DataMemberAttribute]
        [via.attribute.DescriptionAttribute("ダメージ終了時にも効果を発生するか")]
        private bool IsUseResourceOnFinish = false;
        [via.attribute.DataMemberAttribute]
        [via.attribute.DescriptionAttribute("終了時に発生する効果")]
        private via.effect.ProviderData ResourceOnFinish = new via.effect.ProviderData();
    }

    /// <summary>
    /// Selects which hits this set serves; all elements in the set share it.
    /// </summary>
    [via.attribute.DataMemberAttribute]
    [via.attribute.DescriptionAttribute("ダメージの種類")]
    private app.EPVExpertPartsDamageData.DamageTypeEnum DamageType;
}
}
