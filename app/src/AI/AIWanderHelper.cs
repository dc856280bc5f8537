/*
 * Drives wandering across the node graph of a navigation map. start picks a first target node near
 * the owner or a given start target. On each updateBefore, once the owner reaches that node, the
 * next one is picked from the nodes linked to it. The pick is delegated to one of three Select
 * strategies held in SelectTable and indexed by evaluateType, which score candidates by distance
 * or at random. A record of recently passed nodes, with influence that decays, is shared with
 * those strategies so they can steer away from ground just covered. The map handle must be
 * resolved through setup or the mapName setter before start does anything, and stop and clear
 * reset the walk.
 */
using System.Collections.Generic;
using via;
using via.navigation;
using via.navigation.map;

namespace app.AI
{
    /// <summary>
    /// 徘徊補助クラス
    /// </summary>
    public class AIWanderHelper : AITask
    {
        //------------------------------------------------------------
        // constant
        private const float PassedNodeInfluenceRate = 1.0f;


        //------------------------------------------------------------
        // variable

        private string MapName;
        /// <summary>
        /// Resolved from MapName by findMapHandle; while it is null, start returns at once and
        /// isValid reports false.
        /// </summary>
        private MapHandle MapHandle;
        /// <summary>
        /// Supplies the agent height and detect radius used for the arrival check, and runs the
        /// synchronous path queries in start.
        /// </summary>
        private AINavigationHelper NavigationHelper;
        /// <summary>
        /// Node the owner is heading to; it is null before start, after stop, or once no candidate
        /// could be chosen, and while null no arrival is detected.
        /// </summary>
        private NodeInfo NextNode;
        /// <summary>
        /// The node reached before NextNode; the strategies give it a score of -1 so the walk does
        /// not turn straight back to it.
        /// </summary>
        private NodeInfo LastNode;
        /// <summary>
        /// The order must match the EvaluateType values, since evaluateNextNode indexes this array
        /// with the enum cast to int: Random 0, Nearest 1, Farest 2.
        /// </summary>
        private Select[] SelectTable;
        /// <summary>
        /// When set, start passes it to every start path query; when null, the plain query overload
        /// is used.
        /// </summary>
        private PathQueryInfo StartPathQueryInfo;
        private WanderZoneParam ZoneParam;
        /// <summary>
        /// Zone for the current map, refreshed by the mapName setter.
        /// </summary>
        private AIWanderZone TargetZone;
        /// <summary>
        /// Set by start only when the zone target object lies inside a group; while set,
        /// evaluateNextNode keeps only linked nodes that belong to this group.
        /// </summary>
        private AIWanderZoneGroup TargetZoneGroup;

        /// <summary>
        /// オーナーが所属するゲームオブジェクト
        /// </summary>
        public GameObject ownerObj { get; private set; }

        /// <summary>
        /// オーナーのビヘイビア
        /// </summary>
        public Behavior owner { get; private set; }

        /// <summary>
        /// 評価方式を取得/設定します
        /// </summary>
        public EvaluateType evaluateType { get; set; }

        /// <summary>
        /// すでに通過したノードの記録をスコアに影響させるかどうか
        /// </summary>
        public bool isPassedNodeRecordInfluence { get; set; }

        /// <summary>
        /// ナビメッシュに関与しているかどうか取得します
        /// </summary>
        public bool isValid { get { return this.MapHandle != null; } }

        /// <summary>
        /// 使用するマップ名を取得/設定します
        /// </summary>
        public string mapName
        {
            get { return this.MapName; }
            set
            {
                this.MapName = value;
                // The handle is looked up again on every assignment, replacing any handle found
                // during setup.
                this.MapHandle = this.findMapHandle();

                // The zone lookup is repeated only when there is no zone yet or the current one
                // belongs to another map, so assigning the same name again keeps the zone.
                if (this.TargetZone == null || this.TargetZone.mapName != this.MapName)
                {
                    this.TargetZone = SingletonBehavior<AINavigationManager>.Instance.findWanderZone(this.MapName);
                }
            }
        }

