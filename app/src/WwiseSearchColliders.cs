/*
 * On awake, links sound containers to effect colliders in the same hierarchy. It gathers the
 * Colliders in this object and its children, keeps those that hold at least one collider on the
 * Effect layer, and registers each kept one's GameObject with every WwiseContainerApp found.
 */
using System.Collections.Generic;

using via;
using via.attribute;
using via.physics;
using via.wwise;

namespace app {
    [MenuCategory("Behavior/Wwise/")]
    public class WwiseSearchColliders : Wwise {
        public override void awake() {
            Colliders[] oArray = Util.getComponentsInGameObjectOrChildren<Colliders>(this.GameObject);
            WwiseContainerApp[] attArray = Util.getComponentsInGameObjectOrChildren<WwiseContainerApp>(this.GameObject);

            List<Colliders> effectList = new List<Colliders>();
            foreach (Colliders oCols in oArray) {
                uint colsNum = oCols.getCollidersCount();
                for (uint i = 0; i < colsNum; i++) {
                    Collider oCol = oCols.getCollider(i);
                    if (oCol.FilterInfo.Layer == app.Collision.CollisionSystem.Layer.Effect) {
                        effectList.Add(oCols);
                        // The break keeps a Colliders from being added twice when it has several
                        // effect-layer colliders.
                        break;
                    }
                }
            }

            foreach (WwiseContainerApp oAttCont in attArray) {
                foreach (Colliders oCols in effectList) {
                    oAttCont.addCollidersGameObject(oCols.GameObject);
                }
            }
        }
    }
}
