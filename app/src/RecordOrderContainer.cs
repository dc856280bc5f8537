/*
 * Looks up record orders by id and type through the singleton instance. getOrder is the newer
 * path: it picks one of four public order lists by Type and lets that list search by id. The older
 * get path covers only Blood and Scar, which it reads from private container data. It checks the
 * container with isEnebleContainer, finds a position with getIndex, and returns that entry's
 * Recource only when the position is in range. Both get and getOrder return null when the instance
 * is missing.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using app.RecordSystem;

namespace app
{
    [MenuCategoryAttribute("Behavior/System/")]
    public class RecordOrderContainer : SingletonBehavior<RecordOrderContainer>
    {
        /// <summary>
        /// Read only by the older path (get, getIndex, isEnebleContainer); when a container is
        /// null, get returns null for its type.
        /// </summary>
        private RecordOrderContainerData BloodContainer;
        private RecordOrderContainerData ScarContainer;

        /// <summary>
        /// Read by getOrder; a null list makes getOrder return null for that type.
        /// </summary>
        public RecordSystem.RecordOrderList BloodOrderList;
        public RecordSystem.RecordOrderList ScarOrderList;
        public RecordSystem.RecordOrderList WaterOrderList;
        public RecordSystem.RecordOrderList FoamOrderList;

        /// <summary>
        /// Water and Foam are served only by getOrder; the older methods handle Blood and Scar
        /// alone.
        /// </summary>
        public enum Type
        {
            Blood,
            Scar,
            Water,
            Foam,
        }

        // すべてのリストへのアクセス
        public static RecordSystem.RecordOrder getOrder(uint id, Type type)
        {
            // Checked first because every list is reached through _Instance.
            if (RecordOrderContainer._Instance == null) { return null; }

            switch (type)
            {
                case Type.Blood:
                {
                    return getOrderInternal(id, _Instance.BloodOrderList);   // ブラッドのretを返す
                }
                case Type.Scar:
                {
                    return getOrderInternal(id, _Instance.ScarOrderList);   // スカーのretを返す
                }
                case Type.Water:
                {
                    return getOrderInternal(id, _Instance.WaterOrderList);  // ウォーターのretを返す
                }
                case Type.Foam:
                {
                    return getOrderInternal(id, _Instance.FoamOrderList);   // フォームのretを返す
                }
            }
            // Reached only for a Type value outside the four named members, such as a cast
            // integer.
            return null;
        }

        // idからretを取得
        private static RecordSystem.RecordOrder getOrderInternal(uint id, RecordSystem.RecordOrderList list)
        {
            // An unset list yields null instead of a call on null.
            if (null == list) { return null; }
            return list.getOrder(id);
        }


        //----------------- 以下は従来のシステム ------------------//
        public static RecordSystem.RecordOrder getBlood(uint id) { return get(id, Type.Blood); }
        public static RecordSystem.RecordOrder getScar(uint id) { return get(id, Type.Scar); }
        
        /// <summary>
        /// Older lookup, only for Blood and Scar. Water and Foam always return null here.
        /// </summary>
        public static RecordSystem.RecordOrder get(uint id, Type type)
        {
            if(RecordOrderContainer._Instance == null) { return null; }

            // Must run before getIndex, which reads DataList without null checks; an empty list
            // also returns null here.
            if (!isEnebleContainer(type)) { return null; }

            RecordSystem.RecordOrder ret = null;
            // Example: ids 5, 9, 12 in the list; id 9 gives index 1 and that entry, id 7 gives 3,
            // which fails the bound below.
            int index = getIndex(id, type);
            switch (type)
            {
                case Type.Blood:
                    // getIndex returns Count when no id matches, so this bound turns a missing id
                    // into null.
                    if (index < _Instance.BloodContainer.DataList.Count)
                    {
                        ret = _Instance.BloodContainer.DataList[index].Recource;
                    }
                    break;
                case Type.Scar:
                    if (index < _Instance.ScarContainer.DataList.Count)
                    {
                        ret = _Instance.ScarContainer.DataList[index].Recource;
                    }
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Linear search that returns the position of the first match, or the list count if there
        /// is none. Example: three entries and no match gives 3. Assumes the container for the type
        /// is set.
        /// </summary>
        public static int getIndex(uint unique, Type type)
        {
            // Counts the entries passed before a match, so with no match it ends equal to the list
            // count.
            int index = 0;
            List<RecordOrderContainerData.RecordData> dataList = null;
            switch (type)
            {
                case Type.Blood:
                    dataList = _Instance.BloodContainer.DataList;
                    break;
                case Type.Scar:
                    dataList = _Instance.ScarContainer.DataList;
                    break;
            }
            // Only Blood and Scar set dataList, so callers must pass one of those; get ensures
            // this because isEnebleContainer is false for the other types.
            foreach (var data in dataList)
            {
                // The first match wins, so a duplicate id resolves to its earliest entry.
                if (data.UniqueId == unique)
                {
                    break;
                }
                index++;
            }

            return index;
        }

        /// <summary>
        /// True only when the container exists and holds at least one entry. get relies on this
        /// before getIndex walks the list.
        /// </summary>
        public static bool isEnebleContainer(Type type)
        {
            // Water and Foam have no case, so they keep false.
            bool isEnable = false;
            switch(type)
            {
                case Type.Blood:
                   if(_Instance.BloodContainer != null)
                    {
                        if (_Instance.BloodContainer.DataList != null && _Instance.BloodContainer.DataList.Count > 0)
                        {
                            isEnable = true;
                        }
                    }
                    break;
                case Type.Scar:
                    if (_Instance.ScarContainer != null)
                    {
                        if (_Instance.ScarContainer.DataList != null && _Instance.ScarContainer.DataList.Count > 0)
                        {
                            isEnable = true;
                        }
                    }
                    break;
            }

            return isEnable;
        }
    }
}
