/*
 * On awake, gives every Colliders found by Util.getComponentsInChildren one extra collider. The
 * new collider copies the shape of the first existing collider, sits on the SoundSubSpace layer
 * and has mask bits set to 0.
 */
using System.Collections.Generic;

using via;
using via.attribute;
using via.physics;
using via.wwise;

namespace app
{
    [MenuCategory("Behavior/Wwise/")]
    public class WwiseSubSpace : Wwise
    {
        string LayerName = "SoundSubSpace";

        public override void awake()
        {
            List<Colliders> oCols = new List<Colliders>();
            Util.getComponentsInChildren(this.GameObject, oCols);

            foreach (Colliders oCol in oCols)
            {
                uint colsCount = oCol.getCollidersCount();
                // A Colliders with no colliders has no shape to copy, so it is left unchanged.
                if (colsCount == 0)
                {
                    continue;
                }

                Collider collider = oCol.getColliders(0);

                Collider subSpace = new Collider();
                subSpace.Shape = collider.Shape;
                uint layer = via.physics.System.getLayerIndex(this.LayerName);
                subSpace.FilterInfo.Layer = layer;
                subSpace.FilterInfo.MaskBits = 0;

                // The count grows by one and the new collider fills the last slot: a count of 3
                // becomes 4, and the new collider goes to index 3.
                oCol.setCollidersCount(colsCount + 1);
                oCol.setColliders(colsCount, subSpace);
            }
        }
    }
}
