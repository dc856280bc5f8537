/*
 * A named target with two Obs/Ocl flags; its uint Hash has a getter only.
 */
namespace via.wwise {
    [via.attribute.NativeType]
    public class ObsOclTargetParam {
        public extern string Name { get; set; }
        public extern uint Hash { get; }
        public extern bool Obs { get; set; }
        public extern bool Ocl { get; set; }
    }
}