        /// <summary>
        /// エージェントの高さを取得します
        /// </summary>
        public float agentHeight { get { return this.NavigationHelper.agentHeight; } }

        /// <summary>
        /// エージェントの検知半径を取得します
        /// </summary>
        public float agentDetectRadius { get { return this.NavigationHelper.agentDetectRad; } }

        /// <summary>
        /// オーナーの次候補ノードを取得します
        /// </summary>
        public NodeInfo nextNode { get { return this.NextNode; } }

        /// <summary>
        /// オーナーの前回到達ノードを取得します
        /// </summary>
        public NodeInfo lastNode { get { return this.LastNode; } }

        /// <summary>
        /// 開始時に使用する最初のパスクエリ情報
        /// </summary>
        public PathQueryInfo startPathQueryInfo
        {
            get { return this.StartPathQueryInfo; }
            set { this.StartPathQueryInfo = value; }
        }



        //------------------------------------------------------------
        // sub class / enum

        /// <summary>
        /// デバッグパラメータクラス
        /// </summary>
        public class DebugParam
        {
            public bool IsDrawPath;

            /// <summary>
            /// Copies the debug flag into p; a null target is ignored.
            /// </summary>
            public void copyTo(DebugParam p)
            {
                if(p == null) { return; }
                p.IsDrawPath = this.IsDrawPath;
            }
        }

        /// <summary>
        /// 開始ノード検索パラメータクラス
        /// </summary>
        public class StartNodeParamInfo
        {
            /// <summary>
            /// 開始ノードを検索する基準となる対象
            /// </summary>
            public AITarget StartTarget;

            /// <summary>
            /// 前後どちらのノードを優先するか
            /// </summary>
            public DirectionPriority Priority;

            /// <summary>
            /// 最小スタート距離
            /// </summary>
            public float MinStartDistance = -1f;

            /// <summary>
            /// 徘徊区域用パラメータ
            /// </summary>
            public WanderZoneParam ZoneParam;


            /// <summary>
            /// With Nothing, start takes whichever of the front and back candidates is nearer,
            /// preferring the front one on a tie.
            /// </summary>
            public enum DirectionPriority
            {
                Nothing,
                Front,
                Back,
            }
        }

        /// <summary>
        /// 徘徊区域パラメータクラス
        /// </summary>
        public class WanderZoneParam
        {
            /// <summary>
            /// 徘徊させたい領域内にいる対象オブジェクト（ターゲットが指定範囲外にいた場合は、領域を無視したノード検索をします）
            /// </summary>
            public GameObject TargetObj;
        }

        /// <summary>
        /// Entry in PassedNodeRecord: Influence starts at 1.0 when a node is passed and drops by
        /// 0.25 on each later arrival, so the entry is removed on the fourth arrival afterwards
        /// unless the node is passed again.
        /// </summary>
        private class PassedNodeInfo
        {
            public NodeInfo Node { get; set; }
            public float Influence { get; set; }
        }

        /// <summary>
        /// ノード評価方式
        /// </summary>
        public enum EvaluateType
        {
            Random,
            Nearest,
            Farest,
        }

        /// <summary>
        /// Closest candidate found so far on one side during start; it is built with float.MaxValue
        /// so the first distance reported for that side replaces it.
        /// </summary>
        private class QueryNodeInfo
        {
            public float DistanceSq;
            public NodeInfo Node;

            public QueryNodeInfo() { }
            public QueryNodeInfo(float initDistanceSq)
            {
                this.DistanceSq = initDistanceSq;
            }
        }

        /// <summary>
        /// Scoring strategy: select builds one score per candidate and then picks an index from
        /// those scores; the base pick takes the highest non-negative score.
        /// </summary>
        private abstract class Select
        {
            protected AIWanderHelper Helper;

            protected abstract float evaluateScore(NodeInfo node);

            protected Select() { }
            public Select(AIWanderHelper helper)
            {
                this.Helper = helper;
            }

