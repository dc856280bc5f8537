/*
 * Gives an AI actor hearing: it reads the sounds posted to the shared AI world blackboard and
 * keeps a list of the ones it senses as HearingNode targets. Every frame, update() refreshes the
 * posted-event list, and each sound not yet tracked goes through checkSense only when the interval
 * timer fires. checkSense measures the straight-line distance, then either accepts the sound at
 * once or passes it to an optional ray cast and then to a navigation path query. That query adds
 * the node from its completion callback. Every frame, updateAfter ages the tracked nodes and drops
 * the ones that have expired. MyTargetList is only touched under MyLockObjTargetList, because path
 * callbacks add to it as well as update and the query methods. doAwake must run before doStart,
 * because doStart registers filter sets through the think component that doAwake fetches.
 */
using System;
using System.Collections.Generic;
using app.Collision;
using via;
using via.attribute;
using via.navigation;
using via.navigation.map;
using via.wwise;

namespace app.AI
{
    /// <summary>
    /// 音響検知センサー
    /// </summary>
    [UpdateOrder(0)]
    public class AIHearingSensor : AISensor
    {

        /// <summary>
        /// 検知ターゲットリスト
        /// </summary>
        private List<HearingNode> MyTargetList =
            new List<HearingNode>();

        /// <summary>
        /// WwiseContainerのポストイベントリスト
        /// </summary>
        private List<PostedEventInfo> MyPostedEventInfoList =
            new List<PostedEventInfo>();

        /// <summary>
        /// FilterSet
        /// </summary>
        private FilterSet MyFilterSet;

        /// <summary>
        /// インターバルタイマー
        /// </summary>
        [DescriptionAttribute("インターバルタイマー")]
        [DataMemberAttribute]
        private float MyIntervalSec = 0.5f;

        /// <summary>
        /// インターバルタイマー
        /// </summary>
        private TinyTimer MyIntervalTimer = new TinyTimer();

        /// <summary>
        /// 現在パラメータ(サーチ時にデフォルト/追加条件を入れ替える)
        /// </summary>
        private Param MyCurrentParam;

        /// <summary>
        /// パラメータ(バリエーションリスト)
        /// </summary>
        [DescriptionAttribute("サーチ時のパラメータ(デフォルト)")]
        [DataMemberAttribute]
        private Param MyParam = new Param();

        /// <summary>
        /// パラメータ(バリエーションリスト)
        /// </summary>
        [DescriptionAttribute("サーチ時のパラメータ(追加条件)")]
        [DataMemberAttribute]
        private List<Param> MyParams = new List<Param>();

        /// <summary>
        /// thinkコンポーネント
        /// </summary>
        private ThinkBase MyThink;

        /// <summary>
        /// ロックオブジェクト_インサイトノード
        /// </summary>
        private object MyLockObjTargetList = new object();

        /// <summary>
        /// 事前経路探索情報データ
        /// </summary>
        [DataMemberAttribute]
        private NavigationPathQueryInfoData MyPathQueryInfoData = new NavigationPathQueryInfoData();

        /// <summary>
        /// 事前経路探索情報
        /// </summary>
        private PathQueryInfo MyPathQueryInfo;

        /// <summary>
        /// FilterSetに割り当てられたFilterIndex
        /// </summary>
        private int MyFilterIndex = -1;

        /// <summary>
        /// 事前経路探索情報データ
        /// </summary>
        [DataMemberAttribute]
        private NavigationPathQueryInfoData[] MyPathQueryInfoDataByLevel =
            new NavigationPathQueryInfoData[(int)DetectionParam.Level.Max];

        /// <summary>
        /// 事前経路探索情報
        /// </summary>
        private FilterSet[] MyFilterSetByLevel =
            new FilterSet[(int)DetectionParam.Level.Max];

        /// <summary>
        /// 事前経路探索情報
        /// </summary>
        private PathQueryInfo[] MyPathQueryInfoByLevel =
            new PathQueryInfo[(int)DetectionParam.Level.Max];

