using System;
using System.Collections.Generic;
using via;
using via.attribute;

namespace app
{
    /// <summary>
    /// The joints of an enemy that the player's aim assist may lock on to, each with an offset from
    /// the joint.
    /// </summary>
    [Serializable]
    public class EnemyAimAssistMarker
    {
        [DataMember]
        public List<Marker> Markers = new List<Marker>();

        [Serializable]
        public class Marker
        {
            [DataMember]
            public string JointName = "";

            [DataMember]
            [Description("ジョイントからのオフセット(ジョイント空間)")]
            public vec3 Offset;
        }
    }
}
