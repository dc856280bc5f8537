/*
 * Spawns a drop item when this object's Havok RigidBodyDestruct reports a break, and keeps that
 * state for saving. doAwake creates the SaveData record and registers with SaveDataManager and
 * ObjectManager. update watches for the break, then setItem picks an item ID and setItemCore
 * creates and places the drop. Once the drop's Item is gone or no longer dropped or scene-set,
 * update destroys it. getSaveData and setSaveData move the broken flag, item ID and stack count to
 * and from SaveData, and setSaveData rebuilds the drop on load.
 */
using System;
using via.attribute;

namespace app
{
    /// <summary>
    /// フォルダ配下のドロップ花瓶
    /// </summary>
    [UpdateOrder(0)]
    public class ItemDropDestruct : DoomsBehavior
    {
        /// <summary>
        /// One SaveData record reused across saves. getSaveData refreshes it in place and returns
        /// the same instance.
        /// </summary>
        private ItemDropDestruct.SaveData ItemDropDestructSaveData;

        #region DataMemberフィールド
        /// <summary>
        /// Either a fixed ID or a key that setItem resolves through coreGetSetItemID. An empty
        /// string means no item is created.
        /// </summary>
        [Description("アイテムIDを指定(仮セット用)")]
        public string SetItemID = "DROP_TABLE_DEFAULT";

        /// <summary>
        /// Passed to setItemCore. -1 means the stack size is not overwritten after creation.
        /// </summary>
        [Description("スタック数を変更（-1で変更しない）")]
        public int ChangeStackNum = -1;

        [Description("DrawerPosジョイントの情報を使用するか？（横向きにしたいとき等用）")]
        public bool UseDrawerPos = false;

        [Description("ドロップアイテムのインタラクト設定")]
        public DropItemInteractParam DropItemInteract = new DropItemInteractParam();

        [InstanceGuid]
        public Guid SaveGUID;
        #endregion

        #region 非DataMemberフィールド
        /// <summary>
        /// Set once the break is seen or loaded from save. From then on, update only watches the
        /// existing drop.
        /// </summary>
        [Hide]
        public bool IsBreaked;

        protected via.GameObject DropItem;
        protected Item DropItemCompo;
        protected Havok.RigidBodyDestruct RigidBodyCompo;
        #endregion

        #region 継承メソッド
        protected override void doAwake()
        {
            // A missing component is tolerated, but update then logs an error every frame while
            // unbroken and never detects a break.
            RigidBodyCompo = GameObject.getComponent<Havok.RigidBodyDestruct>();

            ItemDropDestructSaveData = new ItemDropDestruct.SaveData();
            if (GameObject.Folder != null)
            {
                ItemDropDestructSaveData.FolderName = GameObject.Folder.Path;
            }
            SingletonBehavior<SaveDataManager>.Instance.setSaveDataItemDropDestruct(this);
            ItemDropDestructSaveData.IsUpdate = GameManager.getUpdateSelf(this.GameObject);
            ItemDropDestructSaveData.IsDraw = this.GameObject.DrawSelf;
            setItemStack();

            //behoborのリストに入れる処理
            SingletonBehavior<ObjectManager>.Instance.addBehaviorList(ObjectManager.ListType.ItemDropDestruct, this);
        }

        protected override void doStart()
        {
            SingletonBehavior<ObjectManager>.Instance.addManagedObject(Group.Etc, GameObject);
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();
            // ObjectManager is checked for null before each call.
            if (SingletonBehavior<ObjectManager>.Instance != null)
                SingletonBehavior<ObjectManager>.Instance.removeManagedObject(Group.Etc, GameObject);

            //behoborのリストから削除する処理
            if (SingletonBehavior<ObjectManager>.Instance != null)
                SingletonBehavior<ObjectManager>.Instance.delBehaviorList(ObjectManager.ListType.ItemDropDestruct, this);
        }

        public override void update()
        {
            // Update and draw flags and the current stack size are copied into the save record
            // every frame, so getSaveData sees current values.
            ItemDropDestructSaveData.IsUpdate = GameManager.getUpdateSelf(this.GameObject);
            ItemDropDestructSaveData.IsDraw = this.GameObject.DrawSelf;
            setItemStack();

            //壊れていない場合のアイテム出現
            if (IsBreaked == false)
            {
                if (RigidBodyCompo == null)
                {
                    via.debug.errorLine("RigidBodyDestructのコンポーネントが無い！！ " + this.GameObject.Name);
                }
                if (RigidBodyCompo != null
                    && RigidBodyCompo.IsBreak == true)
                {
                    // IsBreaked is set before setItem, so the spawn happens on one frame only.
                    IsBreaked = true;
                    setItem();
                }
            }
            else
            { //アイテム生成処理済
                //ドロップアイテムがちゃんとpickupしていったかのチェック
                if (DropItem)
                {
                    //インタラクトオブジェクトのpickupフラグ等で見てるのでちとクッション置く
                    if ( DropItemCompo == null 
                        || (DropItemCompo != null && !DropItemCompo.isDropOrSceneSet()) )
                    {
                        //Onなら表示
                        // item吸われたりして再度表示されるのはない、はず・・。
                        if (RigidBodyCompo != null)
                            RigidBodyCompo.removeItem();
                        // RigidBodyDestruct's removeItem runs first when present, then the drop is
                        // destroyed.
                        via.GameObject.destroy(DropItem);
                        // With DropItem null, getSaveData stores an empty ID from now on, so the
                        // drop is not rebuilt on load.
                        DropItem = null;
                    }
                }
            }
        }

