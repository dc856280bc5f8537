/*
 * Stores the list of lost-part parameters as user data and can overwrite it with a built-in set of
 * five entries: head, both arms and both legs. The built-in entries share HP 1000, recovery 10,
 * invincibility 5, regeneration 5 and regeneration delay 10, and differ only in scar part, resist
 * parts and debug joint.
 */
using System.Collections.Generic;
using via;
using via.attribute;

namespace app.Em8000.Lost
{
    public class
        Em8000LostParameterData
            : UserData
    {
        [ActionAttribute]
        public void
            setDefaultParameter()
        {
            // Without IsUseSetDefaultParameter set, the call returns and the current list stays;
            // IgnoreDataMember keeps that flag out of serialization.
            if (!IsUseSetDefaultParameter)
                return;

            // Replaces the whole list with a new one instead of editing entries, so any extra or
            // edited entries are lost.
            MyParameterList
                = new List<Em8000LostParameter>()
                {
                    new Em8000LostParameter(
                        Em8000ScarController.PartType.Head,
                        new EnemyResistParameter.EnemyResistParts[] { EnemyResistParameter.EnemyResistParts.Head }, 1000.0f, 10.0f, 5.0f, 5.0f, 10.0f, "Head"),

                    new Em8000LostParameter(
                        Em8000ScarController.PartType.LeftArm,
                        new EnemyResistParameter.EnemyResistParts[] { EnemyResistParameter.EnemyResistParts.LeftUpperArm, EnemyResistParameter.EnemyResistParts.LeftLowerArm }, 1000.0f, 10.0f, 5.0f, 5.0f, 10.0f, "L_Forearm_s1"),

                    new Em8000LostParameter(
                        Em8000ScarController.PartType.RightArm,
                        new EnemyResistParameter.EnemyResistParts[] { EnemyResistParameter.EnemyResistParts.RightUpperArm, EnemyResistParameter.EnemyResistParts.RightLowerArm }, 1000.0f, 10.0f, 5.0f, 5.0f, 10.0f, "R_Forearm_s1"),

                    new Em8000LostParameter(
                        Em8000ScarController.PartType.LeftLeg,
                        new EnemyResistParameter.EnemyResistParts[] { EnemyResistParameter.EnemyResistParts.LeftUpperLeg, EnemyResistParameter.EnemyResistParts.LeftLowerLeg }, 1000.0f, 10.0f, 5.0f, 5.0f, 10.0f, "L_Thigh_s1"),

                    new Em8000LostParameter(
                        Em8000ScarController.PartType.RightLeg,
                        new EnemyResistParameter.EnemyResistParts[] { EnemyResistParameter.EnemyResistParts.RightUpperLeg, EnemyResistParameter.EnemyResistParts.RightLowerLeg }, 1000.0f, 10.0f, 5.0f, 5.0f, 10.0f, "R_Thigh_s1"),
                };
        }
        #region public parameters

        [IgnoreDataMember]
        public bool
            IsUseSetDefaultParameter;

        [DataMember]
        [DisplayNameAttribute("ParameterList")]
        List<Em8000LostParameter>
            MyParameterList;

        public List<Em8000LostParameter>
            ParameterList
        {
            get
            {
                // Returns the stored list itself, so callers share it; it is null when neither
                // loaded data nor setDefaultParameter has set it.
                return MyParameterList;
            }
        }
        #endregion
    }
}
