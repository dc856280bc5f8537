/*
 * Per-shape request-set user data: which body part the shape stands for, how its left or right
 * side is assigned, and its priority.
 */
using via;
using via.physics;
using app.Collision;

namespace app.Collision {
  public class ShapeUserData : via.physics.RequestSetColliderUserData {
    // パーツタイプ指定
    public PartsType Parts;

    // 兄弟パーツの左右区分け設定
    public enum SideCalcType {
      None = 0,
      FixR,  // 右パーツ
      FixL,  // 左パーツ
      Auto,  // 自動計算
    }
    public SideCalcType SideCalc = SideCalcType.None;

    // 当たり判定伝達順の優先度
    public PriorityLevel Priority = PriorityLevel.Priority3_Middle;
  }
}