        public virtual void setActiveMessage()
        {
            // Unlike update, this reads UpdateSelf directly instead of using
            // GameManager.getUpdateSelf.
            ItemDropDestructSaveData.IsUpdate = this.GameObject.UpdateSelf;
            ItemDropDestructSaveData.IsDraw = this.GameObject.DrawSelf;
        }
        #endregion

        #region 独自メソッド
        /// <summary>
        /// アイテムセット処理のラップ
        /// </summary>
        protected void setItem()
        {
            // A per-object ID from GameManager takes priority. Otherwise a non-empty SetItemID is
            // resolved through coreGetSetItemID and written back, so SetItemID holds the resolved
            // ID afterward.
            string gameobjSetItem = SingletonBehavior<GameManager>.Instance.getSetItemID(GameObject);

            if (gameobjSetItem != "")
            {
                SetItemID = gameobjSetItem;
            }
            else
            {
                if (SetItemID != "")
                    SetItemID = SingletonBehavior<GameManager>.Instance.coreGetSetItemID(SetItemID);
            }
            setItemCore(ChangeStackNum);
        }

        /// <summary>
        /// アイテムセット処理
        /// </summary>
        /// <param name="stackNum">スタック数</param>
        protected void setItemCore(int stackNum = -1)
        {
            // An earlier drop is destroyed first, so only one drop is tracked at a time.
            if (SetItemID != "")
            {
                if (DropItem != null)
                {
                    via.GameObject.destroy(DropItem);
                    DropItem = null;
                }
                // Creation can return null, and then nothing below runs and DropItem stays null.
                DropItem = SingletonBehavior<ItemManager>.Instance.createDropItemInstance(this.GameObject, SetItemID, stackNum);
                if (DropItem != null)
                {
                    if (stackNum != -1)
                    {
                        Item item = DropItem.getComponent<Item>();
                        if (item != null)
                            item.ItemStackNum= stackNum;
                    }
                    //セット場所をアイテム入ってたジョイント位置にする
                    via.Joint joint = GameObject.Transform.getJointByName("_item0__p050");
                    // The drop goes to this joint if this object has it. Otherwise the pose from
                    // createDropItemInstance is kept.
                    if (joint != null)
                    {
                        DropItem.Transform.Position = joint.Position;
                        DropItem.Transform.Rotation = joint.Rotation;
                    }
                    if (UseDrawerPos)
                    {
                        //引き出し同様の座標位置をセット
                        via.Joint DrawerPos = DropItem.Transform.getJointByName("DrawerPos");
                        if (DrawerPos != null)
                        {
                            via.vec3 resultPos = via.vec3.Zero;
                            // Sums local positions from DrawerPos up to the root and negates the
                            // sum. Example: DrawerPos (0, 0.1, 0) under a root at (0, 0.2, 0.3)
                            // gives (0, -0.3, -0.3), which is then rotated by DrawerPos's local
                            // rotation and has its y negated.
                            via.vec3 invTmp = -getJointPosAddTreeAll(DrawerPos, ref resultPos);

                            via.mat4 parentMtx = MathEx.makeMatrixQuaternion(DrawerPos.LocalRotation);

                            via.vec3 resultTmp = via.vector.transformCoord(invTmp, parentMtx);

                            // visualEditorは右手系左手系？適切な位置がセットされない
                            // x座標左右逆
                            // y座標上下逆
                            //import時点でscaleも反映されている
                            
                            //ＹとＺを入れ替えて、訂正しないとだめっぽい？
                            resultTmp.y = -resultTmp.y;

                            // Local position, rotation and, when not (1, 1, 1), scale come from
                            // DrawerPos directly and replace the joint-based pose set above.
                            DropItem.Transform.LocalPosition = resultTmp;

                            //Folderごと回転させているので直接入れ替える
                            DropItem.Transform.LocalRotation = DrawerPos.LocalRotation;
                            if (DrawerPos.LocalScale != via.vec3.One)
                                DropItem.Transform.LocalScale = DrawerPos.LocalScale;
                        }
                    }
                    //インタラクトパラメータをセット
                    if (DropItemInteract.IsOverWriteParam)
                    {
                        // Only the first InteractObjectBase found under the drop is changed, and
                        // it takes this object's euler angles.
                        InteractObjectBase[] ret = Util.getComponentsInChildren<InteractObjectBase>(DropItem);
                        if (ret != null && ret.Length > 0)
                        {
                            InteractObjectBase DropItemInteractObject = ret[0];
                            //持つことのできるチェックが終わらないとバグるかも
                            if (DropItemInteractObject != null)
                            {
                                //角度等調整
                                DropItemInteractObject.GameObject.Transform.EulerAngle = this.GameObject.Transform.EulerAngle;
                                DropItemInteractObject.IsCheckAngle = DropItemInteract.IsCheckAngle;
                                DropItemInteractObject.CheckRange = DropItemInteract.CheckRange;
                            }
                        }
                    }
                }
            }
        }

