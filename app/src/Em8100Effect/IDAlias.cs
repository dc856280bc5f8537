namespace Em8100Effect {
    /// <summary>
    /// エフェクトシーケンスのIDの定数。base.playのパラメータとして与えると
    /// indexの代わりに対応したIDのエフェクトシーケンスを再生します。
    /// </summary>
    /// <seealso cref="EffIDAlias"/>
    public enum IDAlias : int {
        /// <summary>爆発エフェクトシーケンス</summary>
        Explosion = 0,
        /// <summary>燃えエフェクトシーケンス</summary>
        Burn = 1,
        /// <summary>弱点1被弾エフェクトシーケンス</summary>
        HitWeak1 = 2,
        /// <summary>弱点2被弾エフェクトシーケンス</summary>
        HitWeak2 = 3,
        /// <summary>弱点3被弾エフェクトシーケンス</summary>
        HitWeak3 = 4,
        /// <summary>弱点4被弾エフェクトシーケンス</summary>
        HitWeak4 = 5,
        /// <summary>弱点5被弾エフェクトシーケンス</summary>
        HitWeak5 = 6,
        /// <summary>弱点6被弾エフェクトシーケンス</summary>
        HitWeak6 = 7,
        /// <summary>弱点7被弾エフェクトシーケンス</summary>
        HitWeak7 = 8,
        /// <summary>弱点8被弾エフェクトシーケンス</summary>
        HitWeak8 = 9,
        /// <summary>弱点1破壊エフェクトシーケンス</summary>
        BreakWeak1 = 10,
        /// <summary>弱点2破壊エフェクトシーケンス</summary>
        BreakWeak2 = 11,
        /// <summary>弱点3破壊エフェクトシーケンス</summary>
        BreakWeak3 = 12,
        /// <summary>弱点4破壊エフェクトシーケンス</summary>
        BreakWeak4 = 13,
        /// <summary>弱点5破壊エフェクトシーケンス</summary>
        BreakWeak5 = 14,
        /// <summary>弱点6破壊エフェクトシーケンス</summary>
        BreakWeak6 = 15,
        /// <summary>弱点7破壊エフェクトシーケンス</summary>
        BreakWeak7 = 16,
        /// <summary>弱点8破壊エフェクトシーケンス</summary>
        BreakWeak8 = 17,
        /// <summary>弱点破壊エフェクトシーケンス</summary>
        HitHead = 18,
        /// <summary>飛び沫エフェクトシーケンス</summary>
        Splash = 19,
        /// <summary>飛び沫ループエフェクトシーケンス</summary>
        SplashLoop = 20,
        /// <summary>飛沫予兆1エフェクトシーケンス</summary>
        SplashOmen1 = 21,
        /// <summary>飛沫予兆2エフェクトシーケンス</summary>
        SplashOmen2 = 22,
        /// <summary>飛沫予兆3エフェクトシーケンス</summary>
        SplashOmen3 = 23,
        /// <summary>飛沫予兆4エフェクトシーケンス</summary>
        SplashOmen4 = 24,
        /// <summary>飛沫予兆5エフェクトシーケンス</summary>
        SplashOmen5 = 25,
        /// <summary>飛沫予兆6エフェクトシーケンス</summary>
        SplashOmen6 = 26,
        /// <summary>飛沫予兆7エフェクトシーケンス</summary>
        SplashOmen7 = 27,
        /// <summary>飛沫予兆1破壊エフェクトシーケンス</summary>
        SplashOmenBreak1 = 28,
        /// <summary>飛沫予兆2破壊エフェクトシーケンス</summary>
        SplashOmenBreak2 = 29,
        /// <summary>飛沫予兆3破壊エフェクトシーケンス</summary>
        SplashOmenBreak3 = 30,
        /// <summary>飛沫予兆4破壊エフェクトシーケンス</summary>
        SplashOmenBreak4 = 31,
        /// <summary>飛沫予兆5破壊エフェクトシーケンス</summary>
        SplashOmenBreak5 = 32,
        /// <summary>飛沫予兆6破壊エフェクトシーケンス</summary>
        SplashOmenBreak6 = 33,
        /// <summary>飛沫予兆7破壊エフェクトシーケンス</summary>
        SplashOmenBreak7 = 34,
        /// <summary>地面直接攻撃飛沫左エフェクトシーケンス</summary>
        ShortAttackL = 35,
        /// <summary>地面直接攻撃飛沫右エフェクトシーケンス</summary>
        ShortAttackR = 36,
        /// <summary>尻尾攻撃飛沫左エフェクトシーケンス</summary>
        TailAttackL = 37,
        /// <summary>尻尾スイング飛沫左エフェクトシーケンス</summary>
        TailAttackSwingL = 38,
        /// <summary>尻尾攻撃飛沫右エフェクトシーケンス</summary>
        TailAttackR = 39,
        /// <summary>尻尾スイング飛沫右エフェクトシーケンス</summary>
        TailAttackSwingR = 40,
        /// <summary>手左エフェクトシーケンス</summary>
        HandL = 41,
        /// <summary>手右エフェクトシーケンス</summary>
        HandR = 42,
        /// <summary>手左溜まりエフェクトシーケンス</summary>
        HandSagL = 43,
        /// <summary>手右溜まりエフェクトシーケンス</summary>
        HandSagR = 44,
        /// <summary>体エフェクトシーケンス</summary>
        Body = 45,
        /// <summary>体光りエフェクトシーケンス</summary>
        BodyLight = 46,
        /// <summary>体溜まりエフェクトシーケンス</summary>
        BodySag = 47,
        /// <summary>尻尾エフェクトシーケンス</summary>
        Tail = 48,
        /// <summary>体ロングエフェクトシーケンス</summary>
        BodyLong = 49,
        /// <summary>体瞬間エフェクトシーケンス</summary>
        BodyShort = 50,
        /// <summary>下半分エフェクトシーケンス</summary>
        LowerBody = 51,
        /// <summary>尻尾瞬間エフェクトシーケンス</summary>
        TailShort = 52,
    };
}
