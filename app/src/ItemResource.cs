/*
 * Component exposing an item data ID and a prefab read-only. The ID is picked in the editor from
 * ItemManager.ItemDataIDNames, and on start the component passes itself to
 * ItemResourceManager.notifyLoadedFromItemResourceBehavior.
 */
using System.Collections.Generic;
using via;
using via.attribute;

namespace app
{
    public class ItemResource : Behavior
    {

        [TextEnumSelector("ItemDataIDNames")]
        [DataMember]
        private string _ItemDataId = "NoName";
        public string ItemDataId { get { return _ItemDataId; } }

        [DataMember]
        private Prefab _ResourcePrefab;
        public Prefab ResourcePrefab { get { return _ResourcePrefab; } }

        [IgnoreDataMember]
        [BrowsableAttribute(false)]
        public List<string> ItemDataIDNames { get { return ItemManager.ItemDataIDNames; } }

        public override void start()
        {
            SingletonBehavior<ItemResourceManager>.Instance.notifyLoadedFromItemResourceBehavior(this);
        }
    }
}
