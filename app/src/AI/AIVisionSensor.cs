/*
 * Gives an AI owner a cone-shaped field of view that detects beacon-carrying objects and decides
 * when each one counts as seen. Every frame, update drops nodes whose target or beacon is gone and
 * advances per-node timers using the in-view flags already stored on each node. Once per
 * _IntervalSec it re-tests every watched node with checkInsight and scans GroupFlags objects
 * through addInsight. A node becomes sensed after staying in view long enough, and is then filed
 * as a target or a wander point. Targets expire after a time unseen and are kept sorted nearest
 * first. doAwake must run first, because it assigns _CurrentParam, resolves the eye joints and
 * starts the interval timer.
 */
using app.Collision;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using via;
using attribute = via.attribute;

namespace app.AI
{
    [via.attribute.UpdateOrder(0)]
    [via.attribute.MenuCategory("Behavior/AI/")]
    public class AIVisionSensor : AISensor, IDrawDebugText
    {


        /// <summary>
        /// One tuning set. The _Param default and the named _Params alternatives are chosen between
        /// by changeParam. SensibleDistance is compared squared against DistanceSq. SensibleTimeSec
        /// is the dwell time before a node is sensed. UnSensibleTimeSec is the out-of-view time
        /// after which a sensed node may be dropped. TargetLifeSec is how long an unsensed node
        /// stays in _TargetList.
        /// </summary>
        [System.Serializable]
        private class Param
        {
            public bool IsDebugDisp = true;

            /// <summary>
            /// Matched exactly by changeParam.
            /// </summary>
            public string Name = "";

            [attribute.Slider(0.0, 360.0)]
            public float SensibleAngleDeg = 60.0f;
            public float SensibleDistance = 30f;
            public float SensibleTimeSec = 1f;
            public float UnSensibleTimeSec = 3f;
            public float TargetLifeSec = 10f;

            public DistanceRate DistanceRate = new DistanceRate();
            public SubParam SubParam = new SubParam();
            public AbsoluteDetectionParam AbsoluteDetectionParam = new AbsoluteDetectionParam();
        }

        /// <summary>
        /// A second, wider cone with a longer dwell time. When rotation is yaw-only, its apex moves
        /// OffsetZ along the facing direction, so the default -0.8 puts it 0.8 behind the eye.
        /// </summary>
        [System.Serializable]
        private class SubParam
        {
            public bool IsEnable;
            public float OffsetZ = -0.8f;
            [attribute.Slider(0.0, 360.0)]
            public float SensibleAngleDeg = 90.0f;
            public float SensibleTimeSec = 3.0f;
        }

        /// <summary>
        /// A facing-independent zone around the owner: a vertical band plus an XZ radius. With
        /// SensebleTimeSec at its default of 0, a node in the zone is sensed on the first frame the
        /// zone flag is set.
        /// </summary>
        [System.Serializable]
        private class AbsoluteDetectionParam
        {
            public bool IsEnable;
            public float SensebleTimeSec;
            public float Radius = 1f;
            public float Height = 2f;
            public float RootOffsetY = -0.1f;
        }

        /// <summary>
        /// When enabled, scales dwell times by a curve sampled at distance/SensibleDistance (see
        /// calcSensibleTimeSec).
        /// </summary>
        private class DistanceRate
        {
            public bool IsEnable;

            [attribute.CurveEdit(5.0, 0.0, 1.0, 0.0)]
            public AnimationCurve DistanceInfluenceCurve = new AnimationCurve();
        }

        /// <summary>
        /// Only objects in this group are scanned for new beacons.
        /// </summary>
        private GroupFlag GroupFlags = GroupFlag.Player;

        /// <summary>
        /// Sensed, non-wander-point nodes, sorted nearest first at the end of update. These are the
        /// same node objects as in _InsightList, so timer and flag changes made there show up here
        /// too.
        /// </summary>
        private List<VisionNode> _TargetList = new List<VisionNode>();
        /// <summary>
        /// Nodes under observation. Entries leave only through clear, replacement in senseDirect,
        /// or pruning when the target or beacon becomes null.
        /// </summary>
        private List<VisionNode> _InsightList = new List<VisionNode>();
        /// <summary>
        /// Sensed wander-point nodes, each added once per isSame match. Only clear removes them.
        /// </summary>
        private List<VisionNode> _SensedWanderPointList = new List<VisionNode>();
        public IEnumerable<VisionNode> SensedWanderPoints
        { get { return _SensedWanderPointList; } }