        /// <summary>
        /// FilterSetに割り当てられたFilterIndex
        /// </summary>
        private int[] MyFilterIndexByLevel =
            new int[(int)DetectionParam.Level.Max];

        /// <summary>
        /// byLevelを使うか否か
        /// </summary>
        private bool MyIsUseFilterByLevel;

        /// <summary>
        /// 直線距離のみで検知するか
        /// </summary>
        [DescriptionAttribute("直線距離のみで検知するか")]
        [DataMemberAttribute]
        [ReadOnly(true)]
        private bool[] IsUseOnlyDistanceByLevel =
            new bool[(int)DetectionParam.Level.Max];

        /// <summary>
        /// 経路探索の前にRayCastを行うか
        /// </summary>
        [DescriptionAttribute("音声ノードの経路探索前にRayCastを行うか")]
        [DataMemberAttribute]
        [ReadOnly(true)]
        private bool IsUseRayCast;






        /// <summary>
        /// A named set of detection settings; changeParam swaps MyCurrentParam between MyParam and
        /// these entries by Name.
        /// </summary>
        [Serializable]
        private class Param
        {
            [DescriptionAttribute("名前")]
            public String Name = "";
            /// <summary>
            /// Indexed by the clamped detection level in checkSense; an entry of 0 only passes a
            /// sound whose squared distance is exactly 0, because the check rejects any DistanceSq
            /// greater than the squared range.
            /// </summary>
            public float[] SensibleDistances = { 0.0f, 3.0f, 5.0f, 10.0f, 15.0f, 20.0f };

            /// <summary>
            /// Multiplies the straight-line range to give the longest path accepted by
            /// checkPathAddList; for example, with range 10 and rate 2, a path of up to 20 passes.
            /// </summary>
            [DescriptionAttribute("パスに置き換えた場合の検知可能距離の倍率")]
            public float SensiblePathRate = 2.0f;

            /// <summary>
            /// A tracked node whose sound is no longer posted is dropped once its SensedTimerSec
            /// exceeds this value.
            /// </summary>
            [DescriptionAttribute("ターゲット情報の寿命")]
            public float TargetLifeSec = 10.0f;
        }



