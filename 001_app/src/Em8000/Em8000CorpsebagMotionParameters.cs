using System;
using System.Collections.Generic;
using via.attribute;

namespace app.Em3000
{
    /// <summary>
    /// The corpse bag's motion phases in order: each holds until the owner's health falls to the
    /// next phase's TriggerHP.
    /// </summary>
    [Serializable]
    public class Em8000CorpsebagMotionParameters : via.UserData
    {
        [DataMember]
        public List<Em8000MotionParameter> Params = new List<Em8000MotionParameter>();
    }
}
