/*
 * Links a space, by name and hash, to a state group and a state, each given as a string and a uint
 * id.
 */
namespace via.wwise {
    [via.attribute.NativeType]
    public class WwiseSpaceDeterminationStateParam {
        public extern string SpaceName { get; set; }
        public extern uint SpaceHash { get; set; }
        public extern string StateGroupIdName { get; set; }
        public extern uint StateGroupId { get; set; }
        public extern string StateIdName { get; set; }
        public extern uint StateId { get; set; }
    }
}
