/*
 * Feeds a light's materials the main camera position while the player searches it closely. awake
 * gets or creates a MaterialIndexGetter and caches, per material, the indices for two material
 * variables. Setting IsInteract writes a 1 or 0 flag into each material. While the flag is set,
 * update writes an offset camera position into each material every frame.
 */
using via.attribute;

namespace app
{
    /// <summary>
    /// 周辺検索する時にライトオブジェクトの角度を検索と合わせるコンポーネント
    /// </summary>
    public class LightDetailSearch : via.Behavior
    {
        // 座標調整のオフセット値
        public via.vec3 Offset = new via.vec3(0.0f, 0.0f, -0.5f);

        // スポットライトをバケツの中から覗いているかどうか
        public bool IsInteract
        {
            get { return this._IsInteract; }
            set
            {
                this._IsInteract = value;
                if (this.MaterialControl != null && this.MaterialControl.MeshRef != null)
                {
                    // Indices are collected again when there are more materials than cached
                    // entries. setIndex appends, so the lists only grow.
                    if (this.MaterialControl.MeshRef.MaterialNum > this.FlagIndex.Count || this.MaterialControl.MeshRef.MaterialNum > this.CameraPosIndex.Count)
                    {
                        setIndex();
                    }
                    // Flags are written only when both lists cover every material. Otherwise the
                    // setter stores the value and leaves the materials unchanged.
                    if (this.MaterialControl.MeshRef.MaterialNum <= this.FlagIndex.Count && this.MaterialControl.MeshRef.MaterialNum <= this.CameraPosIndex.Count)
                    {
                        for (uint m = 0; m < this.MaterialControl.MeshRef.MaterialNum; ++m)
                        {
                            // A null index from getVariableIndex skips that material.
                            var index = this.MaterialControl.getVariableIndex((int)this.FlagIndex[(int)m]);
                            if (index != null)
                            {
                                this.MaterialControl.MeshRef.setMaterialFloat(m, index.Value, this._IsInteract ? 1.0f : 0.0f);
                            }
                        }
                    }
                }
            }
        }
        
        #region 非DataMemberフィールド
        /// <summary> カメラ参照  </summary>
        private via.GameObject MainCameraRef;

        /// <summary> マテリアルのインデックス取得コンポーネント参照 </summary>
        private MaterialIndexGetter MaterialControl;

        private System.Collections.Generic.List<uint> CameraPosIndex = new System.Collections.Generic.List<uint>();
        private System.Collections.Generic.List<uint> FlagIndex = new System.Collections.Generic.List<uint>();
        #endregion

        // スポットライトをバケツの中から覗いているかどうか
        private bool _IsInteract;

        #region 継承メソッド
        //リソース取得時処理
        public override void awake()
        {
            // An existing MaterialIndexGetter is reused, and one is created if missing. setIndex
            // runs before setIndexList.
            MaterialControl = this.GameObject.getComponent<app.MaterialIndexGetter>();
            if (MaterialControl == null)
            {
                MaterialControl = this.GameObject.createComponent<app.MaterialIndexGetter>();
            }

            if (MaterialControl != null)
            {
                setIndex();
                MaterialControl.setIndexList();
            }

            // The camera object is cached once here and used by update without fetching it again.
            MainCameraRef = SingletonBehavior<CameraManager>.Instance.mainCamera.GameObject;
        }

        // インデックスのセット
        private void setIndex()
        {
            // One entry per material is appended to each list in material order, so list position
            // m matches material m.
            for (uint m = 0; m < MaterialControl.MeshRef.MaterialNum; ++m)
            {
                CameraPosIndex.Add(MaterialControl.inputTargetName(m, "dmy_light_pos"));
                FlagIndex.Add(MaterialControl.inputTargetName(m, "detailSerach_Flag"));
            }
        }

        public override void update()
        {
            // Does nothing until IsInteract is set.
            if (this.IsInteract && this.MaterialControl != null && this.MaterialControl.MeshRef != null)
            {
                // カメラ位置取得
                var cameraPos = MainCameraRef.Transform.AxisX * Offset.x + MainCameraRef.Transform.AxisY * Offset.y + MainCameraRef.Transform.AxisZ * Offset.z;
                // Offset is measured along the camera's own axes. The default (0, 0, -0.5) puts
                // the point 0.5 units along the camera's negative Z axis.
                var pos = MainCameraRef.Transform.Position + cameraPos;
                // マテリアルパラメータ書き換え
                for (uint m = 0; m < MaterialControl.MeshRef.MaterialNum; ++m)
                {
                    var index = MaterialControl.getVariableIndex((int)this.CameraPosIndex[(int)m]);
                    if (index != null)
                    {
                        // Only x, y and z carry the position, and w is written as 0.
                        this.MaterialControl.MeshRef.setMaterialFloat4(m, index.Value, new via.Float4(pos.x, pos.y, pos.z, 0.0f));
                    }
                }
            }
        }
        #endregion
    }
}
