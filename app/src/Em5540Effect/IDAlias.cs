namespace Em5540Effect {
    /// <summary>
    /// エフェクトシーケンスのIDの定数。base.playのパラメータとして与えると
    /// indexの代わりに対応したIDのエフェクトシーケンスを再生します。
    /// </summary>
    /// <seealso cref="EffIDAlias"/>
    public enum IDAlias : int {
        /// <summary>火エフェクトシーケンス</summary>
        Fire = 0,
        /// <summary>蟲誘導位置_0エフェクトシーケンス</summary>
        BugWait_00 = 1,
        /// <summary>蟲誘導位置_1エフェクトシーケンス</summary>
        BugWait_01 = 2,
        /// <summary>蟲誘導位置_2エフェクトシーケンス</summary>
        BugWait_02 = 3,
        /// <summary>蟲誘導位置_3エフェクトシーケンス</summary>
        BugWait_03 = 4,
        /// <summary>蟲誘導位置_4エフェクトシーケンス</summary>
        BugWait_04 = 5,
        /// <summary>蟲誘導位置_5エフェクトシーケンス</summary>
        BugWait_05 = 6,
        /// <summary>蟲誘導位置_6エフェクトシーケンス</summary>
        BugWait_06 = 7,
        /// <summary>蟲誘導位置_7エフェクトシーケンス</summary>
        BugWait_07 = 8,
        /// <summary>蟲誘導位置_8エフェクトシーケンス</summary>
        BugWait_08 = 9,
        /// <summary>蟲誘導位置_9エフェクトシーケンス</summary>
        BugWait_09 = 10,
        /// <summary>受容エフェクトシーケンス</summary>
        Resident = 11,
    };
}