        protected override void doAwake()
        {
            base.doAwake();

            // Drives how often new posted sounds are examined in update(); the period comes from
            // the serialized MyIntervalSec.
            MyIntervalTimer.set(MyIntervalSec, true, TinyTimer.Mode.Up);

            // Starts with the default parameters; changeParam may replace them later.
            MyCurrentParam = MyParam;

            // doStart and the path queries both use MyThink.navigation, so doStart must not run
            // before this lookup.
            MyThink = GameObject.getComponent<ThinkBase>();
        }
        protected override void doStart()
        {
            base.doStart();

            bool isUseByLevel = false;

            // The per-level data is serialized, so its length is checked before indexing up to
            // Level.Max.
            if (MyPathQueryInfoDataByLevel.Length == (int)DetectionParam.Level.Max)
            {
                for (int i = 0; i < (int)DetectionParam.Level.Max; ++i)
                {
                    var d = MyPathQueryInfoDataByLevel[i];
                    // One missing filter set stops the loop, so per-level filtering is turned on
                    // only when every level has one.
                    if (d.FilterSetHandle == null ||
                        MyPathQueryInfoDataByLevel[i].FilterSetHandle.FilterSet == null)
                    {
                        break;
                    }
                    MyFilterSetByLevel[i] = MyPathQueryInfoDataByLevel[i].FilterSetHandle.FilterSet;
                    // addFilterSet returns the group index used by path queries; a negative result
                    // leaves FilterGroup at its default in the next step.
                    MyFilterIndexByLevel[i] = MyThink.navigation.addFilterSet(MyFilterSetByLevel[i]);
                    PathQueryInfo pqInfo = new PathQueryInfo();
                    if (0 <= MyFilterIndexByLevel[i])
                    {
                        pqInfo.FilterGroup = (uint)MyFilterIndexByLevel[i];
                    }
                    pqInfo.FilterTarget = MyPathQueryInfoDataByLevel[i].FilterTarget;
                    pqInfo.InterruptDist = MyPathQueryInfoDataByLevel[i].InterruptDistance;
                    MyPathQueryInfoByLevel[i] = pqInfo;

                    // Reaching the last index means no level broke out of the loop, so all levels
                    // are configured.
                    if (i == (int)DetectionParam.Level.Max - 1)
                    {
                        isUseByLevel = true;
                    }
                }
            }
            MyIsUseFilterByLevel = isUseByLevel;

            // Falls back to a single shared PathQueryInfo; if MyPathQueryInfoData is null,
            // MyPathQueryInfo stays null and path queries use the overload that takes a climbable
            // height.
            if (MyIsUseFilterByLevel == false)
            {
                if (MyPathQueryInfoData != null)
                {
                    // A missing handle or filter set leaves MyFilterIndex at -1, so no FilterGroup
                    // is assigned below.
                    MyFilterSet = (MyPathQueryInfoData.FilterSetHandle != null) ?
                        MyPathQueryInfoData.FilterSetHandle.FilterSet : null;
                    if (MyFilterSet != null)
                    {
                        MyFilterIndex = MyThink.navigation.addFilterSet(MyFilterSet);
                    }

                    PathQueryInfo pqInfo = new PathQueryInfo();
                    if (0 <= MyFilterIndex)
                    {
                        pqInfo.FilterGroup = (uint)MyFilterIndex;
                    }
                    pqInfo.FilterTarget = MyPathQueryInfoData.FilterTarget;
                    pqInfo.InterruptDist = MyPathQueryInfoData.InterruptDistance;
                    MyPathQueryInfo = pqInfo;
                }
            }
        }

        public override void update()
        {
            base.update();

            // Both the stopped state and the disabled state skip the whole update, including
            // ageing and expiry of the tracked nodes.
            if (IsStop == true)
            {
                return;
            }

            // 稼働状態なら
            if (isEnable() == false)
            {
                return;
            }

            // 更新前処理
            updateBefore();

            // 音声をリストに受け取る頻度で処理分岐
            if (MyIntervalTimer.checkUpdate(true) == true)
            {
                // Runs only on interval ticks; between ticks, new sounds wait while existing nodes
                // keep ageing every frame.
                MyPostedEventInfoList.ForEach((info) =>
                {
                    // すでにリストに存在するか
                    lock (MyLockObjTargetList)
                    {
                        // A sound already tracked is not checked again; the return here only ends
                        // this lambda call, so it acts as a continue.
                        if (MyTargetList.Exists((node) => node.isSame(info)) == true)
                        {
                            return; // continue
                        }
                    }

                    // A fresh node per untracked sound; it joins MyTargetList only if checkSense,
                    // or a later path callback, accepts it.
                    var newNode = new HearingNode()
                    {
                        PostedEventInfo = info,
                    };

                    newNode.SensedPosition = info.Position;
                    // Squared distance from the sensor's own position, compared against squared
                    // ranges so that no square root is taken.
                    newNode.DistanceSq = MathEx.distanceSq(GameObject.Transform.Position, info.Position);

                    // 検知チェック
                    checkSense(newNode);
                });
            }

            // Ageing, expiry and sorting all run every frame under the lock, so path callbacks
            // cannot add nodes midway.
            lock (MyLockObjTargetList)
            {
                // 処理
                updateAfter();

                // デバッグ用に距離ソートしておく
                MyTargetList.Sort((a, b) => (a.DistanceSq < b.DistanceSq) ? -1 : 1);
            }
        }

        /// <summary>
        /// デバッグ描画
        /// </summary>
        private void debugDrawSoundList()
        {
        }

