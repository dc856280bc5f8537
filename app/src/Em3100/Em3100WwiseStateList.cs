/*
 * Publishes a stealth state for Wwise audio from the sibling Em3100Think. Each frame, while the
 * think type is FF or FFLast, StealthProperty becomes Discovery if a target is set and UnDiscovery
 * if not. In any other think type it keeps its last value.
 */
using via;
using via.attribute;
using via.behaviortree;

namespace app.Em3100 {
    [MenuCategory("Behavior/Character/Enemy/Em3100/")]
    class Em3100WwiseStateList : via.Behavior {
        [WwisePropertyAttribute] public PropertyStealth StealthProperty = PropertyStealth.UnDiscovery;

        private Em3100Think MyThink;

        public override void awake() {
            // update dereferences this every frame without a check, so the GameObject needs an
            // Em3100Think component.
            MyThink = base.GameObject.getComponent<Em3100Think>();
        }

        public override void start() {
        }

        public override void update() {
            if (MyThink.currentThinkType == ThinkState.FF || MyThink.currentThinkType == ThinkState.FFLast) {
                if (MyThink.Target != null) {
                    StealthProperty = PropertyStealth.Discovery;
                }
                else {
                    StealthProperty = PropertyStealth.UnDiscovery;
                }
            }
        }

        public enum PropertyStealth {
            UnDiscovery,
            Discovery,
        }
    }

}
