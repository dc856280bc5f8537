using via;
using via.attribute;


namespace app
{
    /// <summary>
    /// 軸描画デバッグコンポーネント
    /// </summary>
    public class DebugDrawJoint : DoomsBehavior
    {
        /// <summary>
        /// ジョイントの位置を描画するか
        /// </summary>
        public bool IsDrawJointPos = false;

        /// <summary>
        /// ジョイントの名前を描画するか
        /// </summary>
        public bool IsDrawJointName = false;

        /// <summary>
        /// ジョイントの行列を描画するか
        /// </summary>
        public bool IsDrawJointMatrix = false;

        /// <summary>
        /// プレイヤーの表示か
        /// </summary>
        public bool IsHuman = false;

        /// <summary>
        /// 色
        /// </summary>
        public Color Color = Color.LtGray;

        /// <summary>
        /// 更新処理
        /// </summary>
        public override void lateUpdate()
        {
        }
    }

    /// <summary>
    /// 軸描画デバッグコンポーネント
    /// 行列コントローラーの前
    /// </summary>
    [UpdateOrder(-120)]
    public class DebugDrawJointBefore : DebugDrawJoint
    {
    }

    /// <summary>
    /// 軸描画デバッグコンポーネント
    /// 行列コントローラーの後
    /// </summary>
    [UpdateOrder(120)]
    public class DebugDrawJointAfter : DebugDrawJoint
    {
    }
}
