/*
 * Records an object's parent name, update and draw flags, local transform, collider enabled states
 * and small spare int and bool arrays into a serializable record, and puts them back on load.
 * awake creates the record, hands the behavior to SaveDataManager and ObjectManager, and takes a
 * first snapshot. lateUpdate keeps the basic fields current every frame, getOtherObjectSaveData
 * fills the rest before returning the record, and setOtherObjectSaveData applies a record to the
 * object. Subclasses keep their own values in the spare arrays and override the get and set
 * methods around the base calls.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.physics;

namespace app {
    [MenuCategory("Behavior/Level/")]
    [UpdateOrder(0)]
    public class OtherObjectSave : via.Behavior {
        /// <summary>
        /// Spare values for subclasses; the copy loops index these with the record arrays' lengths,
        /// so these arrays must be at least as long as the record's.
        /// </summary>
        [Hide] public Int32[] OtherInt = new Int32[1];
        [Hide] public Boolean[] OtherBool = new Boolean[3] { false, false, false };

        [System.Serializable]
        public class OtherObjectSaveDataClass : ICloneable {
            public OtherObjectSaveDataClass Clone() {
                return (OtherObjectSaveDataClass)MemberwiseClone();
            }
            object System.ICloneable.Clone() {
                return Clone();
            }


            public Guid SaveGUID;
            public string FolderName = "";
            public string Parentname = "";
            public bool IsUpdate = true;
            public bool IsDraw = true;
            public vec3 Position;
            public Quaternion Rotation;
            /// <summary>
            /// Enabled state of the Colliders component as a whole; CollidersEnebleList holds each
            /// collider's state by index.
            /// </summary>
            public bool CollidersEneble = true;
            /// <summary>
            /// Created fresh on each getOtherObjectSaveData call with basic data on, with one entry
            /// per collider in index order.
            /// </summary>
            public List<bool> CollidersEnebleList;

            public Int32[] OtherInt = new Int32[1];
            public Boolean[] OtherBool = new Boolean[3] { false, false, false };
        }

        public OtherObjectSave.OtherObjectSaveDataClass OtherObjectSaveData;
        [InstanceGuid] public Guid SaveGUID;
        /// <summary>
        /// When set, lateUpdate and both save methods leave parent, flags, transform and colliders
        /// alone; SaveGUID, folder name and the spare arrays are still handled.
        /// </summary>
        [Description("基本情報をセーブしない場合はチェック")] public bool IsNotSaveBasicData = false;
        public override void awake() {
            // A new record per awake; getOtherObjectSaveData also creates one if it is still null.
            OtherObjectSaveData = new OtherObjectSave.OtherObjectSaveDataClass();
            if (base.GameObject.Folder != null)
                OtherObjectSaveData.FolderName = base.GameObject.Folder.Path;

            // onDestroy calls SaveDataManager again and removes this behavior from the
            // ObjectManager list, each only if that manager still exists.
            SingletonBehavior<SaveDataManager>.Instance.setSaveDataOtherObjectSave(this);
            SingletonBehavior<ObjectManager>.Instance.addBehaviorList(ObjectManager.ListType.OtherObjectSave, this);

            // The parent is stored as its ToString text; loading only uses it to detach when the
            // text is empty.
            if (base.GameObject.Transform.Parent != null)
                OtherObjectSaveData.Parentname = base.GameObject.Transform.Parent.ToString();
            OtherObjectSaveData.IsUpdate = GameManager.getUpdateSelf(base.GameObject);
            OtherObjectSaveData.IsDraw = base.GameObject.DrawSelf;
            OtherObjectSaveData.Position = base.GameObject.Transform.LocalPosition; ;
            OtherObjectSaveData.Rotation = base.GameObject.Transform.LocalRotation; ;
        }


        public override void onDestroy() {
            if (SingletonBehavior<SaveDataManager>.Instance != null)
                SingletonBehavior<SaveDataManager>.Instance.getSaveDataOtherObjectSave(this);
            if (SingletonBehavior<ObjectManager>.Instance != null)
                SingletonBehavior<ObjectManager>.Instance.delBehaviorList(ObjectManager.ListType.OtherObjectSave, this);
        }

        public override void lateUpdate() {
            // Refreshes the basic fields every frame so the record already holds the latest state
            // whenever it is read; Parentname is written only when it changed.
            if (!IsNotSaveBasicData) {
                if (base.GameObject.Transform.Parent != null) {
                    string pname = base.GameObject.Transform.Parent.ToString();
                    if (OtherObjectSaveData.Parentname != pname) {
                        OtherObjectSaveData.Parentname = pname;
                    }
                }
                else {
                    if (OtherObjectSaveData.Parentname != "")
                        OtherObjectSaveData.Parentname = "";
                }

                OtherObjectSaveData.IsUpdate = GameManager.getUpdateSelf(base.GameObject);
                OtherObjectSaveData.IsDraw = base.GameObject.DrawSelf;
                OtherObjectSaveData.Position = base.GameObject.Transform.LocalPosition; ;
                OtherObjectSaveData.Rotation = base.GameObject.Transform.LocalRotation; ;
            }

        }

        /// <summary>
        /// Takes a snapshot of flags and transform whatever IsNotSaveBasicData says, reading
        /// UpdateSelf straight from the GameObject rather than through GameManager.
        /// </summary>
        public virtual void setActiveMessage() {
            OtherObjectSaveData.IsUpdate = base.GameObject.UpdateSelf;
            OtherObjectSaveData.IsDraw = base.GameObject.DrawSelf;
            OtherObjectSaveData.Position = base.GameObject.Transform.LocalPosition;
            OtherObjectSaveData.Rotation = base.GameObject.Transform.LocalRotation;
        }
        /// <summary>
        /// Returns the live record rather than a copy, after stamping SaveGUID and the folder path.
        /// </summary>
        public virtual OtherObjectSave.OtherObjectSaveDataClass getOtherObjectSaveData() {
            if (OtherObjectSaveData == null) {
                OtherObjectSaveData = new OtherObjectSave.OtherObjectSaveDataClass();
            }
            OtherObjectSaveData.SaveGUID = this.SaveGUID;

            if (base.GameObject.Folder != null)
                OtherObjectSaveData.FolderName = base.GameObject.Folder.Path;

            if (!IsNotSaveBasicData) {
                // A missing parent leaves Parentname as lateUpdate or awake last set it.
                if (base.GameObject.Transform.Parent != null)
                    OtherObjectSaveData.Parentname = base.GameObject.Transform.Parent.ToString();

                OtherObjectSaveData.CollidersEnebleList = new List<bool>();
                // Without a Colliders component the list stays empty and CollidersEneble keeps its
                // previous value.
                via.physics.Colliders cols = base.GameObject.getComponent<via.physics.Colliders>();
                if (cols != null) {
                    OtherObjectSaveData.CollidersEneble = cols.Enabled;
                    for (uint n = 0; n < cols.getCollidersCount(); n++) {
                        via.physics.Collider col = cols.getCollider(n);
                        OtherObjectSaveData.CollidersEnebleList.Add(col.Enabled);
                    }
                }
            }

            // Copies element by element, so the record keeps its own array objects.
            for (uint n = 0; n < OtherObjectSaveData.OtherInt.Length; n++)
                OtherObjectSaveData.OtherInt[n] = OtherInt[n];
            for (uint n = 0; n < OtherObjectSaveData.OtherBool.Length; n++)
                OtherObjectSaveData.OtherBool[n] = OtherBool[n];

            return OtherObjectSaveData;
        }
        public virtual void setOtherObjectSaveData(OtherObjectSave.OtherObjectSaveDataClass savedata) {
            // A non-empty Parentname does not reparent the object; only an empty one detaches it.
            if( !IsNotSaveBasicData) {
                if (savedata.Parentname == "")
                    base.GameObject.Transform.Parent = null;

                base.GameObject.Transform.LocalPosition = savedata.Position;
                base.GameObject.Transform.LocalRotation = savedata.Rotation;

                app.GameManager.setUpdateSelf(base.GameObject, savedata.IsUpdate);
                base.GameObject.DrawSelf = savedata.IsDraw;

                // Colliders beyond the object's current count are skipped, and colliders with no
                // saved entry keep their state. Example: 3 saved flags on an object with 2
                // colliders set only the first two.
                via.physics.Colliders cols = base.GameObject.getComponent<via.physics.Colliders>();
                if (cols != null) {
                    cols.Enabled = savedata.CollidersEneble;
                    for (int n = 0; n < savedata.CollidersEnebleList.Count; n++) {
                        if (n < cols.getCollidersCount()) {
                            via.physics.Collider col = cols.getCollider((uint)n);
                            if (col != null)
                                col.Enabled = savedata.CollidersEnebleList[n];
                        }
                    }
                }
            }

            // Copies by the saved arrays' lengths, so they must not be longer than OtherInt and
            // OtherBool here.
            for (uint n = 0; n < savedata.OtherInt.Length; n++)
                OtherInt[n] = savedata.OtherInt[n];
            for (uint n = 0; n < savedata.OtherBool.Length; n++)
                OtherBool[n] = savedata.OtherBool[n];
        }
    }

}
