/*
 * Humanoid ragdoll built on RagdollController, naming nineteen bodies and grouping the two arms
 * into limbs. At start it creates one body-type modifier and one keyframe-controller modifier per
 * limb group and applies the inspector start flags. It also fills a KeyframeControllerComponent
 * gain table and registers a sequence track that can switch to the motor-dead state. Requests to
 * disable body parts are recorded in DisablePartsList and replayed on the update after a ragdoll
 * start. Update also ramps motor strength, and hits are scaled by ImpulseGain before the base
 * class applies them.
 */
using via;
using via.attribute;
using via.havok;
using System.Collections.Generic;

namespace app.Havok
{
    public class RagdollCharacter : RagdollController
    {
        // Parts
        public enum PartsId
        {
            Hip,
            R_Thigh,
            R_Shin,
            R_Foot,
            L_Thigh,
            L_Shin,
            L_Foot,
            Waist,
            Chest,
            R_Shoulder,
            R_UpperArm,
            R_Forearm,
            R_Hand,
            L_Shoulder,
            L_UpperArm,
            L_Forearm,
            L_Hand,
            Neck,
            Head,
        }
        /// <summary>
        /// Indexed by PartsId value, so the order must match the enum exactly. disablePartsUnder
        /// and execDisablePartsList both look names up this way.
        /// </summary>
        string[] PartsName =
        {
            "ragdoll_Hip",
            "ragdoll_R_Thigh",
            "ragdoll_R_Shin",
            "ragdoll_R_Foot",
            "ragdoll_L_Thigh",
            "ragdoll_L_Shin",
            "ragdoll_L_Foot",
            "ragdoll_Waist",
            "ragdoll_Chest",
            "ragdoll_R_Shoulder",
            "ragdoll_R_UpperArm",
            "ragdoll_R_Forearm",
            "ragdoll_R_Hand",
            "ragdoll_L_Shoulder",
            "ragdoll_L_UpperArm",
            "ragdoll_L_Forearm",
            "ragdoll_L_Hand",
            "ragdoll_Neck",
            "ragdoll_Head",
        };
        /// <summary>
        /// Each row is one limb, selected by index in setLimbRagdoll. The row count decides how
        /// many per-limb modifiers doStart builds; two rows give two.
        /// </summary>
        string[][] LimbGroup =
        {
            new string[] { "ragdoll_R_UpperArm", "ragdoll_R_Forearm", "ragdoll_R_Hand" },
            new string[] { "ragdoll_L_UpperArm", "ragdoll_L_Forearm", "ragdoll_L_Hand" },
        };
        BodyTypeModifier[] ModTypeParts;
        RagdollControllerModifier[] ModKeyframeControllerParts;
        /// <summary>
        /// PartsId values passed to disableBodyUnder. doStart clears the list, so entries added
        /// before it are dropped.
        /// </summary>
        List<int> DisablePartsList = new List<int>();

        /// <summary>
        /// Multiplies every hit vector before the base class uses it; at 10, a vector of length 0.5
        /// becomes 5.
        /// </summary>
        public float ImpulseGain = 10f;

        BodyTypeModifier ModTypeDead;

        [DataMember] bool IsStartRagdollLive;
        [DataMember] bool IsStartRagdollDead;
        [DataMember] bool IsStartMotor;
        [DataMember] bool IsStartMotorDead;
        [IgnoreDataMember] public bool IsDebugRagdollLive;
        [IgnoreDataMember] public bool IsDebugRagdollDead;
        [IgnoreDataMember] public bool IsDebugMotor;
        [IgnoreDataMember] public bool IsDebugMotorDead;
        [IgnoreDataMember] public int DebugPartsDisableNo = -1;
        [IgnoreDataMember] public int DebugLimbRagdollNo = -1;

        /// <summary>
        /// Set by the first setLimbRagdoll call, which switches the whole ragdoll to keyframed
        /// bodies. reStart clears it, so the next limb call sets the ragdoll up again.
        /// </summary>
        bool IsRagdollParts;
        /// <summary>
        /// Seconds over which startMotorDead ramps motor strength. A value of zero or less applies
        /// full strength (1) to every body at once.
        /// </summary>
        public float BlendMotorTimeMax = 2f;
        bool IsBlendMotor;
        float BlendMotorTimer;
        /// <summary>
        /// Cap for the ramped strength. With the defaults, the cap is reached at 1 s (0.5 × 2 s)
        /// and held until the 2 s ramp ends.
        /// </summary>
        public float MotorStrengthMax = 0.5f;

