/*
 * Chooses which enabled child target an object should look at, and reports that target's position
 * plus an offset. While active, each late update ages every target's stored positions. It then
 * issues one path-existence query at a time, from this object to a target in round-robin order.
 * Every UpdateLoolAtTargetTime seconds it rescores the targets that currently have a path. Each
 * query callback advances the round-robin here and also updates the queried target's positions.
 * Selection walks priorities from high to low, scores each target by distance and by how rarely
 * its direction has been chosen, and records the choice so that repeated directions score lower.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace app.AI
{
    [via.attribute.UpdateOrder(10)]
    public class AILookAtAgent : DoomsUpdater
    {
        /// <summary>
        /// If a query gets no callback for more than this many late updates, updateAgentTarget
        /// abandons it and moves on.
        /// </summary>
        private const uint ThreashouldInsuranceFrameCount = 60;

        //方向
        public enum Direction
        {
            Front,
            FrontLeft,
            FrontRight,
            Left,
            Right,
            BackLeft,
            BackRight,
            FrontLittleLeft,
            FrontLittleRight,
            FrontLargeLeft,
            FrontLargeRight,
        }
        //方向の選択回数の合計がこれを超えた場合はリセットする
        private static readonly uint ThreashouldResetDirectionCount = 1073741823;

        //距離
        public enum Distance
        {
            Near,
            Middle,
            Far,
        }

        //どちらの座標を見るか
        public enum PositionType
        {
            CurrentAgentPos,    //実行時にコンポーネントに指定されたGameObjectの座標
            QueryAgentPos,  //Agentの座標でQueryが成功した時点の座標
            QueryNodePos,   //NodeがAgentの位置にもっとも近くて、なおかつY軸の位置をnodeの位置に補正した座標
            BlendQueryPos,  //Queryが成功した時点でAgentがBonにいた場合はNodeのY軸を使用する、BoneじゃなかったらY軸はAgentのままにする座標
        }

        //プライオリティ
        public enum Priority
        {
            Low,
            Normal,
            High,
        }

        private AITaskUpdater TaskUpdater = new AITaskUpdater();
        private List<AILookAtAgentTarget> AgentList = null;
        private AINavigationHelper Navigation = null;
        private bool IsActive;
        public bool isActive
        {
            get => IsActive;
            private set => IsActive = value;
        }
        /// <summary>
        /// True from doQuery until a callback or the frame limit calls finishQuery; while it is
        /// true, no new query is issued.
        /// </summary>
        private bool IsQuery = false;
        private AILookAtAgentTarget CurrentLookAtTarget = null;
        /// <summary>
        /// Holds one counter per Direction value, all zero after doAwake. calcScore reads the
        /// counters and recordSelect adds to them.
        /// </summary>
        private Dictionary<Direction, uint> DictDirectionSelectCount = null;
        private Direction OldSelectDirection = Direction.Front;
        /// <summary>
        /// How many times in a row the last chosen direction has repeated; this is added to that
        /// direction's count as a bonus.
        /// </summary>
        private uint ContinuitySelectCount = 0;

        //Agentへの座標取得用
        private uint UpdateFrameCount = 0;
        private int QueryIdx = 0;
        [via.attribute.Description("このフレーム毎にAgentTargetを一つ選択して更新する")]
        [via.attribute.Slider(1, 10)]
        [via.attribute.DataMember]
        private uint UpdateAgentTargetFrame = 5;

        //LookAt先の決定用
        [via.attribute.Description("この秒数毎にどのAgentTargetをLookAtの対象にするかを更新する")]
        [via.attribute.Slider(0.1, 3)]
        [via.attribute.DataMember]
        private float UpdateLoolAtTargetTime = 0.9f;
        private float UpdateTargetTimeCount = 0;

        //EachAgentTargetからTargetScoreを計算し比較する比率係数
        [via.attribute.Description("【AgentTarget選択用の係数】そのDirectionのAgentTargetを選択した回数")]
        [via.attribute.DataMember]
        private float CoefDirectionCount = 2.0f;
        [via.attribute.Description("【AgentTarget選択用の係数】そのAgentTargetのDistance")]
        [via.attribute.DataMember]
        private float CoefDistance = 1.0f;
        [via.attribute.Description("連続して同じDirectionが選択された場合に、回数カウントにボーナスを加えるか")]
        [via.attribute.DataMember]
        private bool IsUseContinuitySelectBonus = true;

        //PathQuery用
        private via.navigation.FilterSet MyFilterSet = null;
        private int MyFilterIndex = -1;
        private via.navigation.PathQueryInfo MyPathQueryInfo = null;
        [via.attribute.DataMember]
        private NavigationPathQueryInfoData MyPathQueryInfoData = new NavigationPathQueryInfoData();


        [via.attribute.Description("AgentTargetからのPosition取得方法")]
        [via.attribute.DataMember]
        private PositionType Type = PositionType.BlendQueryPos;
        [via.attribute.Description("AgentTargetから取得した座標に加えるOffset")]
        [via.attribute.DataMember]
        private via.vec3 LookAtOffset = new via.vec3(0.0f, 1.5f, 0.0f);

        /// <summary>
        /// Reversed in doAwake so that getAgent visits High, then Normal, then Low.
        /// </summary>
        System.Array PriorityArray = null;

        [via.attribute.DataMember]
        private bool IsDebugDraw = false;
        [via.attribute.DataMember]
        private bool IsDebugDrawEditUpdate = false;

        protected override void doAwake()
        {
            base.doAwake();

            this.Navigation = new AINavigationHelper(this);
            this.TaskUpdater.addTask(this.Navigation);

            var dictDirectionSelectCount = new Dictionary<Direction, uint>();
            var enumDirection = Enum.GetValues(typeof(Direction));
            if (enumDirection != null)
            {
                foreach (var direction in enumDirection)
                {
                    dictDirectionSelectCount.Add((Direction)direction, 0);
                }
            }
            if (dictDirectionSelectCount != null && dictDirectionSelectCount.Count > 0)
            {
                this.DictDirectionSelectCount = dictDirectionSelectCount;
            }

            this.PriorityArray = Enum.GetValues(typeof(Priority));
            Array.Reverse(this.PriorityArray);
        }

        protected override void doStart()
        {
            base.doStart();

            //アタッチされているAgent設定コンポーネントを取得
            var childComps = Util.getComponentsInChildren<AILookAtAgentTarget>(this.GameObject);
            // Only components whose isEnable is true at start are kept. If none are, AgentList
            // stays null and doLateUpdate returns at once.
            if (childComps != null && childComps.Length > 0)
            {
                var enabledTargets = new List<AILookAtAgentTarget>();
                foreach (var comp in childComps)
                {
                    if (comp.isEnable == false) continue;
                    enabledTargets.Add(comp);
                }
                if (enabledTargets.Count > 0)
                {
                    this.AgentList = enabledTargets;
                }
            }

            //PathQueryInfoの設定
            if (this.MyPathQueryInfoData != null)
            {
                //NavigationFilterSet
                this.MyFilterSet = (this.MyPathQueryInfoData.FilterSetHandle != null) ?
                    this.MyPathQueryInfoData.FilterSetHandle.FilterSet : null;
                // The filter set is registered with the navigation helper, and the returned index
                // becomes FilterGroup. Without a filter set the index stays -1 and FilterGroup is
                // left unset.
                if (this.MyFilterSet != null) this.MyFilterIndex = this.Navigation.addFilterSet(this.MyFilterSet);
                var pathQueryInfo = new via.navigation.PathQueryInfo();
                if (0 <= this.MyFilterIndex) pathQueryInfo.FilterGroup = (uint)this.MyFilterIndex;
                pathQueryInfo.FilterTarget = this.MyPathQueryInfoData.FilterTarget;
                pathQueryInfo.InterruptDist = this.MyPathQueryInfoData.InterruptDistance;
                this.MyPathQueryInfo = pathQueryInfo;
            }

            // The agent starts inactive, so setActivate(true) is needed before any query or
            // selection runs.
            setActiveInternal(false);
        }

        protected override void doUpdate()
        {
            base.doUpdate();

            // The updater is ticked every frame, even while inactive, because isActive is checked
            // only in doLateUpdate.
            this.TaskUpdater.updateBefore();
            this.TaskUpdater.updateAfter();
        }

        protected override void doLateUpdate()
        {
            base.doLateUpdate();

            if (this.isActive == false) return;
            if (this.AgentList == null || this.AgentList.Count == 0) return;

            // Order matters. Stored positions are aged first, then a new query may be issued, then
            // the look-at choice is refreshed from the hasPath flags that the callbacks set.
            updateAgentTargetBefore();
            updateAgentTarget();
            updateLookAtTarget();
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();
            this.TaskUpdater.cleanup();
        }

        /// <summary>
        /// API
        /// </summary>
        public void setActivate(bool activation)
        {
            // Repeated calls with the current state are ignored.
            if (this.isActive == activation) return;
            setActiveInternal(activation);
        }
        private void setActiveInternal(bool activation)
        {
            this.isActive = activation;
            // Deactivating drops the chosen target and wipes every enabled target's positions, so
            // getLookAtTargetPosition returns null until a new selection is made.
            if (this.isActive == false)
            {
                this.IsQuery = false;
                this.CurrentLookAtTarget = null;
                this.AgentList?.ForEach(agent => agent.clear());
            }
        }

        private object LockObj = new object();

        /// <summary>
        /// API
        /// </summary>
        public via.vec3? getLookAtTargetPosition()
        {
            return getLookAtTargetPosition(this.Type);
        }
        /// <summary>
        /// Returns null when the agent is inactive or no target is chosen. The query-based types
        /// use the latest result and fall back to the last stored one, returning null if both are
        /// empty. Example: BlendQueryPos with blendPos (2,0,5) and the default offset gives
        /// (2,1.5,5).
        /// </summary>
        public via.vec3? getLookAtTargetPosition(PositionType type)
        {
            if (this.isActive == false) return null;
            if (this.CurrentLookAtTarget == null) return null;

            switch (type)
            {
                case PositionType.CurrentAgentPos:
                    return this.CurrentLookAtTarget.GameObject.Transform.Position + this.LookAtOffset;
                case PositionType.QueryAgentPos:
                    var queryAgentPosVec3 = this.CurrentLookAtTarget.agentPos.HasValue == true ? this.CurrentLookAtTarget.agentPos : this.CurrentLookAtTarget.lastAgentPos;
                    if (queryAgentPosVec3 == null) return null;
                    return queryAgentPosVec3 + this.LookAtOffset;
                case PositionType.QueryNodePos:
                    var queryNodePosVec3 = this.CurrentLookAtTarget.nodePos.HasValue == true ? this.CurrentLookAtTarget.nodePos : this.CurrentLookAtTarget.lastNodePos;
                    if (queryNodePosVec3 == null) return null;
                    return queryNodePosVec3 + this.LookAtOffset;
                case PositionType.BlendQueryPos:
                    var blendQueryPosVec3 = this.CurrentLookAtTarget.blendPos.HasValue == true ? this.CurrentLookAtTarget.blendPos : this.CurrentLookAtTarget.lastBlendPos;
                    if (blendQueryPosVec3 == null) return null;
                    return blendQueryPosVec3 + this.LookAtOffset;
            }
            return null;
        }

        /// <summary>
        /// 保持したままの古い座標参照を更新
        /// </summary>
        private void updateAgentTargetBefore()
        {
            this.AgentList.ForEach(agent =>
            {
                if (agent == null) return;
                agent.updateLifeTime();
            });
        }

        /// <summary>
        /// Agentのポジションのクエリ処理
        /// </summary>
        private void updateAgentTarget()
        {
            //一定間隔でしか更新しない
            this.UpdateFrameCount++;
            // With a query pending, the counter reaches 61 and finishQuery abandons the query;
            // because IsQuery is then false, a new query starts in this same frame. Otherwise
            // nothing runs until UpdateAgentTargetFrame late updates have passed. Example: with
            // the default of 5, the fifth late update after a query may issue the next one.
            if (this.UpdateFrameCount > ThreashouldInsuranceFrameCount)
            {
                via.debug.errorLine($"[{this.GetType().ToString()}]UpdateFrameCount > ThreashouldInsuranceFrameCount !! : finishQuery()");
                finishQuery();
            }
            else if (this.UpdateFrameCount < this.UpdateAgentTargetFrame)
            {
                return;
            }
            if (this.IsQuery == true) return;

            //ループ
            if (this.QueryIdx >= this.AgentList.Count) this.QueryIdx = 0;

            //取得
            var targetAgent = this.AgentList[this.QueryIdx];
            // A null entry is skipped by advancing the index without querying. UpdateFrameCount is
            // not reset, so the next late update tries the next entry, and the wrap above catches
            // an index pushed past the end.
            if (targetAgent == null)
            {
                via.debug.errorLine($"[{this.GetType().ToString()}]AgentList[{this.QueryIdx}] is null !!");
                lock (this.LockObj)
                {//次枠に持ち越し
                    this.QueryIdx++;
                }
                return;
            }
            doQuery(targetAgent);

            //リセット
            this.UpdateFrameCount = 0;
        }

        /// <summary>
        /// LookAt先の座標を更新する
        /// </summary>
        private void updateLookAtTarget()
        {
            // Time accumulates only while the agent is active and has targets. Each time the
            // interval is reached the choice is redone, and it may become null when no target has
            // a path.
            this.UpdateTargetTimeCount += via.Application.ElapsedSecond;
            if (this.UpdateTargetTimeCount < this.UpdateLoolAtTargetTime) return;
            //Agentの中から得点が高い物をLookAt対象に選出
            this.CurrentLookAtTarget = getAgent();
            this.UpdateTargetTimeCount = 0f;
        }

        private void doQuery(AILookAtAgentTarget target)
        {
            // The agent's own handler, which advances the round-robin, is combined with the
            // target's handlers so that one callback updates both. A disabled target returns null
            // handlers, and then only the agent's handler runs.
            AINavigationHelper.DelegateExistPathSuccess successDelegate = new AINavigationHelper.DelegateExistPathSuccess(handlerSuccess);
            AINavigationHelper.DelegateExistPathFail failDelegate = new AINavigationHelper.DelegateExistPathFail(handlerFail);

            var successHandler = target.getHandlerSuccess();
            var failHandler = target.getHandlerFail();
            if (successHandler != null) successDelegate += successHandler;
            if (failHandler != null) failDelegate += failHandler;

            if (this.MyPathQueryInfo != null) this.Navigation.existPath(
                this.GameObject.Transform.Position, target.GameObject.Transform.Position, successDelegate, failDelegate, this.MyPathQueryInfo);
            else this.Navigation.existPath(
                this.GameObject.Transform.Position, target.GameObject.Transform.Position, successDelegate, failDelegate);

            this.IsQuery = true;
        }

        /// <summary>
        /// Scores only targets whose hasPath is true, one priority level at a time from High down.
        /// The first level with any such target decides the result, so a lower-priority target is
        /// never chosen while a higher one has a path. Only a strictly higher score replaces the
        /// candidate, so ties keep the earlier entry in AgentList. Returns null when no target has
        /// a path.
        /// </summary>
        private AILookAtAgentTarget getAgent()
        {
            AILookAtAgentTarget candidate = null;
            float highScore = float.MinValue;

            foreach (Priority priority in this.PriorityArray)   //enumが大きい要素=>小さい要素（Priorityの大きいAgentを優先）
            {
                var neetToCalcList = this.AgentList.FindAll(agent => { return agent.priority == priority; });
                if (neetToCalcList == null || neetToCalcList.Count == 0) continue;
                neetToCalcList.ForEach( agent =>
                {
                    if (agent.hasPath == false) return;
                    if (candidate == null)
                    {
                        candidate = agent;
                        highScore = calcScore(candidate);
                        return;
                    }
                    var score = calcScore(agent);
                    if (score > highScore)
                    {//高得点の物で更新
                        candidate = agent;
                        highScore = score;
                    }
                });
                if (candidate != null)
                {//見つかったらその時点で再合計と選択履歴更新
                    recordSelect(candidate);
                    return candidate;
                }
            }
            return null;
        }

        /// <summary>
        /// The score is a distance term plus a rarity term. The distance term uses the enum's
        /// integer value, so Near, Middle and Far give 0, 0.5 and 1 times CoefDistance. The rarity
        /// term is CoefDirectionCount times one minus the direction's share of all recorded
        /// selections. Example with defaults: a Far target whose direction holds 3 of 12 selections
        /// scores 1 + 2 × 0.75 = 2.5. Before any selection is recorded, only distance counts.
        /// </summary>
        private float calcScore(AILookAtAgentTarget agent)
        {
            //得点は大きいほど看板を向ける対象として優れている
            var score_distance = this.CoefDistance * ((uint)agent.distance / 2.0f);
            float score_directionCount = 0.0f;
            if (this.DictDirectionSelectCount != null)
            {
                uint total = 0;
                foreach (var count in this.DictDirectionSelectCount.Values) total += count;
                if (total > 0)
                {
                    score_directionCount = this.CoefDirectionCount * (1.0f - (this.DictDirectionSelectCount[agent.direction] / (float)total));

                    //履歴合計が整数オーバーしないようにリセットしておく
                    if (total > ThreashouldResetDirectionCount)
                    {
                        // This runs after the current agent's score has been computed, so only
                        // later calls see the zeroed counts.
                        foreach (var key in this.DictDirectionSelectCount.Keys)
                        {
                            this.DictDirectionSelectCount[key] = 0;
                        }
                    }
                }
            }
            var score = score_distance + score_directionCount;
            return score;
        }

        /// <summary>
        /// Each selection adds 1 plus the current streak. Example: choosing Left three times after
        /// some other direction adds 1, 2 and 3, for 6 in all. OldSelectDirection starts as Front,
        /// so a first Front pick already counts as a repeat and adds 2. A change of direction, or a
        /// disabled bonus, resets the streak to 0.
        /// </summary>
        private void recordSelect(AILookAtAgentTarget agent)
        {
            if (this.DictDirectionSelectCount != null)
            {
                //同じ方向が連続している場合はボーナスカウントを加える
                if (this.IsUseContinuitySelectBonus == true && this.OldSelectDirection == agent.direction) this.ContinuitySelectCount++;   //連続
                else this.ContinuitySelectCount = 0;    //非連続
                this.OldSelectDirection = agent.direction;

                //見つかった物の履歴を更新
                this.DictDirectionSelectCount[agent.direction] += 1 + this.ContinuitySelectCount;
            }
        }

        /// <summary>
        /// Reached from both query callbacks and from the frame limit; clearing IsQuery lets
        /// updateAgentTarget issue the next query.
        /// </summary>
        private void finishQuery()
        {
            //結果に関わらず次へ進む（AgentList.NumがUpdateAgentTargetFrameより小さい場合はAgentList.countが次の参照先になる）
            this.QueryIdx++;
            if (this.QueryIdx >= this.AgentList.Count) this.QueryIdx = 0;   //ループ
            this.IsQuery = false;
        }
        private void handlerSuccess(via.navigation.map.PathInfo pathInfo)
        {
            finishQuery();
        }
        private void handlerFail(via.navigation.FailReport failReport)
        {
            finishQuery();
        }

        [via.attribute.Action]
        private void debugCalcAllScore()
        {
        }

        /// <summary>
        /// EditorUpdate
        /// </summary>
        protected override void doEditUpdate()
        {
            base.doEditUpdate();
        }

        /// <summary>
        /// debug
        /// </summary>
        private void debugDraw(List<AILookAtAgentTarget> agentList)
        {
        }
    }
}
