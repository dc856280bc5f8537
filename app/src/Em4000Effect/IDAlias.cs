namespace Em4000Effect {
    /// <summary>
    /// エフェクトシーケンスのIDの定数。base.playのパラメータとして与えると
    /// indexの代わりに対応したIDのエフェクトシーケンスを再生します。
    /// </summary>
    /// <seealso cref="EffIDAlias"/>
    public enum IDAlias : int {
        /// <summary>頭部破壊エフェクトシーケンス</summary>
        LostHead = 0,
        /// <summary>左腕破壊エフェクトシーケンス</summary>
        LostLeftArm = 1,
        /// <summary>右腕破壊エフェクトシーケンス</summary>
        LostRightArm = 2,
        /// <summary>左足破壊エフェクトシーケンス</summary>
        LostLeftLeg = 3,
        /// <summary>右足破壊エフェクトシーケンス</summary>
        LostRightLeg = 4,
    };
}
