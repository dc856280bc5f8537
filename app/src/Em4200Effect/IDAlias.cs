namespace Em4200Effect {
    /// <summary>
    /// エフェクトシーケンスのIDの定数。base.playのパラメータとして与えると
    /// indexの代わりに対応したIDのエフェクトシーケンスを再生します。
    /// </summary>
    /// <seealso cref="EffIDAlias"/>
    public enum IDAlias : int {
        /// <summary>爆発エフェクトシーケンス</summary>
        Explosion = 0,
        /// <summary>飛沫エフェクトシーケンス</summary>
        Splash = 1,
        /// <summary>上下飛沫エフェクトシーケンス</summary>
        VerticalSplash = 2,
        /// <summary>左右飛沫エフェクトシーケンス</summary>
        HorizontalSplash = 3,
        /// <summary>頭部破壊エフェクトシーケンス</summary>
        LostHead = 4,
        /// <summary>左腕破壊エフェクトシーケンス</summary>
        LostLeftArm = 5,
        /// <summary>右腕破壊エフェクトシーケンス</summary>
        LostRightArm = 6,
        /// <summary>左足破壊エフェクトシーケンス</summary>
        LostLeftLeg = 7,
        /// <summary>右足破壊エフェクトシーケンス</summary>
        LostRightLeg = 8,
        /// <summary>立ち飛沫エフェクトシーケンス</summary>
        StandSplashFromSequence = 9,
        /// <summary>歩き飛沫エフェクトシーケンス</summary>
        WalkSplashFromSequence = 10,
        /// <summary>這い飛沫エフェクトシーケンス</summary>
        CrawlSplashFromSequence = 11,
        /// <summary>輪ゴム飛沫エフェクトシーケンス</summary>
        SimpleSplashFromSequence = 12,
        /// <summary>掴み飛沫エフェクトシーケンス</summary>
        GrappleSplashFromSequence = 13,
        /// <summary>自己飛沫エフェクトシーケンス</summary>
        SelfSplashFromSequence = 14,
    };
}
