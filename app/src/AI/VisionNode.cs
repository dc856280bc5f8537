using System;
using via;

namespace app.AI
{
    /// <summary>
    /// 視覚ノード
    /// </summary>
    [Serializable]
    public class VisionNode
    {
        /// <summary>
        /// 目標
        /// </summary>
        public GameObject Target;

        /// <summary>
        /// キャプチャしたビーコン
        /// </summary>
        public AIVisionBeacon Beacon;

        /// <summary>
        /// 距離(AIセンサーの視点から見た)
        /// </summary>
        public float DistanceSq;

        /// <summary>
        /// 前回捕捉したか
        /// </summary>
        public bool IsSensed;

        /// <summary>
        /// 視覚の中に入っているか
        /// </summary>
        public bool IsInsight;

        /// <summary>
        /// 視覚の内部に入っているか(補正付き)
        /// <para/>一度視覚の内部に入ると以降無条件で視覚の内部判定になる
        /// </summary>
        public bool IsInsightSub;

        /// <summary>
        /// 絶対圏内に入っているか
        /// </summary>
        public bool IsInAbsoluteRange;

        /// <summary>
        /// 前回捕捉位置
        /// </summary>
        public vec3 LastSensedPosition;

        /// <summary>
        /// 前回捕捉回転
        /// </summary>
        public Quaternion LastSensedRotation;

        /// <summary>
        /// 前回捕捉時のビーコン位置
        /// </summary>
        public vec3 LastSensedBeaconPosition;

        /// <summary>
        /// 視覚の中にいる継続時間
        /// </summary>
        public float InsightElapsedSec;

        /// <summary>
        /// 補助の視覚の中にいる継続時間
        /// </summary>
        public float InsightSubElapsedSec;

        /// <summary>
        /// 絶対圏内にいる継続時間
        /// </summary>
        public float InAbsoluteRangeElapsedSec;

        /// <summary>
        /// 視覚の外にいる継続時間
        /// </summary>
        public float OutsightElapsedSec;

        /// <summary>
        /// 捕捉継続タイマー
        /// </summary>
        public float SensedElapsedSec;

        /// <summary>
        /// 最後に捕捉したときからどれだけの時間が経過したか
        /// </summary>
        public float LastSensedElapsedSec;

        /// <summary>
        /// 同一ノードか
        /// </summary>
        public bool isSame(VisionNode node)
        {
            // The same instance always counts as the same node, even when its Target or Beacon is
            // null.
            if (this == node)
            {
                return true;
            }

            return isSame(node.Target, node.Beacon);
        }

        /// <summary>
        /// 同一ノードか
        /// </summary>
        public bool isSame(GameObject target, AIBeacon beacon)
        {
            // Both Target and Beacon must be non-null and match. Separate nodes that have a null
            // Target or Beacon never compare as the same.
            if (Target != null && Target == target &&
                Beacon != null && Beacon == beacon)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 比較したノードよりも
        /// 新しいか
        /// </summary>
        public bool isNewerThan(VisionNode node)
        {
            // まず前回捕捉されているかどうか
            if (IsSensed == true)
            {
                // A node that is currently sensed is always newer than one that is not sensed.
                if (node.IsSensed == false)
                {
                    return true;
                }
                // Between two sensed nodes, the one with the shorter sensing time counts as newer.
                return SensedElapsedSec < node.SensedElapsedSec;
            }
            else if (node.IsSensed == true)
            {
                // A node that is not sensed is never newer than one that is sensed.
                return false;
            }

            // 捕捉されていない同士は経過時間で比較
            return LastSensedElapsedSec < node.LastSensedElapsedSec;
        }
    }
}
