/*
 * Resolves the game object a component should act on by trying several ways of specifying it in
 * turn and caching the first hit. update runs the search and obj exposes the result. update(go)
 * adds a caller-supplied fallback object for the case where nothing is found.
 */
namespace app {

    public class ObjectSet {

        [via.attribute.DataMember]
        [via.attribute.Description("対象オブジェクトID")]
        private ObjectID GameObjID;

        [via.attribute.Description("対象オブジェクトラベル")]
        [via.attribute.DataMember]
        private ObjectLabel.SelectionLabel GameObjLabel;

        [via.attribute.DataMember]
        [via.attribute.Description("対象コンテナ指定オブジェクト")]
        private ObjectManager.SelectableContainerObjectName GameObjContainer = new ObjectManager.SelectableContainerObjectName();

        [via.attribute.Description("対象オブジェクト")]
        [via.attribute.DataMember]
        private via.GameObjectRef GameObj;
        // updateを通して取得したobj
        private via.GameObject GameObjFromSystem;

        /// <summary>
        /// Fallback object from update(go). obj uses it only while HasSubstitute is set, and both
        /// are cleared at the start of every update call.
        /// </summary>
        private via.GameObject Substitute;
        private bool HasSubstitute;

        public via.GameObject obj {
            get {
                if (HasSubstitute) {
                    return Substitute;
                }
                return GameObjFromSystem;
            }
        }

        public ObjectSet() {
            GameObjID = new ObjectID();
            GameObjLabel = new ObjectLabel.SelectionLabel();
        }

        /// <summary>
        /// Search order: the cached object, the GameObjectRef target, GameManager.getCharacter with
        /// the ID and container (the field is passed by ref so that call can fill it), then the
        /// label's single selection and finally its hierarchy selection. The first non-null result
        /// stays in GameObjFromSystem, so later calls return true without searching.
        /// </summary>
        public bool update() {
            HasSubstitute = false;
            Substitute = null;

            // 既にあれば検索しない
            if (GameObjFromSystem != null) {
                return true;
            }

            if (!GameObj.IsEmpty) {
                GameObjFromSystem = GameObj.Target;
                if (GameObjFromSystem != null) {
                    return true;
                }
            }

            if (GameManager.getCharacter(GameObjID, GameObjContainer, ref GameObjFromSystem)) {
                return true;
            }

            if (GameObjLabel == null) {
                return false;
            }

            GameObjFromSystem = GameObjLabel.SingleSelectObject.getObj();
            if (GameObjFromSystem != null) {
                return true;
            }

            GameObjFromSystem = GameObjLabel.HierarchySelectObject.getObj();
            if (GameObjFromSystem != null) {
                return true;
            }

            return false;
        }

        public bool update(via.GameObject go) {
            if (update()) {
                return true;
            }

            // Reached only when every search failed. The result is then true exactly when the
            // supplied object is non-null.
            HasSubstitute = true;
            Substitute = go;

            return Substitute != null;
        }

    }

}
