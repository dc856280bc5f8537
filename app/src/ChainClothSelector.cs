/*
 * Switches among groups of objects so one group (cloth, chain or other) is active and the other
 * two are inactive. doAwake fills the three object lists once, either by scanning children for
 * cloth or chain components or from the serialized reference lists, and collects the other
 * references in both modes. select then activates the chosen list and deactivates the rest, while
 * Unknown leaves every object unchanged.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.motion;

namespace app
{
    public class ChainClothSelector : DoomsBehavior
    {
        public enum Type
        {
            Unknown = 0,
            Cloth = 1,
            Chain = 2,
            Other = 3,
        }

        /// <summary>
        /// When true, ClothObjList and ChainObjList are ignored, but OtherObjList is still read.
        /// </summary>
        [DataMemberAttribute]
        [DescriptionAttribute("子オブジェクトからの自動収集(ClothとChainのみ)")]
        private bool IsAutoCollectInChildren = true;

        [DataMemberAttribute]
        [DescriptionAttribute("Clothのオブジェクト指定")]
        private List<via.GameObjectRef> ClothObjList = new List<GameObjectRef>();
        [DataMemberAttribute]
        [DescriptionAttribute("Chainのオブジェクト指定")]
        private List<via.GameObjectRef> ChainObjList = new List<GameObjectRef>();
        [DataMemberAttribute]
        [DescriptionAttribute("他に制御したいもののオブジェクト指定")]
        private List<via.GameObjectRef> OtherObjList = new List<GameObjectRef>();

        /// <summary>
        /// These are filled in doAwake, so a select call made before it acts on empty lists.
        /// </summary>
        private List<GameObject> ClothObjects = new List<GameObject>();
        private List<GameObject> ChainObjects = new List<GameObject>();
        private List<GameObject> OtherObjects = new List<GameObject>();

        public void select(Type type)
        {
            switch (type)
            {
                case Type.Cloth:
                    // Every case touches all three lists in the order cloth, chain, other, so an
                    // object in two lists ends with the state of the later one.
                    switchList(ref ClothObjects, true);
                    switchList(ref ChainObjects, false);
                    switchList(ref OtherObjects, false);
                    break;
                case Type.Chain:
                    switchList(ref ClothObjects, false);
                    switchList(ref ChainObjects, true);
                    switchList(ref OtherObjects, false);
                    break;
                case Type.Other:
                    switchList(ref ClothObjects, false);
                    switchList(ref ChainObjects, false);
                    switchList(ref OtherObjects, true);
                    break;
                default:
                    break;
            }
        }

        protected override void doAwake()
        {
            base.doAwake();

            if (IsAutoCollectInChildren)
            {
                // The predicates are independent, so a child holding both a Cloth and a Chain
                // component lands in both lists.
                var clothArray = Util.findChildren(GameObject, (obj) => obj.getComponent<via.havok.Cloth>() != null);
                if (clothArray.Length > 0)
                    ClothObjects.AddRange(clothArray);

                var chainArray = Util.findChildren(GameObject, (obj) => obj.getComponent<via.motion.Chain>() != null);
                if (chainArray.Length > 0)
                    ChainObjects.AddRange(chainArray);
            }
            else
            {
                foreach (GameObjectRef refObject in ClothObjList)
                {
                    // References with no target are skipped, so the lists hold only objects
                    // resolved at awake time.
                    if (refObject.Target != null)
                        ClothObjects.Add(refObject.Target);
                }

                foreach (GameObjectRef refObject in ChainObjList)
                {
                    if (refObject.Target != null)
                        ChainObjects.Add(refObject.Target);
                }
            }

            foreach (GameObjectRef refObject in OtherObjList)
            {
                if (refObject.Target != null)
                    OtherObjects.Add(refObject.Target);
            }
        }

        /// <summary>
        /// Null entries are skipped, and every other object gets the same active flag.
        /// </summary>
        private void switchList(ref List<via.GameObject> list, bool flag)
        {
            foreach(GameObject gameObject in list)
            {
                if (gameObject != null)
                    Util.setActive(gameObject, flag);
            }
        }
    }
}
