using via;

namespace app
{
    /// <summary>
    /// 注目情報
    /// One entry of an AttentionMemory: what is looked at, its parameters and its current score.
    /// </summary>
    public class Attention
    {
        /// <summary>
        /// 注目対象の種類
        /// </summary>
        public enum Type
        {
            Character,
            Player,
            Enemy,
            Marker,
        }

        public Attention(AttentionParam param)
        {
            this.param = param;
        }

        /// <summary>
        /// 注目パラメータ
        /// </summary>
        public AttentionParam param { get; private set; }

        public GameObject target { get; set; }

        public Type targetType { get; set; }

        /// <summary>
        /// 注目位置（対象の現在位置）
        /// </summary>
        public vec3 targetPos
        {
            get { return target != null ? target.Transform.Position : vec3.Zero; }
        }

        /// <summary>
        /// 対象のマーカー（マーカー以外は null）
        /// </summary>
        public LookAtMarker marker
        {
            get { return target != null ? target.getComponent<LookAtMarker>() : null; }
        }

        /// <summary>
        /// 現在の注目度
        /// </summary>
        public float currentLevel { get; set; }

        /// <summary>
        /// 一度見たあとの無効時間（秒）。0 以下で有効
        /// </summary>
        public float disableTimer { get; set; }

        public bool isEnable
        {
            get { return disableTimer <= 0; }
        }

        /// <summary>
        /// 削除待ち
        /// </summary>
        public bool isKill { get; set; }

        /// <summary>
        /// 削除待ちの経過時間（秒）
        /// </summary>
        public float killTimer { get; set; }

        /// <summary>
        /// 注目距離の範囲内か
        /// </summary>
        public bool inRange(float dist)
        {
            return param.distanceMin <= dist && dist <= param.distanceMax;
        }

        /// <summary>
        /// 距離から注目度を求める。最少距離で level、最大距離で 0
        /// </summary>
        public float calcCurrentLevel(float dist)
        {
            float range = param.distanceMax - param.distanceMin;
            if (range <= 0)
            {
                return param.level;
            }
            float rate = 1.0f - (dist - param.distanceMin) / range;
            if (rate < 0) rate = 0;
            if (rate > 1) rate = 1;
            return param.level * rate;
        }
    }
}