        /// <summary>
        /// デバッグ描画
        /// </summary>
        private void debugDrawSensibleDistances()
        {
        }
        /// <summary>
        /// 全ての情報をクリア
        /// </summary>
        public override void clear()
        {
            // The target list is shared with path callbacks and needs the lock; the posted-event
            // list is only used from update-side code.
            lock (MyLockObjTargetList)
            {
                MyTargetList.Clear();
            }
            MyPostedEventInfoList.Clear();
        }

        /// <summary>
        /// ノード情報をクリア
        /// </summary>
        public void clear(HearingNode node)
        {
            // Removes the given node object; if it is not in the list, nothing changes.
            lock (MyLockObjTargetList)
            {
                MyTargetList.Remove(node);
            }
        }

        /// <summary>
        /// パラメータを変更する
        /// </summary>
        public override void changeParam(string name)
        {
            // A null or empty name restores the default parameters.
            if (String.IsNullOrEmpty(name) == true)
            {
                MyCurrentParam = MyParam;
                return;
            }

            // An unknown name also falls back to MyParam; with duplicate names, List.Find picks
            // the first. Nodes already tracked are not checked again under the new ranges, but the
            // new TargetLifeSec applies to them at once.
            Param param = MyParams.Find(p => p.Name == name);
            MyCurrentParam = (param != null) ? param : MyParam;
        }

        /// <summary>
        /// 最も新しいスキャンノードを返す
        /// </summary>
        public HearingNode findNewestNode(Func<HearingNode, bool> match = null)
        {
            // A disabled sensor reports nothing, even if it still holds nodes.
            if (isEnable() == false)
            {
                return null;
            }

            HearingNode newestNode = null;
            lock (MyLockObjTargetList)
            {
                // Scans every tracked node and keeps the one that isNewerThan ranks highest;
                // returns null when none qualify.
                MyTargetList.ForEach(node =>
                {
                    // ノードのゲームオブジェクトが自分自身の場合は比較しない
                    if (GameObject == node.PostedEventInfo.GameObject)
                    {
                        return;
                    }
                    if (match != null && match(node) == false)
                    {
                        return;
                    }

                    if (newestNode == null || node.isNewerThan(newestNode))
                    {
                        newestNode = node;
                    }
                });
            }

            return newestNode;
        }

        /// <summary>
        /// 最も新しいスキャンノードを返す
        /// かつ、ノードの検知レベルがlevelで指定した値より高いレベルのもの
        /// </summary>
        [Obsolete("findNewestNodeの引数matchに適切な関数を入力してご対応下さい")]
        public HearingNode findNewestNodeLevelHigher(DetectionParam.Level level, Func<HearingNode, bool> match = null)
        {
            // Same scan as findNewestNode with an extra level filter.
            if (isEnable() == false)
            {
                return null;
            }

            HearingNode newestNode = null;
            lock (MyLockObjTargetList)
            {
                MyTargetList.ForEach(node =>
                {
                    // ノードのゲームオブジェクトが自分自身の場合は比較しない
                    if (GameObject == node.PostedEventInfo.GameObject)
                    {
                        return;
                    }
                    if (match != null && match(node) == false)
                    {
                        return;
                    }

                    // The level test is applied only to a candidate that is already newer than the
                    // current pick, and a candidate that fails the test leaves the pick unchanged.
                    if (newestNode == null || node.isNewerThan(newestNode))
                    {
                        // 検知レベルが指定したもおりも高いレベルの物のみ対象
                        if (level < (DetectionParam.Level)WwiseContainerApp.getDetectionLevel(node.PostedEventInfo))
                        {
                            newestNode = node;
                        }
                    }
                });
            }

            return newestNode;
        }

