namespace Em4100Effect {
    /// <summary>
    /// エフェクトシーケンスのIDの定数。base.playのパラメータとして与えると
    /// indexの代わりに対応したIDのエフェクトシーケンスを再生します。
    /// </summary>
    /// <seealso cref="EffIDAlias"/>
    public enum IDAlias : int {
        /// <summary>頭部破壊エフェクトシーケンス</summary>
        LostHead = 0,
    };
}