        protected override void doStart()
        {
            base.doStart();

            // ModPartsType
            int count = LimbGroup.Length;
            ModTypeParts = new BodyTypeModifier[count];
            ModKeyframeControllerParts = new RagdollControllerModifier[count];
            // For each limb, body names are resolved to ragdoll body ids once. Both of that limb's
            // modifiers then target the same ids in the same order.
            for (int i = 0; i < count; i++)
            {
                List<int> id = new List<int>();
                for (int j = 0; j < LimbGroup[i].Length; j++)
                {
                    int j_id = Ragdoll.getBodyByName(LimbGroup[i][j]);
                    id.Add(j_id);
                }
                uint t = (uint)id.Count;
                // BodyType
                ModTypeParts[i] = new BodyTypeModifier();
                ModTypeParts[i].setupRagdoll(Ragdoll);
                ModTypeParts[i].setTargetIdCount(t);
                for (int j = 0; j < t; j++)
                {
                    ModTypeParts[i].TargetId[j] = id[j];
                }

                ModTypeDead = new BodyTypeModifier();
                ModTypeDead.setupRagdoll(Ragdoll);

                // Controller
                ModKeyframeControllerParts[i] = new RagdollControllerModifier();
                ModKeyframeControllerParts[i].setupRagdoll(Ragdoll);
                ModKeyframeControllerParts[i].setMode(RagdollControllerModifier.Mode.KeyFrameController);

                // Strength slots and target ids are sized alike and filled pairwise. Every limb
                // body starts at keyframe strength 0.
                ModKeyframeControllerParts[i].setControlelrStrengthCount(t);
                ModKeyframeControllerParts[i].setTargetIdCount(t);
                for (int j = 0; j < t; j++)
                {
                    ModKeyframeControllerParts[i].TargetId[j] = id[j];
                    ModKeyframeControllerParts[i].setControllerStrength((uint)j, 0f);
                }
            }

            // The flags are checked in this order, and each call re-runs initRagdoll. If several
            // flags are set, the last one decides overlapping settings such as the layer.
            if (IsStartRagdollLive)
            {
                startRagdollLive();
            }
            if (IsStartRagdollDead)
            {
                startRagdollDead();
            }
            if (IsStartMotor)
            {
                startMotor();
            }
            if (IsStartMotorDead)
            {
                startMotorDead();
            }

            DisablePartsList.Clear();

            setupKeyframeControllerComponent();

            // Adds the track that may call startMotorDead when the sequence turns a controller on
            // while both were off.
            HavokRagdollDeadTracks tracks = new HavokRagdollDeadTracks();
            tracks.setupRagdoll(Ragdoll);
            Ragdoll.addTrack(tracks);
        }
        public override void update()
        {
            // Replays all recorded part disables once, on the first update after a start or a
            // deferred disablePartsUnder, and then clears the flag. The list itself is kept, so
            // each later start replays the same parts.
            if (IsRagdollNext)
            {
                execDisablePartsList();
                IsRagdollNext = false;
            }

            base.update();

            updateBlendMotor();
        }
        public override void doHitRay(Hit hit)
        {
            // The scaled vector is what base.doHitRay hands on to setVector. The resulting impulse
            // or velocity is therefore ImpulseGain times the hit's vector.
            hit.Vector *= ImpulseGain;
            base.doHitRay(hit);
        }
        public override void doHitSphere(Hit hit)
        {
            hit.Vector *= ImpulseGain;
            base.doHitSphere(hit);
        }

        public override void reStart()
        {
            // Resets limb and motor-ramp state on top of the base reset. IsRagdollNext and
            // DisablePartsList are left as they are.
            base.reStart();

            // Parts
            IsRagdollParts = false;

            // Blend
            IsBlendMotor = false;
            BlendMotorTimer = 0f;
        }

        public void setLimbRagdoll(int limbNo)
        {
            // Only the upper bound is checked, so the caller must pass a non-negative index.
            if (limbNo >= LimbGroup.Length)
            {
                return;
            }

            // The first limb call makes every body keyframed on the RagdollDead layer, at keyframe
            // strength 1. Each call then switches only the chosen limb's bodies to Inertia and
            // requests that limb's keyframe modifier, whose per-body strengths doStart set to 0.
            if (IsRagdollParts == false)
            {
                initRagdoll(HavokSystem.Layer.RagdollDead, BodyTypeModifier.BodyType.Keyframed);

                initKeyframe(true, 1f);
                IsRagdollParts = true;
            }

            ModTypeParts[limbNo].setBodyType(BodyTypeModifier.BodyType.Inertia);
            ModTypeParts[limbNo].request();

            ModKeyframeControllerParts[limbNo].request();
        }
        public void disablePartsUnder(PartsId id, bool isStart=false)
        {
            int partsId = (int)id;
            if (partsId >= PartsName.Length)
            {
                return;
            }

            // With isStart false, the bodies are disabled now, and a null Ragdoll returns before
            // anything is recorded. With isStart true, the disable waits for the next update. Both
            // paths record the part, so every later start disables it again.
            if (isStart == false)
            {
                if (Ragdoll == null)
                {
                    return;
                }
                Ragdoll.disableBodyUnder((uint)Ragdoll.getBodyByName(PartsName[partsId]));
            }
            else
            {
                IsRagdollNext = true;
            }

            DisablePartsList.Add(partsId);
        }

