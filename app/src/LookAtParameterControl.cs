/*
 * Switches look-at joint settings while tagged sections of a motion play. Each MotionTagLink maps
 * a tag name to a list of joint settings. doStart registers a handler with
 * GameEventActionController. When that handler runs, it hashes the tag names into the parameter's
 * hash list and sets Enter and Exit delegates that look up the link by the firing tag's hash.
 * Enter pushes the link's settings into LookAt, and Exit resets LookAt's table if IsEndReset is
 * set.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using app;
using via.motion;
using via.hid;

namespace app
{
    /// <summary>
    /// モーション内容からルックアト情報を変更する
    /// 
    /// １モーションで複数のルックアトパターンが設定できる
    /// なので、一つのルックアトセッティングで全体のルックアトをあてていく
    /// </summary>
    [UpdateOrder(0)]
    public class LookAtParameterControl : DoomsBehavior
    {
        private LookAt LookAt;
        public List<MotionTagLink> motionTagLinkList
        {
            get { return MotionTagLinkList; }
        }

        [DataMember()]
        List<MotionTagLink> MotionTagLinkList = new List<MotionTagLink>();

        //================================================================
        public class MotionTagLink
        {
            /// <summary>
            /// Hash of MotionTag, written when processLookAtParameterControl runs; it is 0 until
            /// then.
            /// </summary>
            uint TagHash;        // タグID
            public uint tagHash
            {
                get { return TagHash; }
                set { TagHash = value; }
            }
            public string MotionTag = "";
            public bool IsEndReset = true;
            public List<LookAt.JointInfo> JointInfoList = new List<LookAt.JointInfo>();

        }

        //================================================================
        protected override void doStart()
        {
            base.doStart();

            LookAt = GameObject.getComponent<LookAt>();

            // There is no null check, so both LookAt and GameEventActionController must be on the
            // same game object.
            GameEventActionController gameEventActionController = GameObject.getComponent<GameEventActionController>();
            gameEventActionController.addProcess(processLookAtParameterControl);
        }

        //================================================================
        /// <summary>
        /// ルックアトタグ処理
        /// </summary>
        /// <param name="param"></param>
        private void processLookAtParameterControl(MotionDelegate.AddTagHandlerParam param)
        {

            foreach (var link in motionTagLinkList)
            {
                // Links with an empty tag are not registered and keep their previous hash.
                if (!string.IsNullOrEmpty(link.MotionTag))
                {
                    link.tagHash = MotionDelegate.makeHash(link.MotionTag);
                    param.Hashes.Add(link.tagHash);
                }
            }



            param.Enter = delegate (MotionDelegate.HandlerArg arg)
            {
                // Find returns the first link with a matching hash, so when two links share a tag
                // only the first one's settings apply.
                MotionTagLink getLink = motionTagLinkList.Find(c => c.tagHash == arg.TagHash);

                if (getLink != null)
                {
                    foreach (var a in getLink.JointInfoList)
                    {
                        LookAt.setJointInfo(a);
                    }
                }
            };




            param.Exit = delegate (MotionDelegate.HandlerArg arg)
            {
                MotionTagLink getLink = motionTagLinkList.Find(c => c.tagHash == arg.TagHash);
                // Links with IsEndReset false leave their settings in place after the tag ends.
                if (getLink != null && getLink.IsEndReset ) LookAt.resetJointInfoTbl();
            };



        }

    }


}