        /// <summary>
        /// Eye joint resolved from _SearchHeadJoint. It supplies both position and facing unless
        /// SearchTranslation or SearchRotation overrides them.
        /// </summary>
        private Joint _SearchHead;
        /// <summary>
        /// When true, the front test uses only the yaw angle searchZ instead of the full transform
        /// or joint orientation.
        /// </summary>
        [attribute.DataMember]
        private bool RotationFreezeXZ;

        /// <summary>
        /// Period for the flag re-test and the object scan. Between ticks, flags keep their last
        /// values while timers still advance every frame.
        /// </summary>
        [attribute.DataMember]
        private float _IntervalSec = 0.5f;
        private TinyTimer _IntervalTimer = new TinyTimer();

        [attribute.DataMember]
        [attribute.TextEnumSelector("JointNames")]
        private string _SearchHeadJoint = "Head";

        /// <summary>
        /// Setting the field directly does not resolve the joint until doAwake; the
        /// searchTranslationJoint property resolves it at once.
        /// </summary>
        [attribute.DataMember]
        [attribute.TextEnumSelector("JointNames")]
        [attribute.Description("位置だけこのジョイントから取得します")]
        public string SearchTranslationJoint = "";
        private Joint SearchTranslation;

        [attribute.DataMember]
        [attribute.TextEnumSelector("JointNames")]
        [attribute.Description("回転だけこのジョイントから取得します")]
        public string SearchRotationJoint = "";
        private Joint SearchRotation;
        [attribute.BrowsableAttribute(false), attribute.IgnoreDataMember]
        public string[] JointNames = HumanJoint.Name.All;


        [attribute.DataMember]
        private Param _Param = new Param();

        [attribute.DataMember]
        private List<Param> _Params = new List<Param>();
        /// <summary>
        /// Active parameter set, used through getParam. It is null until doAwake.
        /// </summary>
        private Param _CurrentParam;

        /// <summary>
        /// Added to both the owner's and the target's position whenever no joint or beacon gives a
        /// better point: 1.4 units up by default.
        /// </summary>
        private vec3 DefaultOffsetPos = new vec3(0, 1.4f, 0);


        public string searchTranslationJoint
        {
            get { return SearchTranslationJoint; }
            set
            {
                SearchTranslationJoint = value;
                // Resolves the joint immediately, so GameObject must already be available.
                SearchTranslation = GameObject.Transform.getJointByName(value);
            }
        }

        public string searchRotationJoint
        {
            get { return SearchRotationJoint; }
            set
            {
                SearchRotationJoint = value;
                SearchRotation = GameObject.Transform.getJointByName(value);
            }
        }

        private bool rotationFreezeXZ { get { return RotationFreezeXZ; } }

        /// <summary>
        /// Set true in doAwake. While false, update still prunes dead nodes but freezes all timers
        /// and sensing.
        /// </summary>
        public bool isUpdatableVision
        {
            get; set;
        }

        public vec3 defaultOffsetPos
        {
            get { return DefaultOffsetPos; }
            set { DefaultOffsetPos = value; }
        }

        /// <summary>
        /// Drops every node, so all timers and sensed state are lost.
        /// </summary>
        public override void clear()
        {
            _TargetList.Clear();
            _InsightList.Clear();
            _SensedWanderPointList.Clear();
        }

        /// <summary>
        /// The Find on the next lines decides the result: the first _Params entry whose Name equals
        /// name, or _Param when none matches.
        /// </summary>
        public override void changeParam(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                _CurrentParam = _Param;
            }

            Param param = _Params.Find(p => p.Name == name);
            _CurrentParam = param ?? _Param;
        }

        /// <summary>
        /// Linear scan using isNewerThan. Returns null when disabled or when the list is empty.
        /// </summary>
        public VisionNode findNewestNode()
        {
            if (!isEnable())
            {
                return null;
            }

            VisionNode newestNode = null;
            _TargetList.ForEach(node =>
            {
                if (newestNode == null || node.isNewerThan(newestNode))
                {
                    newestNode = node;
                }
            });
            return newestNode;
        }

        public VisionNode findNode(GameObject target)
        {
            if (!isEnable())
            {
                return null;
            }

            return _TargetList.Find(node => node.Target == target);
        }

        /// <summary>
        /// Because update sorts _TargetList by distance, this is the nearest sensed node as of the
        /// last sort.
        /// </summary>
        public VisionNode findSensedNearNode()
        {
            if (!isEnable())
            {
                return null;
            }

            return _TargetList.Find(node => node.IsSensed);
        }

