/*
 * Keeps a ranked list of attention entries for the owning character and picks the current one from
 * it. doStart seeds the list with the configured characters and keeps the first marker zone it
 * finds. Every update counts down disable timers, ages entries flagged for kill and drops them
 * after 30 seconds. Only when IntervalTimer's checkUpdate passes does updateInternal run: it adds
 * newly found zone markers, scores every entry by angle, distance range and a line-of-sight ray,
 * sorts by score and stores findHighLevel's pick as Memory.currentAttention.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;


namespace app
{
    /// @brief 注意機能を実装するコントローラクラス
    /// @details 注意するべき対象を常時情報更新し、注目対象をメモリする。
    public class AttentionController : DoomsBehavior
    {
        [DataMember]
        [Description("デバッグ描画するか")]
        bool IsDebugDraw = false;

        [DataMember]
        [Description("マーカー用パラメータ")]
        private AttentionMarkerParam MarkerParam = new AttentionMarkerParam();

        [DataMember]
        [Description("キャラクター用パラメータ")]
        private List<AttentionCharacterParam> CharaParamList = new List<AttentionCharacterParam>();

        /// <summary>
        /// When true, a marker whose AttentionOwner is set to some other object keeps a score of 0
        /// for this character.
        /// </summary>
        [DataMember]
        [Description("他のキャラが見ている所は見ない")]
        private bool NotLookOtherCharacterLookMarker = false;


        /// @brief 注意記憶関係のクラス
        /// @details 関数置き場。
        private AttentionMemory Memory = new AttentionMemory();

        public AttentionMemory memory { get { return Memory; } }

        private LookAtMarkerZone LookAtMarkerZone;
        private TinyTimer IntervalTimer = new TinyTimer();

        // 初期化
        protected override void doAwake()
        {
            base.doAwake();
            // Gates updateInternal: the scoring pass runs only when checkUpdate passes, while
            // timer countdown and removal run on every update.
            IntervalTimer.set(1.0f, false, TinyTimer.Mode.Up);
        }

        /// @brief Start
        protected override void doStart()
        {
            base.doStart();
            var mgr = SingletonBehavior<ObjectManager>.Instance;
            var markerZones = mgr.getBehaviorList<LookAtMarkerZone>(ObjectManager.ListType.LookAtMarkerZone);

            if (markerZones != null && markerZones.Count > 0)
            {
                // Only the first zone is used; with none, updateInternal returns at once, so no
                // scoring happens and currentAttention is not set here.
                LookAtMarkerZone = markerZones[0];
            }

            foreach(var objectData in CharaParamList)
            {
                GameObject gameObject = new GameObject();
                // A fresh GameObject is passed by ref, and an entry is added below only if the
                // reference is non-null after this call.
                GameManager.getCharacter(objectData.ObjectID, ref gameObject);
                // Groups other than Player and Enemy keep this Player default.
                Attention.Type type = Attention.Type.Player;
                if (objectData.ObjectID.group == Group.Player) type = Attention.Type.Player;
                else if (objectData.ObjectID.group == Group.Enemy) type = Attention.Type.Enemy;

                if (gameObject != null)
                {
                    Memory.list.Add(
                        new Attention(objectData)
                        {
                            target = gameObject,
                            targetType = type
                        });
                }
            }
        }
        
        /// @brief 更新は独自に行う
        public override void update()
        {
            //　エリアが無効になったデータを削除していこう
            Memory.list.ForEach(a =>
            {
                if(a.disableTimer > 0)
                {
                    // The timer can end below zero; isEnable only checks for a value of 0 or less.
                    a.disableTimer -= via.Application.ElapsedSecond;
                }

                if(a.isKill)
                {
                    a.killTimer += via.Application.ElapsedSecond;
                }
                else
                {
                    // Resetting here means an entry that was un-flagged starts its 30 second count
                    // from zero if it is flagged again.
                    a.killTimer = 0;
                }
            });

            Memory.list.RemoveAll(a => 
            {
                if(a.isKill == false)
                {
                    return false;
                }

                // killTimer sums ElapsedSecond, so an entry is removed only after staying flagged
                // for 30 seconds in a row; a marker that re-enters the zone in time is kept.
                if(a.killTimer < 30)
                {
                    return false;
                }
                return true;
            });

            if (IntervalTimer.checkUpdate(true) == false)
            {
                return;
            }

            updateInternal();
        }

        private void updateInternal()
        {

            if (LookAtMarkerZone == null)
            {
                return;
            }

            List<LookAtMarker> currentAreaMarkers = LookAtMarkerZone.findMarkers(GameObject);

            if (currentAreaMarkers != null)
            {
                foreach(var marker in currentAreaMarkers)
                {
                    // Markers already in the list, matched by target object, are skipped, so each
                    // marker has at most one entry; a new entry's parameters combine MarkerParam
                    // with the marker itself.
                    if (Memory.list.Exists(a => a.target == marker.GameObject) == false)
                    {
                        Memory.list.Add(new Attention(new AttentionMarkerParam(MarkerParam, marker))
                        {
                            target = marker.GameObject,
                            targetType = Attention.Type.Marker,
                        });
                    }
                }
            }

            Memory.list.ForEach(a =>
            {
                // Cleared first so any entry that is disabled, filtered or occluded ends this pass
                // with a score of 0.
                a.currentLevel = 0;

                // Disabled entries return before the zone check, so their isKill flag stays as it
                // was until they are enabled again.
                if (a.isEnable == false)
                {
                    return;
                }

                if (a.targetType == Attention.Type.Marker)
                {
                    // Markers outside the current zone are flagged for kill, including when the
                    // zone lookup returns no list.
                    if (currentAreaMarkers == null || currentAreaMarkers.Exists(p => p.GameObject == a.target) == false)
                    {
                        a.isKill = true;
                        return;
                    }
                    else
                    {
                        a.isKill = false;
                    }

                    var targetMarker = a.target.getComponent<LookAtMarker>();
                    if(NotLookOtherCharacterLookMarker)
                    {
                        if(a.marker.AttentionOwner != null)
                        {
                            if(a.marker.AttentionOwner != GameObject)
                            {
                                // キャラ視点では Attention が無効
                                return;
                            }
                        }
                    }

                    // 後ろ
                    if (MathEx.isBackDeg(GameObject.Transform, targetMarker.GameObject.Transform.Position, 360 - a.param.limitAngle))
                    {
                        // isBackDeg receives 360 minus limitAngle, e.g. limitAngle 120 gives 240;
                        // when it reports the marker as behind, the score stays 0.
                        return;
                    }

                    float dist = MathEx.distanceXZ(GameObject, targetMarker.GameObject);
                    if (a.inRange(dist) == false)
                    {
                        return;
                    }

                    var head = GameObject.Transform.getJointByHash(HumanJoint.Hash.Head);
                    var markerPos = targetMarker.GameObject.Transform.Position;
                    // The ray ends 0.1 above the marker position; castRay returning true counts as
                    // a blocked view and leaves the score at 0.
                    markerPos.y += 0.1f;
                    if (SingletonBehavior<app.Collision.CollisionSystem>.Instance.castRay(head.Position, markerPos, app.Collision.CollisionSystem.Filter.EffectCheckVision, false))
                    {
                        return;
                    }

                    // calcCurrentLevel scales param.level linearly with distance: with distanceMin
                    // 2, distanceMax 10 and level 1, a distance of 6 gives 1 - 4/8 = 0.5.
                    a.currentLevel = a.calcCurrentLevel(dist);
                }
                else
                {
                    var go = a.target;

                    // 後ろ
                    if (MathEx.isBackDeg(GameObject.Transform, go.Transform.Position, 360 - a.param.limitAngle))
                    {
                        return;
                    }

                    float dist = MathEx.distanceXZ(GameObject, go);
                    if (a.inRange(dist) == false)
                    {
                        return;
                    }

                    var head = GameObject.Transform.getJointByHash(HumanJoint.Hash.Head);
                    var goHead = go.Transform.getJointByHash(HumanJoint.Hash.Head);
                    // Unlike markers, characters are checked with a ray from this object's head
                    // joint to the target's head joint.
                    if (SingletonBehavior<app.Collision.CollisionSystem>.Instance.castRay(head.Position, goHead.Position, app.Collision.CollisionSystem.Filter.EffectCheckVision, false))
                    {
                        return;
                    }

                    a.currentLevel = a.calcCurrentLevel(dist);
                }

            });

            // Sorts in descending order of currentLevel; the difference is scaled by 100 and
            // truncated to int, so levels closer than 0.01 compare as equal, e.g. 0.505 and 0.5
            // give (int)0.5 = 0.
            Memory.list.Sort((x, y) => (int)((y.currentLevel - x.currentLevel) * 100));

            // findHighLevel runs on the list that was just sorted.
            Memory.currentAttention = Memory.findHighLevel();
        }
    }
}
