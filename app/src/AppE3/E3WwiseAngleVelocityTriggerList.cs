/*
 * Fires Wwise triggers when the object's orientation changes fast enough between updates. Each
 * update measures how far the negated Z axis moved since the previous update, keeps only the axes
 * enabled in JointAxis, and stores the length in Velocity. Once the cool timer has run out and
 * while IsActive is set, it triggers the highest threshold that Velocity exceeds, or every
 * exceeded one when WholeTrigger is set. It then restarts the timer from AntiRepeatingTimer.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.wwise;
using app;

namespace AppE3
{
    public class E3WwiseAngleVelocityTriggerList : Behavior
    {
        public List<WwiseTwistAngleTriggerParam> TriggerParam = new List<WwiseTwistAngleTriggerParam>();
        public JointAxis JointAxis = new JointAxis();

        public bool IsActive = false;
        [DescriptionAttribute("繰り返しを抑制するタイマーの時間的な長さ")]
        public float AntiRepeatingTimer = 0.0f;
        [DescriptionAttribute("閾値を超えたときにすべてのトリガーを発生させるかどうか")]
        public bool WholeTrigger = false;

        private WwiseContainerApp WwiseContainer;
        private vec3 PrevVec;
        private float CoolTimer;

        [ReadOnly(true)]
        public float Velocity = 0.0f;

        public override void awake()
        {
            WwiseContainer = GameObject.getComponent<WwiseContainerApp>();
            PrevVec = -GameObject.Transform.AxisZ;
            TriggerParam.Sort(ParamSort);
        }

        /// <summary>
        /// Orders by Threshold, largest first. For example, thresholds 0.1, 0.5 and 0.2 sort to
        /// 0.5, 0.2, 0.1, so with Velocity 0.3 the loop skips 0.5 and fires 0.2.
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
            PrevVec = -GameObject.Transform.AxisZ;

            // Suppresses triggers for the first second; until then each update only refreshes
            // PrevVec.
            CoolTimer = 1.0f;
        }

        public override void update()
        {
            //ポーズ中なら何もしない
            if (E3PauseManager.CurrentInstance != null && E3PauseManager.CurrentInstance.IsPause)
            {
                // A paused update leaves PrevVec as it is, so the first update after a pause
                // measures the change across the whole pause.
                return;
            }

            if (WwiseContainer == null)
            {
                return;
            }

            vec3 curVec = -GameObject.Transform.AxisZ;
            vec3 axis = curVec - PrevVec;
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
            // A per-update difference of direction vectors, not scaled by elapsed time.
            Velocity = vector.length(axis);
            if (CoolTimer > 0f)
            {
                CoolTimer -= Application.ElapsedSecond;
                PrevVec = curVec;
                return;
            }

            if (!IsActive)
            {
                PrevVec = curVec;
                return;
            }

            for (int i = 0; i < TriggerParam.Count; i++)
            {
                if (Velocity > TriggerParam[i].Threshold)
                {
                    WwiseContainer.trigger(TriggerParam[i].TriggerId, GameObject);
                    CoolTimer = AntiRepeatingTimer;
                    if (!WholeTrigger) { break; }
                }
            }
            PrevVec = curVec;
        }
    }
}
