/*
 * Holds editor-set reference points for each battle phase and exposes each one as a transform.
 * Every single-point getter falls back to this container's own transform when its reference is
 * empty, so an unset point yields the container's position instead of failing. Battle41MoveTargets
 * is a plain list and is returned as it is.
 */
namespace app
{
    // エリア毎の情報を置くためのもの
    [via.attribute.MenuCategory("Behavior/Enemy/Em8500/")]
    public class Em8500MoveTargetContainer : DoomsBehavior
    {
        [via.attribute.DataMember, via.attribute.Description("ラスボス第１戦闘の顔の開始座標")]
        private via.GameObjectRef Battle1Start;
        /// <summary>
        /// Example: with Battle1Start left unset in the editor, this returns the container's
        /// transform, so the face starts where the container sits.
        /// </summary>
        public via.Transform battle1StartTransform
        {
            get
            {
                if (Battle1Start.IsEmpty)
                {
                    return GameObject.Transform;
                }
                return Battle1Start.Target.Transform;
            }
        }

        [via.attribute.DataMember, via.attribute.Description("ラスボス第２戦闘の顔の開始座標")]
        private via.GameObjectRef Battle2Start;
        public via.Transform battle2StartTransform
        {
            get
            {
                if (Battle2Start.IsEmpty)
                {
                    return GameObject.Transform;
                }
                return Battle2Start.Target.Transform;
            }
        }

        /// <summary>
        /// The three Battle4 stage starts are separate references. Leaving one unset makes that
        /// stage start at the container, not at another stage's point.
        /// </summary>
        [via.attribute.DataMember, via.attribute.Description("ラスボス第４戦闘１段階目の顔の開始座標")]
        private via.GameObjectRef Battle41Start;
        public via.Transform battle41StartTransform
        {
            get
            {
                if (Battle41Start.IsEmpty)
                {
                    return GameObject.Transform;
                }
                return Battle41Start.Target.Transform;
            }
        }

        [via.attribute.DataMember, via.attribute.Description("ラスボス第４戦闘２段階目の顔の開始座標")]
        private via.GameObjectRef Battle42Start;
        public via.Transform battle42StartTransform
        {
            get
            {
                if (Battle42Start.IsEmpty)
                {
                    return GameObject.Transform;
                }
                return Battle42Start.Target.Transform;
            }
        }

        [via.attribute.DataMember, via.attribute.Description("ラスボス第４戦闘３段階目の顔の開始座標")]
        private via.GameObjectRef Battle43Start;
        public via.Transform battle43StartTransform
        {
            get
            {
                if (Battle43Start.IsEmpty)
                {
                    return GameObject.Transform;
                }
                return Battle43Start.Target.Transform;
            }
        }

        /// <summary>
        /// Battle4Appear, Battle4Idle and Battle4Em9900Target follow the same fallback rule as the
        /// start points, even though they have no description text.
        /// </summary>
        [via.attribute.DataMember, via.attribute.Description("")]
        private via.GameObjectRef Battle4Appear;
        public via.Transform battle4AppearTransform
        {
            get
            {
                if (Battle4Appear.IsEmpty)
                {
                    return GameObject.Transform;
                }
                return Battle4Appear.Target.Transform;
            }
        }

        [via.attribute.DataMember, via.attribute.Description("")]
        private via.GameObjectRef Battle4Idle;
        public via.Transform battle4IdleTransform
        {
            get
            {
                if (Battle4Idle.IsEmpty)
                {
                    return GameObject.Transform;
                }
                return Battle4Idle.Target.Transform;
            }
        }
        [via.attribute.DataMember, via.attribute.Description("")]
        private via.GameObjectRef Battle4Em9900Target;
        public via.Transform battle4Em9900TargetTransform
        {
            get
            {
                if (Battle4Em9900Target.IsEmpty)
                {
                    return GameObject.Transform;
                }
                return Battle4Em9900Target.Target.Transform;
            }
        }

        /// <summary>
        /// Battle 5 follows the same rule, so an unset reference again returns the container's
        /// transform.
        /// </summary>
        [via.attribute.DataMember, via.attribute.Description("ラスボス第５戦闘の顔の開始座標")]
        private via.GameObjectRef Battle5Start;
        public via.Transform battle5StartTransform
        {
            get
            {
                if (Battle5Start.IsEmpty)
                {
                    return GameObject.Transform;
                }
                return Battle5Start.Target.Transform;
            }
        }

        /// <summary>
        /// Returned as the same list object, not a copy, so callers that change it change the
        /// container's data. Unlike the single points, it has no fallback and may be empty.
        /// </summary>
        [via.attribute.DataMember]
        private System.Collections.Generic.List<via.GameObjectRef> Battle41MoveTargets = new System.Collections.Generic.List<via.GameObjectRef>();
        public System.Collections.Generic.List<via.GameObjectRef> battle41MoveTargets
        {
            get
            {
                return Battle41MoveTargets;
            }
        }
    }
}
