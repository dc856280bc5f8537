/*
 * Settings for an event named by string and uint id: float volume, attenuation radius, and fade-in
 * and fade-out times, flags for attenuation control, Obs/Ocl handling, saving and sphere drawing,
 * and a bank name string.
 */
namespace via.wwise {
    [via.attribute.NativeType]
    public class WwiseEventParam {
        public extern string EventIdName { get; set; }
        public extern uint EventId { get; set; }
        public extern float Volume { get; set; }
        public extern bool AttenuationControl { get; set; }
        public extern float AttenuationRadius { get; set; }
        public extern float FadeInTime { get; set; }
        public extern float FadeOutTime { get; set; }
        public extern bool DisableObsOcl { get; set; }
        public extern bool UpdateObsOcl { get; set; }
        public extern bool DisableMaxObsOclDistance { get; set; }
        public extern bool Save { get; set; }
        public extern bool DrawAttenuationSphere { get; set; }
        public extern string BankIdName { get; set; }
    }
}
