/*
 * Drives the post-process color-cube blend target from two sources: per-Type blend requests kept
 * in BlendRequest, and a keyable PostControlData block that overrides them while BeginBlend is
 * set. Callers fill request slots with setBlendRequest or clearBlendRequest. Each lateUpdate,
 * applyData starts at most one blend on the LDRColorCorrect taken from the object's LDRPostProcess
 * at awake. After the first request-driven blend, no new blend starts until the component's
 * ColorCubeBlendRate reaches 1, so requests made in the meantime wait in their slots instead of
 * interrupting.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.render;
using MathEx = via.math;

namespace app
{
    public class ColorCorrectController : DoomsBehavior
    {
        /// <summary>
        /// Marks an empty request slot or an unset current target; applyData skips slots that hold
        /// it.
        /// </summary>
        private const uint InvalidIndex = uint.MaxValue;
        [DataMember]
        private uint DefaultBlendTargetIndex = 1u;
        /// <summary>
        /// Last target index handed to beginBlend, compared against so a blend toward the cube
        /// already chosen is not restarted.
        /// </summary>
        private uint CurrentBlendTargetIndex = ColorCorrectController.InvalidIndex;
        /// <summary>
        /// Until the first request-driven blend starts, applyData does not wait for a running blend
        /// to finish.
        /// </summary>
        private bool FirstBlend = true;
        [DataMember]
        private List<ColorCorrectController.BlendInfo> BlendInfos = new List<ColorCorrectController.BlendInfo>();
        /// <summary>
        /// One slot per Type value, indexed by (int)Type and created in doAwake, so setBlendRequest
        /// and clearBlendRequest need doAwake to have run.
        /// </summary>
        private List<ColorCorrectController.BlendInfo> BlendRequest = new List<ColorCorrectController.BlendInfo>();
        [VolatileDataMember]
        [KeyableAttribute]
        [Browsable(false)]
        private ColorCorrectController.PostTimelineControlData PostControlData = new ColorCorrectController.PostTimelineControlData();
        private LDRColorCorrect ColorCorrect;

        protected override void doAwake()
        {
            base.doAwake();
            this.gatherComponents();
            // Enum order sets slot order and therefore priority in applyData: Damage (0) is
            // checked before Zone (1).
            foreach (object value in Enum.GetValues(typeof (ColorCorrectController.Type)))
                this.BlendRequest.Add(new ColorCorrectController.BlendInfo());
            // Gives the Zone slot a starting target with a very short blend; if the behavior is
            // disabled here the request is skipped and Zone stays empty.
            this.setBlendRequest(ColorCorrectController.Type.Zone, this.DefaultBlendTargetIndex, 0.01f);
        }

        public override void lateUpdate()
        {
            base.lateUpdate();
            this.applyData();
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();
            this.releaseComponents();
        }

        public void resetControl()
        {
            this.PostControlData.BeginBlend = false;
        }

        /// <summary>
        /// Overwrites the slot for this type; applyData picks it up on a later lateUpdate, and only
        /// once any running blend completes.
        /// </summary>
        public void setBlendRequest(ColorCorrectController.Type type, uint blendTargetIndex, float blendSec = 1f)
        {
            if (!this.Enabled)
                return;
            this.BlendRequest[(int) type].BlendTargetIndex = blendTargetIndex;
            this.BlendRequest[(int) type].BlendSec = blendSec;
        }

        public void setBlendRequest(ColorCorrectController.Type type, string name)
        {
            if (!this.Enabled)
                return;
            // Takes the first BlendInfos entry with this Name; an unknown name leaves the slot
            // unchanged.
            ColorCorrectController.BlendInfo blendInfo = this.BlendInfos.Find(i => i.Name == name);
            if (blendInfo == null)
                return;
            this.BlendRequest[(int) type].BlendTargetIndex = blendInfo.BlendTargetIndex;
            this.BlendRequest[(int) type].BlendSec = blendInfo.BlendSec;
        }

        public void clearBlendRequest(ColorCorrectController.Type type)
        {
            if (!this.Enabled)
                return;
            // Empties the slot so a lower-priority one can take over, e.g. clearing Damage lets
            // the Zone target apply on a later frame.
            this.BlendRequest[(int) type].BlendTargetIndex = ColorCorrectController.InvalidIndex;
            this.BlendRequest[(int) type].BlendSec = 1f;
        }

        private void gatherComponents()
        {
            LDRPostProcess component = this.GameObject.getComponent<LDRPostProcess>();
            if (!(component != null))
                return;
            this.ColorCorrect = component.ColorCorrect;
        }

        private void releaseComponents()
        {
            this.ColorCorrect = null;
        }

        private void applyData()
        {
            // The threshold sits just under 1, so after the first blend a new one begins only once
            // ColorCubeBlendRate has reached full.
            if (this.ColorCorrect == null || (!this.FirstBlend && (double) this.ColorCorrect.ColorCubeBlendRate < 0.999999940395355))
                return;
            // While BeginBlend is true the timeline override wins over every request slot.
            if (this.PostControlData.BeginBlend)
            {
                // Starts only when the keyed target differs from the current one, so holding
                // BeginBlend does not restart the blend every frame.
                if ((int) this.PostControlData.BlendTargetIndex != (int) this.CurrentBlendTargetIndex)
                {
                    this.ColorCorrect.BlendRate = this.PostControlData.BlendRate;
                    this.ColorCorrect.BlendTargetIndex = this.CurrentBlendTargetIndex = this.PostControlData.BlendTargetIndex;
                    this.ColorCorrect.beginBlend();
                }
            }
            else
            {
                // Walks slots in priority order; the first usable slot decides this frame and the
                // loop returns even if its target is already current, so a set Damage slot hides
                // Zone. Example: Damage 3, Zone 1, current 1 starts a blend to 3; once Damage is
                // cleared, Zone 1 is chosen.
                foreach (ColorCorrectController.BlendInfo blendInfo in this.BlendRequest)
                {
                    // A slot pointing at or past the cube element count is passed over and the
                    // next slot is tried.
                    if (blendInfo.BlendTargetIndex != ColorCorrectController.InvalidIndex && blendInfo.BlendTargetIndex < this.ColorCorrect.getColorCubeElementCount())
                    {
                        // With the color-correct component disabled the slot still wins, but no
                        // blend starts and the current index is kept, so the blend is tried again
                        // on later frames.
                        if ((int) blendInfo.BlendTargetIndex != (int) this.CurrentBlendTargetIndex && this.ColorCorrect.Enabled)
                        {
                            this.ColorCorrect.BlendTargetIndex = blendInfo.BlendTargetIndex;
                            this.ColorCorrect.BlendRate = blendInfo.BlendSec;
                            this.ColorCorrect.beginBlend();
                            this.CurrentBlendTargetIndex = blendInfo.BlendTargetIndex;
                            this.FirstBlend = false;
                        }
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Named preset of a target index and blend value, found by name in setBlendRequest; the
        /// same type holds each request slot.
        /// </summary>
        public class BlendInfo
        {
            public string Name = string.Empty;
            public uint BlendTargetIndex = ColorCorrectController.InvalidIndex;
            public float BlendSec = 1f;
        }

        /// <summary>
        /// Keyframed values read by the timeline override path in applyData.
        /// </summary>
        public class PostTimelineControlData
        {
            [Keyable]
            public bool BeginBlend = false;
            [Keyable]
            public float BlendRate = 1f;
            [Keyable]
            public uint BlendTargetIndex = 1;
        }

        public enum Type
        {
            Damage,
            Zone,
        }
    }
}
