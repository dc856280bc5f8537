/*
 * Holds four quick-slot GameObject references, copies them into another instance, and looks up a
 * slot's GameObject or its Item component with a range check.
 */
using System;
using via;
namespace app {
    public class QuickSlotData {
        public const int SlotNum = 4;
        public GameObject[] Datas = new GameObject[SlotNum];

        public void copyTo(QuickSlotData dst) {
            for (int i=0; i<SlotNum; ++i) {
                dst.Datas[i] = Datas[i];
            }
        }

        /// <summary>
        /// An out-of-range slot logs an error and returns null, so getItem then also returns null.
        /// </summary>
        public GameObject getGameObj(InventoryManager.QuickEquipSlotNo slotNo) {
            if (slotNo < 0 || (Int32)slotNo >= Datas.Length) {
                debug.errorLine("QuickSlotData:範囲外のスロットが指定されている");
                return null;
            }
            return Datas[(int)slotNo];
        }

        public Item getItem(InventoryManager.QuickEquipSlotNo slotNo) {
            var go = getGameObj(slotNo);
            if (go != null) {
                return go.getComponent<Item>();
            }
            return null;
        }
    }
}