        /// <summary>
        /// Set by the start methods and by deferred disablePartsUnder calls; update reads and
        /// clears it before base.update runs.
        /// </summary>
        bool IsRagdollNext;

        public override void startRagdoll()
        {
            base.startRagdoll();

            IsRagdollNext = true;
        }
        public void startRagdollLive()
        {
            initRagdoll(HavokSystem.Layer.RagdollLive, BodyTypeModifier.BodyType.Inertia);

            initKeyframe(true, 1f);

            IsRagdollNext = true;
        }
        public void startRagdollDead()
        {
            initRagdoll(HavokSystem.Layer.RagdollDead, BodyTypeModifier.BodyType.Inertia);

            initKeyframe(true, 1f);

            IsRagdollNext = true;
        }
        /// <summary>
        /// Activates physics on the Ragdoll layer with keyframe control off and motor control on at
        /// strength 0 for every body.
        /// </summary>
        public void startMotor()
        {
            initRagdoll(HavokSystem.Layer.Ragdoll, BodyTypeModifier.BodyType.Inertia);

            initKeyframe(false, 0f);
            initMotor(true, 0f);
        }
        /// <summary>
        /// Snaps the bodies to the joint pose, then starts the motor strength ramp. When physics
        /// was inactive, initRagdoll already requested initTransform, so the transform is requested
        /// twice.
        /// </summary>
        public void startMotorDead()
        {
            initRagdoll(HavokSystem.Layer.RagdollDead, BodyTypeModifier.BodyType.Inertia);

            initTransform();

            initBlendMotor();
        }


        protected void initBlendMotor()
        {
            if (BlendMotorTimeMax > 0f)
            {
                IsBlendMotor = true;
                BlendMotorTimer = 0f;
            }
            else
            {
                for (uint i = 0; i < Ragdoll.BodyNum; i++)
                {
                    Ragdoll.setMotorControllerStrength(i, 1f);
                }
            }
        }
        protected void updateBlendMotor()
        {
            if (IsBlendMotor == false)
            {
                return;
            }

            BlendMotorTimer += Application.ElapsedSecond;

            for (uint i = 0; i < Ragdoll.BodyNum; i++)
            {
                // Example with the defaults (cap 0.5, 2 s): at 0.6 s the strength is min(0.5, 0.3)
                // = 0.3, and from 1 s on it stays at 0.5.
                float strength = math.min(MotorStrengthMax, BlendMotorTimer / BlendMotorTimeMax);
                Ragdoll.setMotorControllerStrength(i, strength);
            }

            // The ramp stops on the first frame after BlendMotorTimeMax is passed, and the last
            // written strength stays in place.
            if (BlendMotorTimer > BlendMotorTimeMax)
            {
                IsBlendMotor = false;
            }
        }

