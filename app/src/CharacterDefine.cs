namespace app {
  /// <summary>
  /// Shared enums for characters; their numeric values are fixed from zero.
  /// </summary>
  public class CharacterDefine {
    /// <summary>
    /// キャラクタタイプ
    /// </summary>
    public enum Type {
      Player = 0,
      Enemy,
      Npc,
    }

    /// <summary>
    /// キャラクタ行動基本状態
    /// 代表的な状態で注目するアニメーション単位
    /// </summary>
    public enum MoveType {
      Idle = 0,
      Walk,
      Run,
      Crouch,
      Crawl,
      Supine,
      Other, // その他
    }

    /// <summary>
    /// 感情
    /// </summary>
    public enum Condition {
      Normal = 0, // 通常
      Angry,      // 怒り
      Dying,      // 死にそう
      Fear,       // 恐怖
      Weak,       // 脆弱

      /// <summary>
      /// Anything is a wildcard for matching, not a real condition of a character.
      /// </summary>
      Anything,   // 状態に依存しない場合
    }

    /// <summary>
    /// 主に戦闘力に影響する体力などの状態
    /// 行動力が変わるなどの反映はしない
    /// </summary>
    public enum Vitality {
      /// <summary>
      /// Full also stands for the case where no attack pattern is set.
      /// </summary>
      Full = 0,   // 満タン体力状態 or なんでも攻撃パターン「なし」状態
      Normal,     // 通常体力状態
      Weak,       // 疲労状態
      Dying,      // 瀕死状態
    }

    /// <summary>
    /// Handの左右
    /// </summary>
    public enum Hand {
      Right = 0,
      Left,
      Both,
    };
  }
}