        /// <summary>
        /// 最も新しいスキャンノードを返す
        /// かつ、ノードの検知レベルがlevelで指定した値以上のもの
        /// </summary>
        [Obsolete("findNewestNodeの引数matchに適切な関数を入力してご対応下さい")]
        public HearingNode findNewestNodeLevelFurther(DetectionParam.Level level, Func<HearingNode, bool> match = null)
        {
            if (isEnable() == false)
            {
                return null;
            }

            HearingNode newestNode = null;
            lock (MyLockObjTargetList)
            {
                MyTargetList.ForEach(node =>
                {
                    // ノードのゲームオブジェクトが自分自身の場合は比較しない
                    if (GameObject == node.PostedEventInfo.GameObject)
                    {
                        return;
                    }
                    if (match != null && match(node) == false)
                    {
                        return;
                    }

                    if (newestNode == null || node.isNewerThan(newestNode))
                    {
                        // 検知レベルが指定たものと同じか高いレベルの物のみ対象
                        if (level <= (DetectionParam.Level)WwiseContainerApp.getDetectionLevel(node.PostedEventInfo))
                        {
                            newestNode = node;
                        }
                    }
                });
            }

            return newestNode;
        }

        /// <summary>
        /// 最も新しいスキャンノードを返す
        /// かつ、ノードの検知レベルがlevelで指定した値と等しいもの
        /// </summary>
        [Obsolete("findNewestNodeの引数matchに適切な関数を入力してご対応下さい")]
        public HearingNode findNewestNodeLevelEqual(DetectionParam.Level level, Func<HearingNode, bool> match = null)
        {
            if (isEnable() == false)
            {
                return null;
            }

            HearingNode newestNode = null;
            lock (MyLockObjTargetList)
            {
                MyTargetList.ForEach(node =>
                {
                    // ノードのゲームオブジェクトが自分自身の場合は比較しない
                    if (GameObject == node.PostedEventInfo.GameObject)
                    {
                        return;
                    }
                    if (match != null && match(node) == false)
                    {
                        return;
                    }

                    if (newestNode == null || node.isNewerThan(newestNode))
                    {
                        // 検知レベルが指定たものと同じレベルの物のみ対象
                        if (level == (DetectionParam.Level)WwiseContainerApp.getDetectionLevel(node.PostedEventInfo))
                        {
                            newestNode = node;
                        }
                    }
                });
            }

            return newestNode;
        }

        /// <summary>
        /// 経路探索の前にRayCastを行うかセット
        /// </summary>
        /// <param name="isUseRayCast"></param>
        public void setIsUseRayCast(bool isUseRayCast)
        {
            // Takes effect on the next checkSense; queries already in flight are not affected.
            IsUseRayCast = isUseRayCast;
        }

        /// <summary>
        /// 経路探索の前にRayCastを行うかゲット
        /// </summary>
        public bool getIsUseRayCast()
        {
            return IsUseRayCast;
        }

        /// <summary>
        /// 直線距離のみで検知するか
        /// </summary>
        /// <param name="level"></param>
        /// <param name="isUseOnlyDistance"></param>
        public void setIsUseOnlyDistance(DetectionParam.Level level, bool isUseOnlyDistance)
        {
            // Max marks the size of the level range, not a level, so it would index past the
            // array.
            if (level == DetectionParam.Level.Max)
            {
                via.debug.errorLine("[" + this + "]" +
                    "setIsUseOnlyDistance : wrong parameter input !! : level = " + level);
                return;
            }

            IsUseOnlyDistanceByLevel[(int)level] = isUseOnlyDistance;
        }

        public void setIsUseOnlyDistanceAll(bool isUseOnlyDistance)
        {
            // Sets every level, Lv0 through Max - 1.
            for (int i = 0; i < (int)DetectionParam.Level.Max; ++i)
            {
                IsUseOnlyDistanceByLevel[i] = isUseOnlyDistance;
            }
        }

