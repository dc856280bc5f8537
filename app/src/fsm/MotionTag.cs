/*
 * Adds a named tag to a motion layer through MotionDelegateTagManager once per run: start finds
 * the manager on the owner, or on a MotionJackFsm's target, hashes Tag and registers addTag as a
 * gather handler for the layer taken from arg.HandleID.
 */
using System;
using via;
using via.attribute;
using via.fsm;
using via.motion;

namespace app.fsm
{
    /// <summary>
    /// モーションタグ
    /// </summary>
    [DisplayName("appFsm.MotionTag")]
    [FsmDisplayName("MotionTag Tag={Tag}")]
    class MotionTag : via.fsm.Action
    {
        [DataMember]
        private string Tag;

        /// <summary>
        /// False without a tag manager or with an empty Tag, in which case no handler is
        /// registered.
        /// </summary>
        private bool IsValid
        {
            get
            {
                if (TagManager == null) return false;
                if (string.IsNullOrEmpty(Tag)) return false;
                return true;
            }
        }

        private uint TagHash;
        private int Layer;
        private MotionDelegateTagManager TagManager;
        private MotionDelegateTagManager.HandlerID HandlerID;

        public override void start(ActionArg arg)
        {
            GameObject own = arg.OwnerGameObject;
            Component it = arg.OwnerComponent;
            // For a MotionJackFsm owner the tag goes to the object it drives, and start stops if
            // that is null.
            if (it is MotionJackFsm)
            {
                MotionJackFsm jack = (it as MotionJackFsm);
                own = jack.TargetGameObject;
                if (own == null) return;
            }
            TagManager = own.getComponent<MotionDelegateTagManager>();
            TagHash = str.makeHash(Tag);
            Layer = (int)arg.HandleID;

            if (IsValid)
            {
                HandlerID = TagManager.addGatherTagHandler(Layer, addTag);
            }
        }

        public override void update(ActionArg arg)
        {
        }

        public override void end(ActionArg arg)
        {
            cleanup();
        }

        private void addTag(int layer)
        {
            TagManager.addTag(layer, TagHash, Tag, typeof(MotionTag));
            // Unregisters after the first add, so the tag is added at most once per start.
            cleanup();
        }

        private void cleanup()
        {
            // Guarded so the second cleanup call, from end after addTag, does nothing.
            if (TagManager != null)
            {
                TagManager.removeGatherTagHandler(HandlerID);
                HandlerID = null;
                TagManager = null;
            }
        }
    }
}