            /// <summary>
            /// Returns null for an empty list or when no index is picked, for example when the only
            /// candidate is LastNode.
            /// </summary>
            public NodeInfo select(List<NodeInfo> nodeInfoList)
            {
                var nodeInfoNum = nodeInfoList.Count;
                if(nodeInfoNum == 0) { return null; }

                var scoreTable = this.makeScoreTable(nodeInfoList);

                var selectIndex = this.selectIndexFromScoreTable(scoreTable);

                if (selectIndex >= 0) { return nodeInfoList[selectIndex]; }
                return null;
            }

            /// <summary>
            /// スコアテーブルを作ります
            /// </summary>
            protected float[] makeScoreTable(List<NodeInfo> nodeInfoList)
            {
                var scoreNum = nodeInfoList.Count;
                var scoreTable = new float[scoreNum];

                for(int i = 0; i < scoreNum; i++)
                {
                    var node = nodeInfoList[i];
                    if(scoreNum > 0 && this.Helper.LastNode != null && this.Helper.LastNode.ID == node.ID)
                    {
                        scoreTable[i] = -1;
                        continue;
                    }

                    scoreTable[i] = this.evaluateScore(nodeInfoList[i]);
                }

                return scoreTable;
            }

            /// <summary>
            /// スコア情報からインデックスを選択して返します
            /// </summary>
            protected virtual int selectIndexFromScoreTable(float[] scoreTable)
            {
                // Starting from -1 lets a score of 0 still be chosen, while -1 entries are skipped
                // outright; on ties the earliest index wins because only a strictly higher score
                // replaces the best. Example: scores {-1, 0.2, 0.5, 0.5} give index 2.
                var baseIndex = -1;
                var baseScore = -1f;
                for (int i = 0; i < scoreTable.Length; i++)
                {
                    if(scoreTable[i] < 0) { continue; }
                    if (baseScore < scoreTable[i])
                    {
                        baseScore = scoreTable[i];
                        baseIndex = i;
                    }
                }

                return baseIndex;
            }
        }

        private class NearestSelect : Select
        {
            public NearestSelect(AIWanderHelper helper) : base(helper) { }

            protected override float evaluateScore(NodeInfo node)
            {
                // Squared distance from the owner's current position to the node.
                var score = MathEx.distanceSq(this.Helper.ownerObj.Transform.Position, node.Pos);

                if (this.Helper.isPassedNodeRecordInfluence)
                {
                    var nodeInfo = this.Helper.PassedNodeRecord.Find(n => n.Node.ID == node.ID);
                    if (nodeInfo != null)
                    {
                        // A recently passed node is treated as farther away, so it is less likely
                        // to be chosen; with influence 1.0 the distance score doubles, e.g. 16
                        // becomes 32.
                        score += score * (nodeInfo.Influence * PassedNodeInfluenceRate);
                    }
                }

                // Maps the distance into (0, 1] so that nearer nodes score higher: a squared
                // distance of 0 gives 1, and 3 gives 0.25.
                return 1.0f / (1.0f + score);
            }
        }

        private class FarestSelect : Select
        {
            public FarestSelect(AIWanderHelper helper) : base(helper) { }

            protected override float evaluateScore(NodeInfo node)
            {
                var score = MathEx.distanceSq(this.Helper.ownerObj.Transform.Position, node.Pos);

                if (this.Helper.isPassedNodeRecordInfluence)
                {
                    var nodeInfo = this.Helper.PassedNodeRecord.Find(n => n.Node.ID == node.ID);
                    if (nodeInfo != null)
                    {
                        // Influence shrinks the distance by that fraction, clamped at 0: influence
                        // 1.0 gives 0, and influence 0.5 on 40 gives 20, so passed nodes look
                        // nearer and are less likely to win.
                        score -= score * (nodeInfo.Influence * PassedNodeInfluenceRate);
                        score = math.max(0, score);
                    }
                }

                // Farther nodes score higher, so the base class picks the farthest after the
                // passed-node adjustment above.
                return score;
            }
            
        }

