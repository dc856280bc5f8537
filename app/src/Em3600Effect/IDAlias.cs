namespace Em3600Effect {
    /// <summary>
    /// エフェクトシーケンスのIDの定数。base.playのパラメータとして与えると
    /// indexの代わりに対応したIDのエフェクトシーケンスを再生します。
    /// </summary>
    /// <seealso cref="EffIDAlias"/>
    public enum IDAlias : int {
        /// <summary>受容エフェクトシーケンス</summary>
        Resident = 0,
        /// <summary>グラップエフェクトシーケンス</summary>
        Grapple = 1,
        /// <summary>生成エフェクトシーケンス</summary>
        Generate = 2,
        /// <summary>スニークヒントエフェクトテスト_0エフェクトシーケンス</summary>
        SneakHint_00 = 3,
        /// <summary>スニークヒントエフェクトテスト_1エフェクトシーケンス</summary>
        SneakHint_01 = 4,
        /// <summary>スニークヒントエフェクトテスト_2エフェクトシーケンス</summary>
        SneakHint_02 = 5,
        /// <summary>スニークヒントエフェクトテスト_3エフェクトシーケンス</summary>
        SneakHint_03 = 6,
        /// <summary>スニークヒントエフェクトテスト_4エフェクトシーケンス</summary>
        SneakHint_04 = 7,
        /// <summary>スニークヒントエフェクトテスト_5エフェクトシーケンス</summary>
        SneakHint_05 = 8,
        /// <summary>スニークヒントエフェクトテスト_6エフェクトシーケンス</summary>
        SneakHint_06 = 9,
        /// <summary>スニークヒントエフェクトテスト_7エフェクトシーケンス</summary>
        SneakHint_07 = 10,
        /// <summary>スニークヒントエフェクトテスト_8エフェクトシーケンス</summary>
        SneakHint_08 = 11,
        /// <summary>スニークヒントエフェクトテスト_9エフェクトシーケンス</summary>
        SneakHint_09 = 12,
        /// <summary>スニークヒントエフェクトテスト_10エフェクトシーケンス</summary>
        SneakHint_10 = 13,
        /// <summary>スニークヒントエフェクトテスト_11エフェクトシーケンス</summary>
        SneakHint_11 = 14,
        /// <summary>スニークヒントエフェクトテスト_12エフェクトシーケンス</summary>
        SneakHint_12 = 15,
        /// <summary>スニークヒントエフェクトテスト_13エフェクトシーケンス</summary>
        SneakHint_13 = 16,
        /// <summary>スニークヒントエフェクトテスト_14エフェクトシーケンス</summary>
        SneakHint_14 = 17,
        /// <summary>スニークヒントエフェクトテスト_15エフェクトシーケンス</summary>
        SneakHint_15 = 18,
        /// <summary>スニークヒントエフェクトテスト_16エフェクトシーケンス</summary>
        SneakHint_16 = 19,
        /// <summary>スニークヒントエフェクトテスト_17エフェクトシーケンス</summary>
        SneakHint_17 = 20,
        /// <summary>スニークヒントエフェクトテスト_18エフェクトシーケンス</summary>
        SneakHint_18 = 21,
        /// <summary>弱点被弾エフェクトシーケンス</summary>
        WeakPointHit = 22,
        /// <summary>激怒エフェクトシーケンス</summary>
        AngryMode = 23,
        /// <summary>窓が割れる</summary>
        WindowBrake = 24,
        /// <summary>コアカバー破壊</summary>
        CoreCoverBreak = 25,
    };
}
