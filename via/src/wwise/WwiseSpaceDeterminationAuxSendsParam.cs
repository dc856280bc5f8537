/*
 * Ties a space, named by string and uint hash, to a WwiseAuxSends value.
 */
namespace via.wwise {
    [via.attribute.NativeType]
    public class WwiseSpaceDeterminationAuxSendsParam {
        public extern string SpaceName { get; set; }
        public extern uint SpaceHash { get; set; }
        public extern WwiseAuxSends AuxSends { get; set; }
    }
}
