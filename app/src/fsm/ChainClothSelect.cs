/*
 * Switches the chain-cloth selection on a target object to SelectType when the action starts, and
 * ends the action in the same call. The target is the directly referenced object if it resolves,
 * and otherwise the object found by TargetObjectID. ChainClothSelector is looked up on that object
 * or its children. A missing target or selector skips the switch but still ends the action.
 */
using System;
using System.Runtime.Serialization;
using via;
using via.fsm;
using via.attribute;
using via.motion;

namespace app.fsm {
    [FsmDisplayName("ChainClothSelect Type ={SelectType}")]
    [DisplayName("appFsm.ChainClothSelect")]
    class ChainClothSelect : via.fsm.Action {
        /// <summary>
        /// ChainClothSelectorを持つオブジェクトを直指定
        /// </summary>
        [Description("ChainClothSelectorを持つオブジェクト直接指定")]
        public GameObjectRef TargetObject;
        
        /// <summary>
        /// ChainClothSelectorを持つキャラを指定
        /// </summary>
        [Description("ChainClothSelectorを持つキャラのID（親指定でいい）")]
        public ObjectID TargetObjectID = new ObjectID();
        
        /// <summary>
        /// 切り替え
        /// </summary>
        [Description("切り替え")]
        public ChainClothSelector.Type SelectType;
      
        /// <summary>
        /// 対象オブジェクト
        /// </summary>
        private GameObject targetObject
        {
            get
            {
                // The direct reference wins over the ID. The ID lookup runs only when no
                // referenced object resolves, and an invalid ID gives null.
                if (TargetObject.Target != null)
                {
                    return TargetObject.Target;
                }

                if (TargetObjectID.isValid)
                {
                    return app.SingletonBehavior<ObjectManager>.Instance.findObjectWithContainer(TargetObjectID, false);
                }

                return null;
            }
        }


        /// <summary>
        /// Unknown in SelectType means no switch is made, but the action still ends.
        /// </summary>
        public override void start(ActionArg arg) {

            //紐を指定している場合は切り替える
            if (SelectType != ChainClothSelector.Type.Unknown)
            {
                //対象を取得
                GameObject targetObj = targetObject;
                if (targetObj != null)
                {
                    //対象のオブジェクトから紐を選択するDeviceスクリプトを探す
                    ChainClothSelector selector = app.Util.getComponentInGameObjectOrChildren<ChainClothSelector>(targetObj);
                    if (selector != null)
                    {
                        //切り替える
                        selector.select(SelectType);
                    }
                }
            }

            //終了
            arg.notifyActionEnd();
        }
    }
}
