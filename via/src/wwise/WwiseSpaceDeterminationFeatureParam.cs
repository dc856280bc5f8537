/*
 * Names a space by string and hash and gives it an outdoor flag and a float volume.
 */
namespace via.wwise {
    [via.attribute.NativeType]
    public class WwiseSpaceDeterminationFeatureParam {
        public extern string SpaceName { get; set; }
        public extern uint SpaceHash { get; set; }
        public extern bool IsOutdoor { get; set; }
        public extern float Volume { get; set; }
    }
}