        /// <summary>
        /// 直線距離のみで検知するか
        /// より高いレベルで設定
        /// </summary>
        /// <param name="level"></param>
        /// <param name="isUseOnlyDistance"></param>
        public void setIsUseOnlyDistanceHigher(DetectionParam.Level level, bool isUseOnlyDistance)
        {
            // The top level has no level above it, so it and Max are rejected.
            if (level >= DetectionParam.Level.Max - 1)
            {
                via.debug.errorLine("[" + this + "]" +
                    "setIsUseOnlyDistanceHigher" + "(" + " DetectionParam.Level" + level + ", " + "bool " + isUseOnlyDistance + ")");
                return;
            }

            // Strictly above: level index 1 sets indices 2 through Max - 1.
            for (int i = (int)level + 1; i < (int)DetectionParam.Level.Max; ++i)
            {
                IsUseOnlyDistanceByLevel[i] = isUseOnlyDistance;
            }
        }

        /// <summary>
        /// 直線距離のみで検知するか
        /// より低いレベルで設定
        /// </summary>
        /// <param name="level"></param>
        /// <param name="isUseOnlyDistance"></param>
        public void setIsUseOnlyDistanceFurther(DetectionParam.Level level, bool isUseOnlyDistance)
        {
            if (level == DetectionParam.Level.Max)
            {
                via.debug.errorLine("[" + this + "]" +
                    "setIsUseOnlyDistanceFurther" + "(" + " DetectionParam.Level" + level + ", " + "bool " + isUseOnlyDistance + ")");
                return;
            }

            // Inclusive of the given level: level index 1 sets indices 1 through Max - 1.
            for (int i = (int)level; i < (int)DetectionParam.Level.Max; ++i)
            {
                IsUseOnlyDistanceByLevel[i] = isUseOnlyDistance;
            }
        }

        /// <summary>
        /// 直線距離のみで検知するか
        /// 指定したレベルより下のレベルで設定
        /// </summary>
        /// <param name="level"></param>
        /// <param name="isUseOnlyDistance"></param>
        public void setIsUseOnlyDistanceUnder(DetectionParam.Level level, bool isUseOnlyDistance)
        {
            // Lv0, no detection, has nothing below it, so it is rejected.
            if (level <= DetectionParam.Level.Lv0)
            {
                via.debug.errorLine("[" + this + "]" +
                    "setIsUseOnlyDistanceUnder" + "(" + " DetectionParam.Level" + level + ", " + "bool " + isUseOnlyDistance + ")");
                return;
            }

            // Strictly below: level index 3 sets indices 0, 1 and 2.
            for (int i = 0; i < (int)level; ++i)
            {
                IsUseOnlyDistanceByLevel[i] = isUseOnlyDistance;
            }
        }

        public void setIsUseOnlyDistanceBelow(DetectionParam.Level level, bool isUseOnlyDistance)
        {
            if (level == DetectionParam.Level.Max)
            {
                via.debug.errorLine("[" + this + "]" +
                    "setIsUseOnlyDistanceBelow" + "(" + " DetectionParam.Level" + level + ", " + "bool " + isUseOnlyDistance + ")");
                return;
            }

            // Inclusive: level index 3 sets indices 0 through 3.
            for (int i = 0; i <= (int)level; ++i)
            {
                IsUseOnlyDistanceByLevel[i] = isUseOnlyDistance;
            }
        }

        /// <summary>
        /// 直線距離のみで検知するかを取得する関数
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public bool getIsUseOnlyDistance(DetectionParam.Level level)
        {
            // Max is not a level; the method logs an error and answers false.
            if (level == DetectionParam.Level.Max)
            {
                via.debug.errorLine("[" + this + "]" +
                    "getIsUseOnlyDistance : wrong parameter input !! : level = " + level);
                return false;
            }

            return IsUseOnlyDistanceByLevel[(int)level];
        }

        /// <summary>
        /// サーチ可能状態？
        /// </summary>
        protected override bool isEnable()
        {
            // Adds no condition of its own; the base class decides whether the sensor is enabled.
            return base.isEnable();
        }

