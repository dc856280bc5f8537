/*
 * Defines data for weapon landing effects: each element names a target ID and a second ID, both
 * picked from the candidates registered for this data type, sets how its Z direction is chosen,
 * and sets whether it repeats and over what interval range. providerType links the data to
 * EPVExpertWeaponLanding.
 */
namespace app
{

[via.attribute.MenuCategoryAttribute("Behavior/Effect/Data/")]
public class EPVExpertWeaponLandingData : app.EPVData<app.EPVExpertWeaponLandingData.WeaponLandingElement>
{
    public override System.Type providerType
    {
        get
        {
            return typeof(app.EPVExpertWeaponLanding);
        }
    }

    public enum ZDirectionType
    {
        Random,
        AttackDirection,
        SawRotation,
    }

    [via.attribute.DynamicDisplayNameAttribute("Comment")]
    public class WeaponLandingElement : EPVExpertDataElement
    {
        public string targetId
        {
            get
            {
                return TargetID;
            }
        }

        public string anotherId
        {
            get
            {
                return AnotherID;
            }
        }

        public app.EPVExpertWeaponLandingData.ZDirectionType zDirection
        {
            get
            {
                return ZDirection;
            }
        }

        public bool isRepeat
        {
            get
            {
                return IsRepeat;
            }
        }

        public via.Range repeatIntervalFrame
        {
            get
            {
                return RepeatIntervalFrame;
            }
        }

        /// <summary>
        /// Candidates come from EffectHelper for this data type and feed the text selectors on both
        /// ID fields; the property is neither serialized nor shown.
        /// </summary>
        [via.attribute.IgnoreDataMemberAttribute]
        [via.attribute.BrowsableAttribute(false)]
        public System.Collections.Generic.List<string> targetIDCandidates
        {
            get
            {
                return EffectHelper.targetID.getCandidates(typeof(app.EPVExpertWeaponLandingData));
            }
        }

        [via.attribute.DataMemberAttribute]
        [via.attribute.TextEnumSelectorAttribute("targetIDCandidates")]
        private string TargetID = "";

        [via.attribute.TextEnumSelectorAttribute("targetIDCandidates")]
        [via.attribute.DataMemberAttribute]
        private string AnotherID = "";

        [via.attribute.DataMemberAttribute]
        private app.EPVExpertWeaponLandingData.ZDirectionType ZDirection;

        /// <summary>
        /// Repeating is on by default.
        /// </summary>
        [via.attribute.DataMemberAttribute]
        private bool IsRepeat = true;

        /// <summary>
        /// The default interval range runs from 6 to 12, counted in frames as the field name
        /// states.
        /// </summary>
        [via.attribute.DataMemberAttribute]
        private via.Range RepeatIntervalFrame = new via.Range(6.0f, 12.0f);
    }
}
}
