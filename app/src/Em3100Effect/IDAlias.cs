namespace Em3100Effect {
    /// <summary>
    /// エフェクトシーケンスのIDの定数。base.playのパラメータとして与えると
    /// indexの代わりに対応したIDのエフェクトシーケンスを再生します。
    /// </summary>
    /// <seealso cref="EffIDAlias"/>
    public enum IDAlias : int {
        /// <summary>受容エフェクトシーケンス</summary>
        Resident = 0,
        /// <summary>蟲集めエフェクトシーケンス</summary>
        BugGather = 1,
        /// <summary>蟲合成エフェクトシーケンス</summary>
        BugHoleGoki = 2,
        /// <summary>蟲切り離しエフェクトシーケンス</summary>
        BugDrop = 3,
    };
}