        public VisionNode findNewestInsightNode()
        {
            if (!isEnable())
            {
                return null;
            }

            VisionNode newestNode = null;
            _InsightList.ForEach(node =>
            {
                if (newestNode == null || node.isNewerThan(newestNode))
                {
                    newestNode = node;
                }
            });
            return newestNode;
        }

        public VisionNode findInsightNode(GameObject target)
        {
            if (!isEnable())
            {
                return null;
            }

            return _InsightList.Find(node => node.Target == target);
        }

        /// <summary>
        /// Returns true when nothing blocks the line from the eye to the target. castRay reports a
        /// hit, so its result is inverted. The eye starts as the offset transform position, then
        /// the head joint, then the translation joint, with later ones winning.
        /// </summary>
        public bool checkRay(VisionNode node)
        {
            Transform me = GameObject.Transform;
            vec3 sensePos = me.Position + DefaultOffsetPos;
            if (_SearchHead != null)
            {
                sensePos = _SearchHead.Position;
            }
            if (SearchTranslation != null)
            {
                sensePos = SearchTranslation.Position;
            }

            vec3 targetPos = node.Target.Transform.Position + DefaultOffsetPos;
            if (node.Beacon != null)
            {
                targetPos = node.Beacon.Base;
            }

            if (SingletonBehavior<CollisionSystem>.Instance.castRay(sensePos, targetPos,
                    CollisionSystem.Filter.EffectCheckVision, true))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Marks a target sensed at once, bypassing cones and timers. The target must carry an
        /// AIVisionBeacon. All flags are set true, but the next interval tick recomputes them
        /// through checkInsight.
        /// </summary>
        public void senseDirect(GameObject target)
        {
            if (target == null)
            {
                return;
            }
            AIVisionBeacon beacon = target.getComponent<AIVisionBeacon>();
            if (beacon == null)
            {
                return;
            }

            VisionNode newNode = new VisionNode()
            {
                Target = target,
                Beacon = beacon,
                IsSensed = true,
                IsInsight = true,
                IsInsightSub = true,
                IsInAbsoluteRange = true,
                DistanceSq = MathEx.distanceSq(GameObject, target),
                LastSensedPosition = target.Transform.Position,
                LastSensedRotation = target.Transform.Rotation,
                LastSensedBeaconPosition = beacon.Base
            };


            // Removing any isSame node before adding keeps a single node per target in both lists.
            _InsightList.RemoveAll(n => n.isSame(newNode));
            _TargetList.RemoveAll(n => n.isSame(newNode));

            _InsightList.Add(newNode);
            _TargetList.Add(newNode);
        }

        /// <summary>
        /// Needs _CurrentParam, which doAwake assigns.
        /// </summary>
        public float getCurrentVisionSensibleTimeSec()
        {
            return _CurrentParam.SensibleTimeSec;
        }

        /// <summary>
        /// The sub-cone time applies only when the sub cone is enabled and the node is inside it
        /// but outside the main cone.
        /// </summary>
        public float getCurrentVisionSensibleTimeSec(VisionNode node)
        {
            if (!_CurrentParam.SubParam.IsEnable)
            {
                return getCurrentVisionSensibleTimeSec();
            }

            if (!node.IsInsight && node.IsInsightSub)
            {
                return _CurrentParam.SubParam.SensibleTimeSec;
            }

            return getCurrentVisionSensibleTimeSec();
        }

        protected override void doAwake()
        {
            base.doAwake();

            // Repeating count-up timer that gates the interval work in update.
            _IntervalTimer.set(_IntervalSec, true, TinyTimer.Mode.Up);

            Joint joint = GameObject.Transform.getJointByName(_SearchHeadJoint);
            if (joint != null)
            {
                _SearchHead = joint;
            }

            // Explicit translation and rotation joints are resolved after the head, and
            // checkInsight gives them priority over it.
            if (!string.IsNullOrEmpty(searchTranslationJoint))
            {
                SearchTranslation = joint = GameObject.Transform.getJointByName(searchTranslationJoint);
            }

            if (!string.IsNullOrEmpty(searchRotationJoint))
            {
                SearchRotation = joint = GameObject.Transform.getJointByName(searchRotationJoint);
            }

            _CurrentParam = _Param;
            isUpdatableVision = true;
        }


        public override void update()
        {
            base.update();

            if (IsStop)
            {
                return;
            }

            // Pruning runs before the isEnable check, so dead references are dropped even while
            // the sensor is disabled.
            _TargetList.RemoveAll(node => node.Target == null || node.Beacon == null);
            _InsightList.RemoveAll(node => node.Target == null || node.Beacon == null);

            if (!isEnable())
            {
                return;
            }

            if (!isUpdatableVision)
            {
                return;
            }

            // Each of the main, sub and absolute timers counts only while its own flag is set.
            // OutsightElapsedSec counts only while all three are false.
            _InsightList.ForEach(node =>
            {
                node.DistanceSq = MathEx.distanceSq(GameObject, node.Target);
                // 視野角カウント
                if (node.IsInsight || node.IsInsightSub || node.IsInAbsoluteRange)
                {
                    if (node.IsInsight)
                        node.InsightElapsedSec += Application.ElapsedSecond;
                    else
                        node.InsightElapsedSec = 0;

                    if (node.IsInsightSub)
                        node.InsightSubElapsedSec += Application.ElapsedSecond;
                    else
                        node.InsightSubElapsedSec = 0;

                    if (node.IsInAbsoluteRange)
                        node.InAbsoluteRangeElapsedSec += Application.ElapsedSecond;
                    else
                        node.InAbsoluteRangeElapsedSec = 0;

                    node.OutsightElapsedSec = 0;
                }
                else
                {
                    // All three in-view timers reset here, because none of the flags is set.
                    node.InAbsoluteRangeElapsedSec = 0;
                    node.InsightElapsedSec = 0;
                    node.InsightSubElapsedSec = 0;
                    node.OutsightElapsedSec += Application.ElapsedSecond;
                }
            });



            // Re-tests existing nodes before scanning, so nodes created by addInsight in this tick
            // are not tested twice.
            if (_IntervalTimer.checkUpdate(true))
            {
                _InsightList.ForEach(node =>
                {
                    checkInsight(node, out node.IsInsight, out node.IsInsightSub, out node.IsInAbsoluteRange);
                });

                // findObjectList may return null, which skips the scan.
                List<GameObject> objects = SingletonBehavior<ObjectManager>.Instance.findObjectList(GroupFlags);
                if (objects != null)
                {
                    objects.ForEach(obj =>
                    {
                        // getComponent may return null; addInsight ignores a null beacon.
                        addInsight(obj.getComponent<AIVisionBeacon>());
                    });
                }

            }


            // A sensed node is lost only after UnSensibleTimeSec out of view and a blocked ray.
            // With a clear line it stays sensed even outside every cone. For example, with the
            // default 3 s, a node out of view for 3.2 s behind a wall loses IsSensed.
            _InsightList.ForEach(node =>
            {
                if (node.IsSensed)
                {
                    if (node.OutsightElapsedSec >= getParam(node).UnSensibleTimeSec)
                    {
                        if (!checkRay(node))
                        {
                            node.IsSensed = false;
                        }
                    }
                }
                else
                {
                    if (node.IsInsight || node.IsInsightSub)
                    {
                        // Example: SensibleTimeSec 1 with DistanceRate off means 1 s of
                        // accumulated main-cone time. Because flags change only on interval ticks,
                        // that is counted from the tick that set IsInsight.
                        if (node.InsightElapsedSec >= calcSensibleTimeSec(node, getParam(node).SensibleTimeSec))
                        {
                            node.IsSensed = true;
                        }
                        if (node.InsightSubElapsedSec >= calcSensibleTimeSec(node, getParam(node).SubParam.SensibleTimeSec))
                        {
                            node.IsSensed = true;
                        }
                    }

                    // Whether the zone counts is gated by _CurrentParam, while the threshold comes
                    // from getParam.
                    if (_CurrentParam.AbsoluteDetectionParam.IsEnable)
                    {
                        if (node.IsInAbsoluteRange)
                        {
                            if (node.InAbsoluteRangeElapsedSec >= getParam(node).AbsoluteDetectionParam.SensebleTimeSec)
                            {
                                node.IsSensed = true;
                            }
                        }
                    }
                }

                // While sensed, the last-known pose and beacon position refresh every frame, and
                // LastSensedElapsedSec stays 0.
                if (node.IsSensed)
                {
                    node.SensedElapsedSec += Application.ElapsedSecond;
                    node.LastSensedElapsedSec = 0f;
                    node.LastSensedPosition = node.Target.Transform.Position;
                    node.LastSensedRotation = node.Target.Transform.Rotation;
                    node.LastSensedBeaconPosition = node.Beacon.Base;

                    // Wander points are filed separately and never enter _TargetList through this
                    // path.
                    if (node.Beacon.Type == AIVisionBeacon.VisionType.WanderPoint)
                    {
                        if (!_SensedWanderPointList.Exists(n => n.isSame(node)))
                        {
                            _SensedWanderPointList.Add(node);
                        }
                    }
                    else
                    {
                        if (!_TargetList.Exists(n => n.isSame(node)))
                        {
                            _TargetList.Add(node);
                        }
                    }
                }
                else
                {
                    node.SensedElapsedSec = 0;
                    node.LastSensedElapsedSec += Application.ElapsedSecond;
                }
            });

            // Expiry example: with TargetLifeSec 10, a node unsensed for 10 s leaves _TargetList
            // but stays in _InsightList and can be re-added later.
            _TargetList.RemoveAll(node => !node.IsSensed && node.LastSensedElapsedSec >= getParam(node).TargetLifeSec);

            // Ascending DistanceSq, so index 0 is the nearest.
            _TargetList.Sort((x, y) => x.DistanceSq >= y.DistanceSq ? 1 : -1);
        }

        protected override bool isEnable()
        {
            return base.isEnable();
        }

        private void updateAfter()
        {
            _TargetList.RemoveAll(node => !node.IsSensed && node.LastSensedElapsedSec > getParam(node).TargetLifeSec);
        }

        /// <summary>
        /// Returns true only when at least one of the three flags is set and the ray is clear; a
        /// blocked ray clears all three. The beacon, active and distance checks come first and
        /// return false with every flag off.
        /// </summary>
        private bool checkInsight(VisionNode node, out bool insight, out bool insightsub, out bool inabsoluterange)
        {
            insight = false;
            insightsub = false;
            inabsoluterange = false;

            AIVisionBeacon beacon = node.Beacon;
            if (beacon == null)
            {
                return false;
            }

            if (!beacon.Active)
            {
                return false;
            }

            // Example: SensibleDistance 30 gives a limit of 900, so a DistanceSq of 950 fails.
            // This gate applies to the absolute zone as well.
            if (node.DistanceSq > MathEx.sq(getParam(node).SensibleDistance))
            {
                return false;
            }

            Transform me = GameObject.Transform;
            // Eye position and yaw: the owner transform plus offset, then the head joint, then the
            // translation and rotation joints, each later one overriding.
            vec3 searchPos = GameObject.Transform.Position + DefaultOffsetPos;
            float searchZ = 0f;
            searchZ = MathEx.xzAngleDeg(me.AxisZ);
            if (_SearchHead != null)
            {
                searchPos = _SearchHead.Position;
                searchZ = MathEx.xzAngleDeg(quaternion.getDirection(_SearchHead.Rotation));
            }
            if (SearchTranslation != null)
            {
                searchPos = SearchTranslation.Position;
            }
            if (SearchRotation != null)
            {
                searchZ = MathEx.xzAngleDeg(quaternion.getDirection(SearchRotation.Rotation));
            }

            // The beacon is non-null past the first check, so the beacon's Base is the point
            // actually used.
            vec3 targetPos = node.Target.Transform.Position + DefaultOffsetPos;
            if (node.Beacon != null)
            {
                targetPos = node.Beacon.Base;
            }

            // Yaw-only test when rotation is frozen or a rotation joint exists. Otherwise the head
            // joint's own orientation is used, or failing that the owner transform's.
            if (rotationFreezeXZ || SearchRotation)
            {
                if (MathEx.isFrontDeg(searchPos, targetPos, searchZ, getParam(node).SensibleAngleDeg))
                {
                    insight = true;
                }
            }
            else if (_SearchHead)
            {
                if (MathEx.isFrontDeg(_SearchHead, targetPos, getParam(node).SensibleAngleDeg))
                {
                    insight = true;
                }
            }
            else if (MathEx.isFrontDeg(me, targetPos, getParam(node).SensibleAngleDeg))
            {
                insight = true;
            }

            SubParam subParam = getParam(node).SubParam;
            if (subParam.IsEnable)
            {
                if (rotationFreezeXZ || SearchRotation)
                {
                    // Rotates about the owner's up axis by searchZ to get the facing direction,
                    // then shifts the apex by OffsetZ along it.
                    Quaternion temp = quaternion.makeRotationAxis(me.AxisY, searchZ);
                    vec3 dir = quaternion.getDirection(temp);
                    vec3 newSenseBasePos = searchPos + dir * subParam.OffsetZ;

                    if (MathEx.isFrontDeg(newSenseBasePos, targetPos, searchZ, subParam.SensibleAngleDeg))
                    {
                        insightsub = true;
                    }
                }
                else if (_SearchHead)
                {
                    if (MathEx.isFrontDeg(_SearchHead, targetPos, subParam.SensibleAngleDeg))
                    {
                        insightsub = true;
                    }
                }
                else if (MathEx.isFrontDeg(me, targetPos, subParam.SensibleAngleDeg))
                {
                    insightsub = true;
                }
            }

            // The zone flag is computed even when AbsoluteDetectionParam.IsEnable is false. It
            // then keeps the node's timers running without ever triggering sensing.
            AbsoluteDetectionParam absoluteParam = getParam(node).AbsoluteDetectionParam;
            {
                // 高さ感知範囲
                vec3 guestPos = node.Target.Transform.Position;
                // Example with owner y = 0 and defaults: the band runs from -0.1 to 1.9, tested on
                // the target's root position.
                float upperBound = me.Position.y + absoluteParam.RootOffsetY;
                float lowerBound = me.Position.y + absoluteParam.Height + absoluteParam.RootOffsetY;
                if (guestPos.y >= upperBound && guestPos.y <= lowerBound)
                {
                    // 半径感知範囲
                    float dist = MathEx.distanceXZSq(me.Position, node.Target.Transform.Position);
                    // Example: Radius 1 gives a limit of 1; a target 0.8 away in XZ gives 0.64 and
                    // is in range.
                    if (dist < MathEx.sq(absoluteParam.Radius))
                    {
                        inabsoluterange = true;
                    }
                }
            }

            // すべて失敗なら即制御を返す
            if (!insight && !insightsub && !inabsoluterange)
            {
                return false;
            }

            // The ray is cast only when some flag is set, and it runs from the eye to the target
            // point chosen above.
            CollisionSystem.HitResult hitResult = new CollisionSystem.HitResult();
            if (SingletonBehavior<CollisionSystem>.Instance.castRay(searchPos, targetPos, ref hitResult,
                    CollisionSystem.Filter.EffectCheckVision, true))
            {
                insight = false;
                insightsub = false;
                inabsoluterange = false;
                return false;
            }

            return true;

        }

        /// <summary>
        /// Example: at distance 15 with SensibleDistance 30, the ratio is 0.5. If the curve gives
        /// 0.4 there, a 1 s dwell becomes 0.4 s. The ratio is clamped to 0..1 before sampling.
        /// </summary>
        private float calcSensibleTimeSec(VisionNode node, float sensibleTimeSec)
        {
            if (getParam(node).DistanceRate.IsEnable)
            {
                float ratio = MathEx.clamp01(math.sqrt(node.DistanceSq) / getParam(node).SensibleDistance);
                ratio = getParam(node).DistanceRate.DistanceInfluenceCurve.evaluate(ratio);
                sensibleTimeSec *= ratio;
                return sensibleTimeSec;
            }
            return sensibleTimeSec;
        }

        /// <summary>
        /// Returns true whether or not a node is added. Nodes are created only for beacons not
        /// already known and only kept when checkInsight passes, so an unseen object gets no node
        /// until a later tick finds it in view.
        /// </summary>
        private bool addInsight(AIVisionBeacon beacon)
        {
            if (beacon == null)
            {
                return false;
            }

            GameObject target = beacon.GameObject;

            if (_TargetList.Exists(n => n.isSame(target, beacon)))
            {
                // 追跡成功ターゲットに登録されてたらもういい
                return false;
            }

            if (_InsightList.Exists(n => n.isSame(target, beacon)))
            {
                // 捜索リストにずっといたらもういい
                return false;
            }

            VisionNode newNode = new VisionNode()
            {
                Target = target,
                Beacon = beacon,
                DistanceSq = MathEx.distanceSq(GameObject, target)
            };

            if (!checkInsight(newNode, out newNode.IsInsight, out newNode.IsInsightSub, out newNode.IsInAbsoluteRange))
            {
                return true;
            }

            _InsightList.Add(newNode);


            return true;
        }

        /// <summary>
        /// Returns _CurrentParam for every node.
        /// </summary>
        private Param getParam(VisionNode node)
        {
            AIVisionBeacon.VisionType type = node.Beacon.Type;

            return _CurrentParam;
        }

        public bool forceDrawDebugText { get { return IsDebugDisp; } }
        public virtual void drawDebugText(ref int x, ref int y)
        {
        }
    }


}
