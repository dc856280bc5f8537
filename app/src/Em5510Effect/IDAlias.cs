namespace Em5510Effect {
    /// <summary>
    /// エフェクトシーケンスのIDの定数。base.playのパラメータとして与えると
    /// indexの代わりに対応したIDのエフェクトシーケンスを再生します。
    /// </summary>
    /// <seealso cref="EffIDAlias"/>
    public enum IDAlias : int {
        /// <summary>蟲生成エフェクトシーケンス</summary>
        BugGenerate_00 = 0,
        /// <summary>蟲生成エフェクトシーケンス</summary>
        BugGenerate_01 = 1,
        /// <summary>蟲生成エフェクトシーケンス</summary>
        BugGenerate_02 = 2,
        /// <summary>受容エフェクトシーケンス</summary>
        Resident = 3,
        /// <summary>破壊エフェクトシーケンス_0</summary>
        Break_00 = 4,
        /// <summary>破壊エフェクトシーケンス_1</summary>
        Break_01 = 5,
        /// <summary>破壊エフェクトシーケンス_2</summary>
        Break_02 = 6,
        /// <summary>火滑り_0エフェクトシーケンス</summary>
        FireSlip_00 = 7,
        /// <summary>火滑り_1エフェクトシーケンス</summary>
        FireSlip_01 = 8,
        /// <summary>火破壊エフェクトシーケンス</summary>
        FireBreak = 9,
        /// <summary>酸滑り_0エフェクトシーケンス</summary>
        AcidSlip_00 = 10,
        /// <summary>酸滑り_1エフェクトシーケンス</summary>
        AcidSlip_01 = 11,
    };
}
