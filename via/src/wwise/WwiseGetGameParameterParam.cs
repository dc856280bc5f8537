/*
 * Declares a record type whose fields are all extern properties implemented by the host, covering
 * a parameter id and name, a joint name and hash, a value, an object id and status flags, with no
 * managed logic.
 */
using System;

namespace via.wwise
{
        [via.attribute.NativeType()]
        public class WwiseGetGameParameterParam
        {
            /* field */
            public extern string GameParameterIdName { get; set; }
            public extern uint GameParameterId { get; set; }
            public extern bool Global { get; set; }
            public extern string JointName { get; set; }
            public extern uint JointHash { get; set; }
            public extern float CurrentValue { get; set; }
            public extern bool Initialized { get; set; }
            public extern uint GameObjectId { get; set; }
            public extern int ValueType { get; set; }
        }
}
