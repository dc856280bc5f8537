using via;
using via.physics;
using app.Collision;

namespace app.Collision {

  /// <summary>
  /// プレス判定用情報
  /// </summary>
  public class PressInfo : ContactInfo {

    /// <summary>
    /// 攻撃タイプ
    /// </summary>
    public PressUserData AttackUserData {
      get; set;
    }

    /// <summary>
    /// 被攻撃タイプ
    /// </summary>
    public PressUserData DamageUserData {
      get; set;
    }

    /// <summary>
    /// クリア
    /// </summary>
    public override void clear() {
      
      // Drops both user data references so a reused info never keeps old press data.
      base.clear();
      AttackUserData = null;
      DamageUserData = null;
    }

    /// <summary>
    /// コピー
    /// </summary>
    public virtual void copy(PressInfo src) {

      // Copies the references, so both infos share the same user data objects.
      base.copy(src);
      AttackUserData = src.AttackUserData;
      DamageUserData = src.DamageUserData;
    }
  }
}