        private via.vec3 getJointPosAddTreeAll(via.Joint jnt, ref via.vec3 retpos)
        {
            // Adds this joint's local position, then recurses through each parent, so retpos ends
            // as the sum up to the root. The caller must start it at zero.
            retpos += jnt.LocalPosition;

            if (jnt.Parent != null)
            {
                getJointPosAddTreeAll(jnt.Parent, ref retpos);
            }

            return retpos;
        }

        public ItemDropDestruct.SaveData getSaveData()
        {
            if (this.ItemDropDestructSaveData == null)
                this.ItemDropDestructSaveData = new ItemDropDestruct.SaveData();

            // SaveGUID is refreshed on every call.
            ItemDropDestructSaveData.SaveGUID = SaveGUID;

            if (GameObject.Folder != null)
            {
                ItemDropDestructSaveData.FolderName = GameObject.Folder.Path;
            }

            // When not broken, the ID and stack fields keep whatever the record already held,
            // starting from "" and -1.
            if (IsBreaked)
            {
                ItemDropDestructSaveData.IsBreaked = IsBreaked;
                // The item ID and stack are saved only while the drop still exists; once it has
                // been picked up, the saved ID is cleared, so nothing is
                // respawned on load.
                if (DropItem != null)
                {
                    ItemDropDestructSaveData.SetItemID = SetItemID;
                    // ItemStackNum is the value setItemStack last read.
                    ItemDropDestructSaveData.StackNum = ItemStackNum;
                }
                else
                {
                    ItemDropDestructSaveData.SetItemID = "";
                    ItemDropDestructSaveData.StackNum = -1;
                }
            }

            return ItemDropDestructSaveData;
        }

        protected int ItemStackNum = -1;
        public void setItemStack()
        {
            // ItemStackNum is -1 whenever there is no drop after a break or no Item on it.
            // DropItemCompo is fetched once and then kept.
            if(DropItem != null && IsBreaked)
            {
                if(DropItemCompo == null)
                {
                    DropItemCompo = DropItem.getComponent<Item>();
                }

                if(DropItemCompo != null)
                {
                    ItemStackNum = DropItemCompo.getStackNum();
                }
                else
                {
                    ItemStackNum = -1;
                }
            }
            else
            {
                ItemStackNum = -1;
            }
        }

        public void setSaveData(ItemDropDestruct.SaveData saveData)
        {
            // A null record leaves the object as it is.
            if (saveData == null)
                return;

            GameManager.setUpdateSelf(this.GameObject, saveData.IsUpdate);
            this.GameObject.DrawSelf = saveData.IsDraw;
            this.IsBreaked = saveData.IsBreaked;
            if (IsBreaked)
            {
                // The Havok body is put in its broken state, and update skips the spawn path
                // because IsBreaked is already true.
                if(RigidBodyCompo != null)
                    RigidBodyCompo.setAlreadyBreak();
                // An empty saved ID means the drop had been picked up, so nothing is created.
                // Otherwise the drop is rebuilt with the saved stack and without setItem's ID
                // lookup.
                if (saveData.SetItemID != "")
                {
                    SetItemID = saveData.SetItemID;
                    setItemCore(saveData.StackNum);
                }
            }
        }
        #endregion

        #region クラス/構造体
        [Serializable]
        public class SaveData : ICloneable
        {
            public Guid SaveGUID;

            public bool IsUpdate;

            public bool IsDraw;

            public string FolderName = "";
            
            public bool IsBreaked;

            public string SetItemID = "";

            public int StackNum = -1;

            public SaveData Clone()
            {
                // A shallow copy, whose fields are all value types or strings.
                return this.MemberwiseClone() as SaveData;
            }
            object ICloneable.Clone()
            {
                return this.Clone();
            }
        }

        [Serializable]
        public class DropItemInteractParam
        {
            public bool IsOverWriteParam = false;

            public bool IsCheckAngle = false;

            /// <summary>
            /// Copied to the drop's interaction only when IsOverWriteParam is true.
            /// </summary>
            public float CheckRange = 75f;
        }
        #endregion
    }
}