        private class RandomSelect : Select
        {
            public RandomSelect(AIWanderHelper helper) : base(helper) { }

            protected override int selectIndexFromScoreTable(float[] scoreTable)
            {
                // Hands the whole table to Util.getRandomIndex, including the -1 entry for
                // LastNode.
                return Util.getRandomIndex(scoreTable);
            }

            protected override float evaluateScore(NodeInfo node)
            {
                if (this.Helper.isPassedNodeRecordInfluence)
                {
                    var nodeInfo = this.Helper.PassedNodeRecord.Find(n => n.Node.ID == node.ID);
                    if (nodeInfo != null)
                    {
                        // Influence lowers the score below the 1.0 given to unvisited nodes:
                        // influence 0.75 gives 0.25, and a node passed on the last arrival gives
                        // 0.
                        var score = (1.0f) - nodeInfo.Influence * PassedNodeInfluenceRate;
                        return score;
                    }
                }

                return 1.0f;
            }
        }



        //----------------------------------------
        // variable

        private List<PassedNodeInfo> PassedNodeRecord = new List<PassedNodeInfo>();


        //------------------------------------------------------------
        // method

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AIWanderHelper(Behavior owner)
        {
            this.owner = owner;
            this.ownerObj = owner.GameObject;
            this.NavigationHelper = new AINavigationHelper(owner);

            this.SelectTable = new Select[]
            {
                new RandomSelect(this),
                new NearestSelect(this),
                new FarestSelect(this),
            };
        }

        /// <summary>
        /// セットアップ時に実行する処理
        /// </summary>
        public override void setup()
        {
            base.setup();

            // MapHandle resolves from whatever MapName holds at setup time; the mapName setter
            // resolves it again later.
            this.MapHandle = this.findMapHandle();
        }

        /// <summary>
        /// 更新前に実行する処理
        /// </summary>
        public override void updateBefore()
        {
            base.updateBefore();

            // Nothing happens until the owner is within reach of NextNode; a null NextNode never
            // counts as arrived.
            if (this.checkArrivedToNextNode())
            {
                // Evaluation runs before LastNode moves on, so the strategies still see the node
                // before NextNode as LastNode and exclude it, and they see the passed record as it
                // was before this arrival's decay.
                var newNextNode = this.evaluateNextNode(this.NextNode);
                this.LastNode = this.NextNode;
                this.NextNode = newNextNode;

                // Decay comes before recording, so the node just reached keeps a full 1.0 while
                // older entries lose 0.25 and are dropped at 0.
                this.PassedNodeRecord.ForEach(n => n.Influence -= 0.25f);
                this.PassedNodeRecord.RemoveAll(n => n.Influence <= 0);               

                // 通過ノードの記録を更新
                if (this.LastNode != null)
                {
                    var nodeInfo = this.PassedNodeRecord.Find(n => n.Node.ID == this.LastNode.ID);
                    if(nodeInfo != null)
                    {
                        // Passing a node that is already in the record restores its influence to
                        // 1.0 rather than adding a duplicate entry.
                        nodeInfo.Influence = 1.0f;
                    }
                    else
                    {
                        this.PassedNodeRecord.Add(new PassedNodeInfo()
                        {
                            Node = LastNode,
                            Influence = 1.0f,
                        });
                    }
                }
            }
        }

        /// <summary>
        /// クリア時に実行する処理
        /// </summary>
        public override void clear()
        {
            base.clear();

            // Clearing the task also ends any wander in progress.
            this.stop();
        }

