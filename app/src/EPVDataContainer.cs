/*
 * Holds two serialized lists of effect prefab settings, expert and standard, and exposes each as a
 * read-only enumerable. Each setting pairs a prefab with a comment. Standard settings also carry a
 * numeric id, which they combine with the comment into an editor display name.
 */
namespace app {
[via.attribute.MenuCategoryAttribute("Behavior/Effect/")]
public class EPVDataContainer : via.Behavior {
    /// <summary>
    /// Returns the backing list typed as IEnumerable, so callers see entries in serialized order
    /// without list methods.
    /// </summary>
    public System.Collections.Generic.IEnumerable<EPVDataContainer.ExpertDataSetting> expertDataSettings {
        get {
            return this.ExpertData;
        }
    }
    public System.Collections.Generic.IEnumerable<EPVDataContainer.StandardDataSetting> providers {
        get {
            return this.StandardData;
        }
    }
    [via.attribute.DynamicDisplayNameAttribute("Comment")]
    public class ExpertDataSetting {
        [via.attribute.DataMemberAttribute()]
        private System.String Comment = "";
        [via.attribute.DataMemberAttribute()]
        private via.Prefab Data = new via.Prefab();
        public via.Prefab data {
            get {
                return this.Data;
            }
        }
    }
    [via.attribute.DynamicDisplayNameAttribute("dispName")]
    public class StandardDataSetting {
        /// <summary>
        /// Key used by ObjectEffectManager to find the data; the first part of a sequence ID
        /// ("container-element") must match it, and ids must be unique within a container.
        /// </summary>
        [via.attribute.DataMemberAttribute()]
        private System.UInt32 ID;
        public System.UInt32 id {
            get {
                return this.ID;
            }
        }
        public via.Prefab data {
            get {
                return this.Data;
            }
        }
        [via.attribute.DataMemberAttribute()]
        private System.String Comment = "";
        [via.attribute.DataMemberAttribute()]
        private via.Prefab Data = new via.Prefab();
        [via.attribute.BrowsableAttribute(false)]
        [via.attribute.IgnoreDataMemberAttribute()]
        public System.String dispName {
            get {
                // For example, ID 5 with Comment "fire" shows "[ID:5]fire". An empty Comment
                // leaves just "[ID:5]".
                return "[ID:" + this.id.ToString() + "]" + this.Comment;
            }
        }
    }
    [via.attribute.DataMemberAttribute()]
    private System.Collections.Generic.List<EPVDataContainer.ExpertDataSetting> ExpertData = new System.Collections.Generic.List<EPVDataContainer.ExpertDataSetting>();
    [via.attribute.DataMemberAttribute()]
    private System.Collections.Generic.List<EPVDataContainer.StandardDataSetting> StandardData = new System.Collections.Generic.List<EPVDataContainer.StandardDataSetting>();
}
}
