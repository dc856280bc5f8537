/*
 * Pairs a material string, a uint id and a Guid with two float values, Obs and Ocl.
 */
namespace via.wwise {
    [via.attribute.NativeType]
    public class MaterialObsOclParam {
        public extern string Material { get; set; }
        public extern uint MaterialId { get; set; }
        public extern System.Guid MaterialGuid { get; set; }
        public extern float Obs { get; set; }
        public extern float Ocl { get; set; }
    }
}
