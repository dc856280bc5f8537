/*
 * Drives material float parameters on the last boss's face from a blend rate set by sequence
 * tracks. In doStart the child MaterialIndexGetter is given each configured material and variable
 * name, then builds its index list. lateUpdate reads the blend rate from Em3300 sequence tracks,
 * and the next update writes a value lerped between MinRate and MaxRate for each entry whose
 * indices resolve.
 */
using System.Collections.Generic;
using via;
using via.attribute;

namespace app {
    public class Em3300LastBossFaceController : DoomsBehavior {
        //マテリアルの書き込みリスト
        [DataMember] List<MaterialControl> MaterialList = new List<MaterialControl>();   //マテリアル操作リスト

        /// <summary>
        /// One configured parameter: the value written is MinRate at blend rate 0 and MaxRate at 1.
        /// </summary>
        public class MaterialControl {
            public MaterialIndexGetter.TargetMaterialData TargetName; //マテリアル名
            public float MinRate;
            public float MaxRate = 1.0f;
        }

        private float FaceBlendRate;    //補間率
        private MaterialIndexGetter FaceMaterialIndexGetter;
        private SequenceController SequenceController;
        private SequenceTrackObject.Em3300Track Em3300Track = new SequenceTrackObject.Em3300Track();

        protected override void doAwake() {
            base.doAwake();
            SequenceController = base.GameObject.getComponent<SequenceController>();
        }

        protected override void doStart() {
            base.doStart();
            FaceMaterialIndexGetter = Util.getComponentInChildren<MaterialIndexGetter>(base.GameObject);
            // Every MaterialList entry is registered before setIndexList, so the index list covers
            // all configured names; doStart needs a MaterialIndexGetter among the children.
            foreach (var item in MaterialList) {
                FaceMaterialIndexGetter.inputTargetName(item.TargetName.MaterialName, item.TargetName.VariableName);
            }
            FaceMaterialIndexGetter.setIndexList();

            // Starting at 1 writes MaxRate for every entry until a track supplies another rate.
            FaceBlendRate = 1.0f;    //初期では表情を通常にする
        }

        public override void update() {
            updateMaterialValue();
        }

        public override void lateUpdate() {
            // Track 0's Em3300Track objects are scanned; an unset track or a negative
            // FaceChangeBlendRate leaves the rate unchanged, so a negative value means no change.
            // If several tracks qualify, the last one visited wins.
            SequenceController.foreachTrackObj<SequenceTrackObject.Em3300Track>(0, Em3300Track, (obj) => {
                if (!obj.IsSet)
                    return;
                
                if (obj.FaceChangeBlendRate < 0)
                    return;

                FaceBlendRate = obj.FaceChangeBlendRate;
            });

        }

        /// <summary>
        /// For each name in the getter, both indices must resolve and a matching MaterialList entry
        /// must exist before a value is written. Example: MinRate 0.2, MaxRate 1.0 and
        /// FaceBlendRate 0.5 write 0.6.
        /// </summary>
        protected void updateMaterialValue() {
            if (FaceMaterialIndexGetter == null)
                return;

            for (int n = 0; n < FaceMaterialIndexGetter.TargetName.Count; n++) {
                uint? MaterialIndex = FaceMaterialIndexGetter.getMaterialIndex(n);
                uint? VariableIndex = FaceMaterialIndexGetter.getVariableIndex(n);

                if (MaterialIndex.HasValue && VariableIndex.HasValue) {
                    var MatName = FaceMaterialIndexGetter.TargetName[n].MaterialName;
                    var VarName = FaceMaterialIndexGetter.TargetName[n].VariableName;

                    // Matches on both material and variable name; Find returns the first match, so
                    // later duplicate entries are ignored.
                    var control = MaterialList.Find((mat) => {
                        if (mat.TargetName.MaterialName == MatName && mat.TargetName.VariableName == VarName)
                            return true;

                        return false;
                    });

                    if( control != null ) {
                        float rate = via.math.lerp(control.MinRate, control.MaxRate, FaceBlendRate);
                        FaceMaterialIndexGetter.MeshRef.setMaterialFloat(MaterialIndex.Value, VariableIndex.Value, rate);
                    }

                }
            }
        }
    }
}
