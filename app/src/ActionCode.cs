namespace app {
  /// <summary>
  /// Action number plus a variant; Type -1 means the variant is picked at random.
  /// </summary>
  public struct ActionCode {
    /// <summary>
    /// アクション内部番号
    /// </summary>
    public int No;
    /// <summary>
    /// 番号内の「型」
    /// 省略時は-1
    /// 基本的には、指定する-1（ランダム）を使用する
    /// </summary>
    public int Type;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public ActionCode(int no) {
      // With only a number given, the variant is left as -1 for random choice.
      No = no;
      Type = -1;
    }
    public ActionCode(int no, int type) {
      No = no;
      Type = type;
    }
    /// <summary>
    /// The forms its callers write: a family's action number enum, or the number as uint.
    /// </summary>
    public ActionCode(System.Enum no, int type = -1) : this(System.Convert.ToInt32(no), type) { }
    public ActionCode(uint no, int type = -1) : this((int)no, type) { }

    /// <summary>
    /// Variants of Em3000's AttackToGrapple request, as its goal names them: the five moves, then
    /// the same five as the step-in (_EX) form, in the order of the action's Type numbers.
    /// </summary>
    public enum CodeAttackToGrapple {
      AttackToGrappel_Front,
      AttackToGrappel_Back,
      AttackToGrappel_Left,
      AttackToGrappel_Right,
      AttackToGrappel_Front2,
      AttackToGrappel_Front_EX,
      AttackToGrappel_Back_EX,
      AttackToGrappel_Left_EX,
      AttackToGrappel_Right_EX,
      AttackToGrappel_Front2_EX,
    }
    /// <summary>
    /// Variant of Em3000's OpenDoor request while wandering: the action's first type, the plain open.
    /// </summary>
    public enum CodeOpenDoor {
      Wander,
    }
  }
}