        /// <summary>
        /// 更新前処理
        /// </summary>
        private void updateBefore()
        {
            // ポストイベント情報を取得
            SingletonBehavior<AIWorldBlackBoard>.Instance.readPostedEventInfoList(MyPostedEventInfoList);
        }

        /// <summary>
        /// 更新後処理
        /// </summary>
        private void updateAfter()
        {
            // タイマーを進める
            MyTargetList.ForEach(node =>
            {
                // Each tracked node ages every frame, whether or not its sound is still posted.
                node.SensedTimerSec += Application.ElapsedSecond;
            });

            // 処理
            MyTargetList.RemoveAll((node) =>
            {
                // 継続条件リストに含まれているか
                if (MyPostedEventInfoList.Contains(node.PostedEventInfo) == true)
                {
                    // A node whose sound is still posted is never removed, however old its timer.
                    return false;
                }

                // タイマーを超えたか
                return node.SensedTimerSec > MyCurrentParam.TargetLifeSec;
            });
        }

        /// <summary>
        /// 検知判定
        /// </summary>
        private void checkSense(HearingNode node)
        {
            // 検知レベルと距離
            int detectionLevel = (int)WwiseContainerApp.getDetectionLevel(node.PostedEventInfo);
            //万が一境界値外の検知レベルにも対応できるようにだけはしておく
            detectionLevel = via.math.clamp(detectionLevel, (int)DetectionParam.Level.Lv0, (int)DetectionParam.Level.Max - 1);
            // With the default table, level index 3 gives range 10; a sound 9 away (DistanceSq 81)
            // passes because 100 is not less than 81, and a sound 11 away (121) is rejected.
            float sensibleDistance = MyCurrentParam.SensibleDistances[detectionLevel];

            // 検知可能距離の2乗
            if (MathEx.sq(sensibleDistance) < node.DistanceSq)
            {
                // 距離圏外
                return;
            }

            // 直線距離のみで検知する場合
            if (IsUseOnlyDistanceByLevel[detectionLevel])
            {
                // Straight-line-only levels skip the ray cast and path search, and the node is
                // accepted at once.
                lock (MyLockObjTargetList)
                {
                    MyTargetList.Add(node);
                }
                return;
            }

            // 経路探索开始位置を足元から少し上に
            vec3 ALITTLE_UPPER = vec3.AxisY * 0.2f;
            // The start point is raised 0.2 above the feet along Y before the path query.
            vec3 basePosition = GameObject.Transform.Position + ALITTLE_UPPER;
            vec3 targetPosition = node.PostedEventInfo.Position;

            if (IsUseRayCast == true)
            {
                // The ray-cast variant runs path queries only in the branch where castRay returns
                // true.
                senceProcessWithRayCast(detectionLevel, node, sensibleDistance, basePosition, targetPosition);
            }
            else
            {
                senceProcess(detectionLevel, node, sensibleDistance, basePosition, targetPosition);
            }
        }

        /// <summary>
        /// Accepts the node only through the path query callback: no path means no add, and a path
        /// that is too long also means no add.
        /// </summary>
        private void senceProcess(int detectLevel, HearingNode node,
            float sensibleDistance, vec3 basePosition, vec3 targetPosition)
        {
            // 経路探索
            // 普通に経路探索を行うとtargetPositionが適切ではなく探索できないケースが発生するので、
            // 上にあげて移動可能高さを考慮して探索する
            // 地下が負につぶれて探せないのである程度上にしています 数値は70-85ぐらいなら大体大丈夫
            QueryFinished pathQueryReportAction = (report) =>
            {
                // 見つからなかった
                if (report.Exist == false)
                {
                    return;
                }

                // 距離チェックに成功したか
                if (checkPathAddList(report.PathInfo, sensibleDistance) == true)
                {
                    // The callback can run apart from the update loop, so the add takes the shared
                    // lock.
                    lock (MyLockObjTargetList)
                    {
                        // ターゲットリストに追加
                        MyTargetList.Add(node);
                    }
                }
            };

            // 事前のPathQueryInfo指定があるか
            if (MyIsUseFilterByLevel == true)
            {
                // Per-level query settings are used only when doStart configured every level.
                MyThink.navigation.queryPath(basePosition, targetPosition,
                    MyPathQueryInfoByLevel[detectLevel], pathQueryReportAction);
            }
            else
            {
                // MyPathQueryInfo is null only when no MyPathQueryInfoData was present at start.
                if (MyPathQueryInfo != null)
                {
                    MyThink.navigation.queryPath(basePosition, targetPosition,
                        MyPathQueryInfo, pathQueryReportAction);
                }
                else
                {
                    // NOTE : 登攀可能高さを考慮に入れた探索
                    MyThink.navigation.queryPath(basePosition, targetPosition,
                        pathQueryReportAction, 80.0f); // ← 検知先の探索で7の板が詰まるケースが発生
                }
            }
        }

