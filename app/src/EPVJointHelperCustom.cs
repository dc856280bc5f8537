/*
 * Supplies the joint names an effect element may attach to, chosen by the element's data type.
 */
using System;
using System.Collections.Generic;

namespace app
{
    public class EPVJointHelper
    {
        public const string root = "root";
        public const string vfx_program_position = "vfx_program_position";
        public const string Camera = "Camera";

        public virtual List<string> getJointCandidates(Type dataType)
        {
            return new List<string>
            {
                root
            };
        }
    }

    public class EPVJointHelperCustom : EPVJointHelper
    {
        /// <summary>
        /// Gun smoke and muzzle flash data choose among VFX joints; every other type chooses among
        /// human joints plus vfx_program_position, while the base class offers only root.
        /// </summary>
        public override List<string> getJointCandidates(Type dataType)
        {
            if (dataType == typeof(EPVExpertGunSmokeData) || dataType == typeof(EPVExpertMuzzleFlushData))
            {
                return new List<string>(VfxJoint.Name.All);
            }
            else
            {
                List<string> list = new List<string>(HumanJoint.Name.All);
                list.Add(vfx_program_position);
                return list;
            }
        }
    }
}