        private void execDisablePartsList()
        {
            foreach (var partsId in DisablePartsList)
            {
                // Each replay looks the name up again and passes every recorded part, including
                // parts already disabled.
                Ragdoll.disableBodyUnder((uint)Ragdoll.getBodyByName(PartsName[partsId]));
            }
        }
        private void setupKeyframeControllerComponent()
        {
            var kc = GameObject.getComponent<KeyframeControllerComponent>();
            if (kc == null)
            {
                return;
            }
            // One entry per ragdoll body, in PartsName order. Chest, arms, shoulders, neck and
            // head also cap position linear and angular velocity at 0.01, while hip, legs and
            // waist leave those fields unset.
            KeyframeControllerComponent.KeyframeControlData[] data = new KeyframeControllerComponent.KeyframeControlData[]{
                new KeyframeControllerComponent.KeyframeControlData { BodyName = "ragdoll_Hip", HierarchyGain = 0.3f, VelocityGain = 0.6f },
                new KeyframeControllerComponent.KeyframeControlData { BodyName = "ragdoll_R_Thigh", HierarchyGain = 0.6f, VelocityGain = 1f },
                new KeyframeControllerComponent.KeyframeControlData { BodyName = "ragdoll_R_Shin", HierarchyGain = 0.6f, VelocityGain = 1f },
                new KeyframeControllerComponent.KeyframeControlData { BodyName = "ragdoll_R_Foot", HierarchyGain = 0.6f, VelocityGain = 1f },
                new KeyframeControllerComponent.KeyframeControlData { BodyName = "ragdoll_L_Thigh", HierarchyGain = 0.6f, VelocityGain = 1f },
                new KeyframeControllerComponent.KeyframeControlData { BodyName = "ragdoll_L_Shin", HierarchyGain = 0.6f, VelocityGain = 1f },
                new KeyframeControllerComponent.KeyframeControlData { BodyName = "ragdoll_L_Foot", HierarchyGain = 0.6f, VelocityGain = 1f },
                new KeyframeControllerComponent.KeyframeControlData { BodyName = "ragdoll_Waist", HierarchyGain = 0.6f, VelocityGain = 0.4f },
                new KeyframeControllerComponent.KeyframeControlData { BodyName = "ragdoll_Chest", HierarchyGain = 0.6f, VelocityGain = 0.3f, PositionMaxLinearVelocity = 0.01f, PositionMaxAngularVelocity = 0.01f },
                new KeyframeControllerComponent.KeyframeControlData { BodyName = "ragdoll_R_Shoulder", HierarchyGain = 0.5f, VelocityGain = 0.4f, PositionMaxLinearVelocity = 0.01f, PositionMaxAngularVelocity = 0.01f },
                new KeyframeControllerComponent.KeyframeControlData { BodyName = "ragdoll_R_UpperArm", HierarchyGain = 0.6f, VelocityGain = 0.4f, PositionMaxLinearVelocity = 0.01f, PositionMaxAngularVelocity = 0.01f },
                new KeyframeControllerComponent.KeyframeControlData { BodyName = "ragdoll_R_Forearm", HierarchyGain = 0.8f, VelocityGain = 0.3f, PositionMaxLinearVelocity = 0.01f, PositionMaxAngularVelocity = 0.01f },
                new KeyframeControllerComponent.KeyframeControlData { BodyName = "ragdoll_R_Hand", HierarchyGain = 1f, VelocityGain = 0.2f, PositionMaxLinearVelocity = 0.01f, PositionMaxAngularVelocity = 0.01f },
                new KeyframeControllerComponent.KeyframeControlData { BodyName = "ragdoll_L_Shoulder", HierarchyGain = 0.5f, VelocityGain = 0.4f, PositionMaxLinearVelocity = 0.01f, PositionMaxAngularVelocity = 0.01f },
                new KeyframeControllerComponent.KeyframeControlData { BodyName = "ragdoll_L_UpperArm", HierarchyGain = 0.6f, VelocityGain = 0.4f, PositionMaxLinearVelocity = 0.01f, PositionMaxAngularVelocity = 0.01f },
                new KeyframeControllerComponent.KeyframeControlData { BodyName = "ragdoll_L_Forearm", HierarchyGain = 0.8f, VelocityGain = 0.3f, PositionMaxLinearVelocity = 0.01f, PositionMaxAngularVelocity = 0.01f },
                new KeyframeControllerComponent.KeyframeControlData { BodyName = "ragdoll_L_Hand", HierarchyGain = 1f, VelocityGain = 0.2f, PositionMaxLinearVelocity = 0.01f, PositionMaxAngularVelocity = 0.01f },
                new KeyframeControllerComponent.KeyframeControlData { BodyName = "ragdoll_Neck", HierarchyGain = 0.5f, VelocityGain = 0.3f, PositionMaxLinearVelocity = 0.01f, PositionMaxAngularVelocity = 0.01f },
                new KeyframeControllerComponent.KeyframeControlData { BodyName = "ragdoll_Head", HierarchyGain = 0.7f, VelocityGain = 0.3f, PositionMaxLinearVelocity = 0.01f, PositionMaxAngularVelocity = 0.01f },
            };
            // The component's array is sized first, and then entries are copied into it by index.
            kc.setDataCount((uint)data.Length);
            for (int i = 0; i < data.Length; i++)
            {
                kc.Data[i] = data[i];
            }
        }

        /// <summary>
        /// Sequence track that starts the motor-dead state after the base update when the track has
        /// enabled the keyframe or motor controller and the ragdoll had both switched off.
        /// </summary>
        class HavokRagdollDeadTracks : HavokRagdollControllerTracks
        {
            public override void updateSequence(int layer, int track)
            {
                // Read before base.updateSequence, so it reflects the controller state before this
                // track applies its values.
                bool IsStop = Ragdoll.KeyframeControllerEnable == false && Ragdoll.MotorControllerEnable == false;
                base.updateSequence(layer, track);

                if (Ragdoll == null)
                {
                    return;
                }

                if (KeyframeCongrollerEnable || MotorCongrollerEnable)
                {
                    if (IsStop)
                    {
                        var controller = Ragdoll.GameObject.getComponent<RagdollCharacter>();
                        controller.startMotorDead();
                    }
                }
            }
        }
    }
}
