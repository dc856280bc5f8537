/*
 * Uses the same trigger scheme as the angle-velocity list but is driven by the object's position:
 * Velocity is the length of the position change since the previous update, limited to the axes
 * enabled in JointAxis. Once the cool timer has run out and IsActive is set, it fires the highest
 * threshold exceeded in the list, which awake sorts by descending Threshold, or every exceeded one
 * with WholeTrigger. AntiRepeatingTimer then restarts the cool timer.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.wwise;
using app;

namespace AppE3
{
    public class E3WwiseVelocityTriggerList : Behavior
    {
        public List<WwiseTwistAngleTriggerParam> TriggerParam = new List<WwiseTwistAngleTriggerParam>();
        public JointAxis JointAxis = new JointAxis();

        public bool IsActive = false;
        [DescriptionAttribute("繰り返しを抑制するタイマーの時間的な長さ")]
        public float AntiRepeatingTimer = 0.0f;
        [DescriptionAttribute("閾値を超えたときにすべてのトリガーを発生させるかどうか")]
        public bool WholeTrigger = false;

        private WwiseContainerApp WwiseContainer;
        private vec3 PrevPos;
        private float CoolTimer;

        [ReadOnly(true)]
        public float Velocity = 0.0f;

        public override void awake()
        {
            WwiseContainer = GameObject.getComponent<WwiseContainerApp>();
            PrevPos = GameObject.Transform.Position;
            TriggerParam.Sort(ParamSort);
        }

        /// <summary>
        /// Descending by Threshold: a negative difference returns 1, which places the smaller value
        /// later.
        /// </summary>
        public int ParamSort(WwiseTwistAngleTriggerParam t1, WwiseTwistAngleTriggerParam t2)
        {
            float d = t1.Threshold - t2.Threshold;
            if (d < 0) { return 1; }
            if (d > 0) { return -1; }
            return 0;
        }

        public override void start()
        {
            PrevPos = -GameObject.Transform.AxisZ;

            // While this one-second timer runs, update only stores the current position in
            // PrevPos, so the first threshold test compares two real positions.
            CoolTimer = 1.0f;
        }

        public override void update()
        {
            //ポーズ中なら何もしない
            if (E3PauseManager.CurrentInstance != null && E3PauseManager.CurrentInstance.IsPause)
            {
                return;
            }

            if (WwiseContainer == null)
            {
                return;
            }

            vec3 curPos = GameObject.Transform.Position;
            vec3 axis = curPos - PrevPos;
            if (!JointAxis.X)
            {
                axis.x = 0f;
            }
            if (!JointAxis.Y)
            {
                axis.y = 0f;
            }
            if (!JointAxis.Z)
            {
                axis.z = 0f;
            }
            // Distance per update, not per second, so the same motion gives a larger value at
            // lower frame rates.
            Velocity = vector.length(axis);
            if (CoolTimer > 0f)
            {
                CoolTimer -= Application.ElapsedSecond;
                PrevPos = curPos;
                return;
            }

            if (!IsActive)
            {
                PrevPos = curPos;
                return;
            }

            for (int i = 0; i < TriggerParam.Count; i++)
            {
                if (Velocity > TriggerParam[i].Threshold)
                {
                    WwiseContainer.trigger(TriggerParam[i].TriggerId, GameObject);
                    // Any fired trigger restarts the timer. With AntiRepeatingTimer at 0, the next
                    // update can fire again.
                    CoolTimer = AntiRepeatingTimer;
                    if (!WholeTrigger) { break; }
                }
            }
            PrevPos = curPos;
        }
    }
}
