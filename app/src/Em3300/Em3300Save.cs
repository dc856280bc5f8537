/*
 * Stores the enabled state of the RequestSetCollider component in one slot of the inherited
 * OtherBool array. getOtherObjectSaveData writes the flag before the base copies OtherBool into
 * the save record. setOtherObjectSaveData reads the flag after the base has restored OtherBool.
 */
using via;
using via.attribute;
using via.physics;

namespace app.Em3300 {
    public class Em3300Save : OtherObjectSave {
        /// <summary>
        /// Never assigned, so it keeps the default 0 and uses the first OtherBool slot.
        /// </summary>
        private static readonly int OtherBoolIndex_RequestSetCollider;
        public override OtherObjectSave.OtherObjectSaveDataClass getOtherObjectSaveData() {
            RequestSetCollider rsc = base.GameObject.getComponent<via.physics.RequestSetCollider>();
            if (rsc == null) {
                OtherBool[OtherBoolIndex_RequestSetCollider] = false;
            }
            else {
                OtherBool[OtherBoolIndex_RequestSetCollider] = rsc.Enabled;
            }
            return base.getOtherObjectSaveData();
        }

        public override void setOtherObjectSaveData(OtherObjectSave.OtherObjectSaveDataClass savedata) {
            base.setOtherObjectSaveData(savedata);
            RequestSetCollider rsc = base.GameObject.getComponent<via.physics.RequestSetCollider>();
            // With no RequestSetCollider, the slot is reset to false instead of applied.
            if (rsc == null) {
                OtherBool[OtherBoolIndex_RequestSetCollider] = false;
            }
            else {
                rsc.Enabled = OtherBool[OtherBoolIndex_RequestSetCollider];
            }
        }
    }
}
