/*
 * Declares Zone, two empty Zone subclasses and ZoneGroup, none with members beyond what their base
 * classes give.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.physics {
    [NativeType]
    public class Zone : Behavior {
    }
    [NativeType]
    public class SampleZone1 : Zone {
    }
    [NativeType]
    public class SampleZone2 : Zone {
    }
    [NativeType]
    public class ZoneGroup : Component {
    }
}
