namespace Em5400Effect {
    /// <summary>
    /// エフェクトシーケンスのIDの定数。base.playのパラメータとして与えると
    /// indexの代わりに対応したIDのエフェクトシーケンスを再生します。
    /// </summary>
    /// <seealso cref="EffIDAlias"/>
    public enum IDAlias : int {
        /// <summary>羽連続使用エフェクトシーケンス</summary>
        WingBlur = 0,
        /// <summary>羽(攻撃無し)で分散死亡</summary>
        DisperseDead = 1,
        /// <summary>燃え死亡</summary>
        BurnDead = 2,
    };
}
