/*
 * Declares three host-implemented switch element types. Each holds a switch id with its name and a
 * read-only group name, and each has a host call that passes in a parent switch record. The types
 * differ in the key they carry: a define with an integer value, a name with a hash, or a material
 * name with an id and a GUID.
 */
using System;
using System.Runtime.CompilerServices;

namespace via.wwise
{
        [via.attribute.NativeType()]
        public class WwiseSwitchElement
        {
            /* field */
            public extern string Define { get; set; }
            public extern int Value { get; set; }
            public extern string SwitchIdName { get; set; }
            public extern uint SwitchId { get; set; }
            /// <summary>
            /// This field and the four after it have getters only, so C# code can read them but not
            /// assign them; their values come from the host.
            /// </summary>
            public extern string SwitchGroupIdName { get; }
            public extern string Namespace { get; }
            public extern string Component { get; }
            public extern string Array { get; }
            public extern string Property { get; }

            /* native functions */
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern void setParentPtr(via.wwise.WwiseSwitchParam parent);
        }

        [via.attribute.NativeType()]
        public class WwiseSwitchByNameElement
        {
            /* field */
            public extern string Name { get; set; }
            public extern uint Hash { get; set; }
            public extern string SwitchIdName { get; set; }
            public extern uint SwitchId { get; set; }
            /// <summary>
            /// Read-only, like the group name on the other element types; it cannot be assigned
            /// from C#.
            /// </summary>
            public extern string SwitchGroupIdName { get; }

            /* native functions */
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern void setParentPtr(via.wwise.WwiseSwitchParam parent);
        }

        /// <summary>
        /// Its parent setter takes the material switch record type, not the WwiseSwitchParam used
        /// by the other two element types.
        /// </summary>
        [via.attribute.NativeType()]
        public class WwiseMaterialSwitchElement
        {
            /* field */
            public extern string Material { get; set; }
            public extern uint MaterialId { get; set; }
            public extern System.Guid MaterialGuid { get; set; }
            public extern string SwitchIdName { get; set; }
            public extern uint SwitchId { get; set; }
            public extern string SwitchGroupIdName { get; }

            /* native functions */
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern void setParentPtr(via.wwise.WwiseMaterialSwitchParam parent);
        }
}