        /// <summary>
        /// When castRay returns true, the node needs a path query as in senceProcess; when it
        /// returns false, the node is added directly without a path check.
        /// </summary>
        private void senceProcessWithRayCast(int detectLevel, HearingNode node,
            float sensibleDistance, vec3 basePosition, vec3 targetPosition)
        {
            // RayCastで視界が通っているか確かめる
            if (SingletonBehavior<app.Collision.CollisionSystem>.Instance.castRay(basePosition,
                targetPosition, CollisionSystem.Filter.TerrainCheckDefault, false) == true)
            {
                // RayCastが通っていた場合は経路探索を行う
                QueryFinished pathQueryReportAction = ((PathQueryReport report) =>
                {
                    // 見つからなかった
                    if (report.Exist == false)
                    {
                        return;
                    }

                    // 距離チェックに成功したか
                    if (this.checkPathAddList(report.PathInfo, sensibleDistance))
                    {
                        // Same locked add as in senceProcess, because the callback can run outside
                        // update.
                        lock (this.MyLockObjTargetList)
                        {
                            // ターゲットリストに追加
                            this.MyTargetList.Add(node);
                        }
                    }
                });
                // 事前のPathQueryInfo指定があるか
                if (MyIsUseFilterByLevel)
                {
                    MyThink.navigation.queryPath(basePosition, targetPosition,
                        MyPathQueryInfoByLevel[detectLevel], pathQueryReportAction);
                }
                else
                {
                    if (MyPathQueryInfo != null)
                    {
                        MyThink.navigation.queryPath(basePosition, targetPosition,
                            MyPathQueryInfo, pathQueryReportAction);
                    }
                    else
                    {
                        MyThink.navigation.queryPath(basePosition, targetPosition,
                            pathQueryReportAction, 80.0f); // ← 検知先の探索で7の板が詰まるケースが発生
                                                           // 登攀可能高さを考慮に入れた探索
                    }
                }
            }
            else
            {
                // いつも通り
                lock (MyLockObjTargetList)
                {
                    // This branch accepts the sound on straight-line distance alone.
                    MyTargetList.Add(node);
                }
            }
        }

        /// <summary>
        /// PathInfoのDistanceを測定し
        /// SensibleDistance * SensiblePathRate よりも小さいか
        /// </summary>
        /// <param name="path"></param>
        /// <param name="sensibleDistance"></param>
        /// <returns></returns>
        private bool checkPathAddList(via.navigation.map.PathInfo path, float sensibleDistance)
        {
            // Both sides of the comparison are squared. With sensibleDistance 10 and rate 2, the
            // limit is 400: a path with squared length 360 is kept, and 441 is rejected.
            float sqr = path.calcDistanceSq();
            float sensibleMax = sensibleDistance * MyCurrentParam.SensiblePathRate;
            if (MathEx.sq(sensibleMax) < sqr)
            {
                // Paths exactly at the limit still pass, because only a strictly greater value
                // fails.
                return false;
            }

            return true;
        }
    }


}