        /// <summary>
        /// 徘徊を開始します
        /// </summary>
        public void start(StartNodeParamInfo param = null)
        {
            // Without a map handle no start node can be queried, and NextNode keeps its previous
            // value.
            if (this.MapHandle == null) { return; }

            this.LastNode = null;

            if (param == null) { param = new StartNodeParamInfo(); }

            // 開始地点を決める
            var startPos = this.ownerObj.Transform.Position;
            // The yaw is converted with rad2deg before the front test, so here it is treated as
            // radians.
            var startAngY = this.ownerObj.Transform.EulerAngle.y;
            if (param.StartTarget != null)
            {
                // A start target replaces both the owner's position and the owner's yaw as the
                // reference for the search.
                startPos = param.StartTarget.getPosition();
                startAngY = param.StartTarget.getRotation().eulerAngle().y;
            }       

            this.ZoneParam = param.ZoneParam;

            // 開始できそうなノードを取得する
            var nodeInfoList = new List<NodeInfo>();

            this.TargetZoneGroup = null;
            // Zone nodes are used only when a zone, zone parameters and a target object are all
            // present and the target lies in a group; otherwise TargetZoneGroup stays null and
            // later choices are unrestricted.
            if (this.TargetZone != null && param.ZoneParam != null && param.ZoneParam.TargetObj != null)
            {
                this.TargetZoneGroup = this.TargetZone.findInZone(param.ZoneParam.TargetObj);
                if (this.TargetZoneGroup != null)
                {
                    nodeInfoList.AddRange(this.TargetZoneGroup.queryNodeInfoListInZone(this.MapHandle));
                }
                // The zone group is kept so evaluateNextNode filters links by zone after start.
            }
            
            // ゾーン情報がなければ周辺のノードから
            if(nodeInfoList.Count <= 0)
            {
                // あくまで広域にかけてかき集めるためのクエリ
                var nodeInfo = new NodeQueryInfo();
                // The fallback gathers the nodes within a sphere of radius 30 around startPos.
                nodeInfo.setRegion(new Sphere(startPos, 30f));
                var nodeInfoQuery = this.MapHandle.queryNode(nodeInfo);
                nodeInfoList.AddRange(nodeInfoQuery.Node);
            }

            // 単純にノードリストの位置から近いものを出すと、目の前の壁の向こうにあるノードラインを出したり、
            // 地形的にエージェント半径分のデッドスペースがあるノードであってもこちらまで行って引き返してくることになるのでクエリを進行方向に絞る
            // 前と後ろで分ける

            var minStartDistance = param.MinStartDistance;

            var closestFrontNodeInfo = new QueryNodeInfo(float.MaxValue);
            var closestBackNodeInfo = new QueryNodeInfo(float.MaxValue);

            int i = 0;

            // The local callback reads nodeInfoList[i] through the captured loop variable, so it
            // relies on queryPathSync invoking it before the loop moves on; reports with no path
            // are ignored.
            void pathQueryCallback(PathQueryReport report)
            {
                if (report.Exist)
                {
                    // Squared distance taken from the path found for this node.
                    var distanceSq = report.PathInfo.calcDistanceSq();

                    // 最低スタート距離を設定されていれば
                    if (minStartDistance > 0)
                    {
                        // Compared squared: a MinStartDistance of 5 gives 25, so a node whose
                        // squared distance is below 25 is dropped; the default of -1 disables the
                        // check.
                        var minStartDistanceSq = MathEx.sq(minStartDistance);

                        if(minStartDistanceSq > distanceSq) { return; }
                    }


                    // 設定した進行方向に合わせて
                    if (MathEx.isFrontDeg(startPos, nodeInfoList[i].Pos, math.rad2deg(startAngY), 180f))
                    {
                        if (distanceSq < closestFrontNodeInfo.DistanceSq)
                        {
                            closestFrontNodeInfo.Node = nodeInfoList[i];
                            closestFrontNodeInfo.DistanceSq = distanceSq;
                        }
                    }
                    else
                    {
                        if (distanceSq < closestBackNodeInfo.DistanceSq)
                        {
                            closestBackNodeInfo.Node = nodeInfoList[i];
                            closestBackNodeInfo.DistanceSq = distanceSq;
                        }
                    }

                    return;
                }
            }

            for (i = 0; i < nodeInfoList.Count; i++)
            {
                if (this.StartPathQueryInfo != null)
                {
                    NavigationHelper.queryPathSync(startPos, nodeInfoList[i].Pos, this.StartPathQueryInfo, pathQueryCallback);
                }
                else
                {
                    NavigationHelper.queryPathSync(startPos, nodeInfoList[i].Pos, pathQueryCallback);
                }
            }

            if (closestFrontNodeInfo.Node != null)
            {
                if (closestBackNodeInfo.Node != null)
                {
                    switch (param.Priority)
                    {
                        case StartNodeParamInfo.DirectionPriority.Front:
                            this.NextNode = closestFrontNodeInfo.Node;
                            break;
                        case StartNodeParamInfo.DirectionPriority.Back:
                            this.NextNode = closestBackNodeInfo.Node;
                            break;
                        default:
                            // Example: a front distance of 16 and a back distance of 9 give the
                            // back node; equal distances give the front node.
                            if (closestFrontNodeInfo.DistanceSq > closestBackNodeInfo.DistanceSq)
                            {
                                this.NextNode = closestBackNodeInfo.Node;
                            }
                            else
                            {
                                this.NextNode = closestFrontNodeInfo.Node;
                            }
                            break;
                    }
                }
                else
                {
                    this.NextNode = closestFrontNodeInfo.Node;
                }
            }
            else if (closestBackNodeInfo.Node != null)
            {
                this.NextNode = closestBackNodeInfo.Node;
            }
            else
            {
                // With no reachable candidate, NextNode is null and updateBefore will not advance
                // until start is called again.
                this.NextNode = null;
            }

            // The passed record is emptied so that a new run starts with no history; LastNode was
            // already cleared above.
            this.PassedNodeRecord.Clear();
        }

