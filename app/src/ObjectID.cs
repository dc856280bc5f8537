/*
 * Identifies a game object by group, category, object name and optional layout name, and turns
 * that identity into strings and cached hashes. getLocalName builds "Group:ObjectName", adding
 * "_LayoutName" when a layout name is set. getFullName puts the local names of the ParentID chain
 * set by connectParent in front of it. The hash properties run these strings through
 * via.str.makeHash on first read. The typed constructors fix the group from the enum type passed
 * in, while getGroup, getPlayerID and getEnemyID go the other way, from a name back to a group or
 * an enum value.
 */
namespace app {


    /// <summary>
    /// オブジェクト指定用ハッシュ値自動計算クラス
    /// </summary>
    [via.attribute.DynamicDisplayName("DisplayName")]
    public class ObjectID {

        [via.attribute.Hide]
        public const uint InvalidHash = 0;

        [via.attribute.Hide]
        public const string UnknownName = "Unknown";

        [via.attribute.DataMember]
        private Group Group = Group.Etc;

        [via.attribute.DataMember]
        [via.attribute.TextEnumSelector("SelectableCategoryNames")]
        private string CategoryName = "";

        [via.attribute.DataMember]
        [via.attribute.TextEnumSelector("SelectableObjectNames")]
        private string ObjectName = "";

        [via.attribute.Description("配置インデックス")]
        [via.attribute.DataMember]
        private string LayoutName = "";

        /// <summary>
        /// Hash caches: InvalidHash (0) marks a hash not computed yet, so each property fills its
        /// field on first read and keeps it. A string whose hash happens to be 0 is hashed again on
        /// every read.
        /// </summary>
        private uint FullHash = InvalidHash;
        private uint LocalHash = InvalidHash;
        private uint NameHash = InvalidHash;

        /// <summary>
        /// Set only through connectParent. getFullName walks this chain to build the
        /// slash-separated path, with the root first and this object's own name last.
        /// </summary>
        private ObjectID ParentID = null;

        public Group group { get { return Group; } }
        public string objectName { get { return ObjectName; } }
        public string categoryName { get { return CategoryName; } }

        public uint localHash {
            get {
                if (LocalHash == InvalidHash) {
                    LocalHash = via.str.makeHash(getLocalName());
                }
                return LocalHash;
            }
        }
        public uint fullHash {
            get {
                if (FullHash == InvalidHash) {
                    // Hashes the full parent path, so the value depends on the parents connected
                    // at the moment it is first read.
                    FullHash = via.str.makeHash(getFullName());
                }
                return FullHash;
            }
        }
        public uint nameHash {
            get {
                if (NameHash == InvalidHash) {
                    NameHash = via.str.makeHash(ObjectName);
                }
                return NameHash;
            }
        }

        /// <summary>
        /// Player-group IDs count as valid even with an empty name; every other group needs a
        /// usable object name.
        /// </summary>
        public bool isValid {
            get {
                if (group == Group.Player) {
                    return true;
                }
                return isValidObjectName;
            }
        }
        public bool isValidObjectName {
            get {
                // Rejects blank or whitespace-only names as well as the UnknownName placeholder.
                if (string.IsNullOrWhiteSpace(ObjectName)) {
                    return false;
                }
                return ObjectName != UnknownName;
            }
        }

        public ObjectID() {
        }

        // 外から生成する場合に間違えないようにする
        public ObjectID(PlayerID playerID) {
            Group = Group.Player;
            // The enum member name becomes the object name, which lets getPlayerID parse it back
            // later.
            ObjectName = playerID.ToString();
        }
        public ObjectID(EnemyID enemyID) {
            Group = Group.Enemy;
            ObjectName = enemyID.ToString();
        }
        public ObjectID(WeaponID weaponID) {
            Group = Group.Weapon;
            ObjectName = weaponID.ToString();
        }
        public ObjectID(ItemID itemID) {
            Group = Group.Item;
            ObjectName = itemID.ToString();
        }
        public ObjectID(PropID propID) {
            Group = Group.Prop;
            ObjectName = propID.ToString();
        }
        public ObjectID(CameraID cameraID) {
            Group = Group.Camera;
            ObjectName = cameraID.ToString();
        }
        public ObjectID(EventCharaID eventCharaID) {
            Group = Group.EventChara;
            ObjectName = eventCharaID.ToString();
        }

        // inspector用
        public ObjectID(Group group, string objectName) {
            Group = group;
            ObjectName = objectName;
        }

        public void connectParent(ObjectID parentID) {
            ParentID = parentID;
        }

        // 親があればそれも含めて再帰的に取得する
        public string getFullName() {
            // The own local name is pushed first and each ancestor after it with a trailing slash,
            // so popping yields the root first. For example, self "Prop:Door", parent "Etc:Room"
            // and grandparent "Etc:Area" give "Etc:Area/Etc:Room/Prop:Door".
            System.Collections.Generic.Stack<string> nameStack = new System.Collections.Generic.Stack<string>();

            nameStack.Push(getLocalName());

            for (var iID = ParentID; iID != null; iID = iID.ParentID) {
                nameStack.Push(iID.getLocalName() + "/");
            }

            string name = "";
            while (nameStack.Count > 0) {
                name += nameStack.Pop();
            }

            return name;
        }

        // 自分を表わすname
        public string getLocalName() {
            string name = "";
            // Group prints as its enum member name. For example, Group.Prop with ObjectName "Door"
            // gives "Prop:Door", and with LayoutName "2" gives "Prop:Door_2".
            if (string.IsNullOrEmpty(LayoutName)) {
                name += Group + ":" + ObjectName;
            } else {
                name += Group + ":" + ObjectName + "_" + LayoutName;
            }
            return name;
        }

        /// <summary>
        /// Tries the ID enums in a fixed order and returns the group of the first one for which
        /// Util.isDefinedInEnum accepts the name. Names that match none of them fall back to
        /// Group.Etc.
        /// </summary>
        public static Group getGroup(string objectName) {
            if (Util.isDefinedInEnum<PlayerID>(objectName)) {
                return Group.Player;
            }
            if (Util.isDefinedInEnum<EnemyID>(objectName)) {
                return Group.Enemy;
            }
            if (Util.isDefinedInEnum<WeaponID>(objectName)) {
                return Group.Weapon;
            }
            if (Util.isDefinedInEnum<ItemID>(objectName)) {
                return Group.Item;
            }
            if (Util.isDefinedInEnum<PropID>(objectName)) {
                return Group.Prop;
            }
            if (Util.isDefinedInEnum<CameraID>(objectName)) {
                return Group.Camera;
            }
            return Group.Etc;
        }

        /// <summary>
        /// Returns null when the group is not Player or the stored name is not a PlayerID member
        /// name. Because of these checks, Enum.Parse is reached only with a valid name and does not
        /// throw.
        /// </summary>
        public PlayerID? getPlayerID() {
            if (group != Group.Player) {
                return null;
            }
            if (!System.Enum.IsDefined(typeof(PlayerID), objectName)) {
                return null;
            }
            return (PlayerID)System.Enum.Parse(typeof(PlayerID), objectName);
        }
        /// <summary>
        /// Same checks as getPlayerID, applied to the Enemy group and EnemyID.
        /// </summary>
        public EnemyID? getEnemyID() {
            if (group != Group.Enemy) {
                return null;
            }
            if (!System.Enum.IsDefined(typeof(EnemyID), objectName)) {
                return null;
            }
            return (EnemyID)System.Enum.Parse(typeof(EnemyID), objectName);
        }

    }

}
