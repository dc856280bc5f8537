/*
 * One space entry: a string name with its uint hash.
 */
namespace via.wwise {
    [via.attribute.NativeType]
    public class WwiseSpaceDeterminationGeneratorElement {
        public extern string SpaceName { get; set; }
        public extern uint SpaceHash { get; set; }
    }
}