        /// <summary>
        /// 徘徊を停止します
        /// </summary>
        public void stop()
        {
            this.LastNode = null;
            this.NextNode = null;
            this.PassedNodeRecord.Clear();
        }

        /// <summary>
        /// 次ノードに到着したかどうかをチェックします
        /// </summary>
        private bool checkArrivedToNextNode()
        {
            if(this.NextNode == null) { return false; }

            // Arrival needs the vertical gap within agentHeight and the XZ distance within
            // agentDetectRadius. With a height of 2 and a radius of 0.5, a gap of 1.5 and a flat
            // distance of 0.4 count as arrived.
            if (math.abs(this.ownerObj.Transform.Position.y - this.NextNode.Pos.y) > this.agentHeight) { return false; }
            if (MathEx.distanceXZSq(this.ownerObj.Transform.Position, this.NextNode.Pos) > MathEx.sq(this.agentDetectRadius)) { return false; }

            return true;
        }

        /// <summary>
        /// ノードを評価して次候補ノードを返します
        /// </summary>
        private NodeInfo evaluateNextNode(NodeInfo currentNode)
        {
            // An evaluateType value with no matching strategy yields null, which stops the walk.
            var evaluateIndex = (int)this.evaluateType;
            if (evaluateIndex < this.SelectTable.Length)
            {
                var nextCandidateNodes = new List<NodeInfo>();
                // currentNode is non-null here because updateBefore calls this only after
                // checkArrivedToNextNode, which fails on a null NextNode.
                var linkedNodes = new List<NodeInfo>(currentNode.queryLinkToNodes().Node);

                if(this.TargetZoneGroup != null)
                {
                    // Zone membership is queried again on each arrival and matched by node ID.
                    var zoneMember = this.TargetZoneGroup.queryNodeInfoListInZone(this.MapHandle);
                    var findNodes = linkedNodes.FindAll(node1 => zoneMember.Exists(node2 => node1.ID == node2.ID));
                    nextCandidateNodes.AddRange(findNodes);
                }
                else
                {
                    nextCandidateNodes.AddRange(linkedNodes);
                }
                
                // An empty candidate list, such as a dead end or no linked node inside the zone,
                // returns null.
                return this.SelectTable[evaluateIndex].select(nextCandidateNodes);
            }

            return null;
        }

        /// <summary>
        /// MapHandleを探します
        /// </summary>
        private MapHandle findMapHandle()
        {
            // Delegates to AIUtil with the current MapName.
            return AIUtil.findMapHandle(this.MapName);
        }

    }
}
