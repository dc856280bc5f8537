/*
 * Abstract base for contact user data on request sets. It carries a priority and a shared bit test
 * that the attack, damage and press user data use to read their attribute fields.
 */
using via;
using via.physics;

namespace app.Collision {
  public abstract class ContactBaseUserData : via.physics.RequestSetColliderUserData {
    // 処理受付優先度
    // 登録する項目の優先度が低い場合、既に登録してある同判定がされる
    public PriorityLevel Priority;

    // 優先度用列挙
    public enum PriorityLevel {
      /// <summary>
      /// The high hex digit gives the group (0 system, 1 press, 2 attack, 3 damage) and the low
      /// digit the rank within it. The 0x10, 0x20 and 0x30 entries only mark where each group
      /// begins.
      /// </summary>
      SystemDefault                   = 0x00,
      SystemQuery                     = 0x01,
      __________________________P16    = 0x10,

      Press0_Low                      = 0x11,
      Press1                          = 0x12,
      Press2                          = 0x13,
      Press3_Middle                   = 0x14,
      Press4                          = 0x15,
      Press5                          = 0x16,
      Press6_High                     = 0x17,
      Press7_Fix                      = 0x18,
      __________________________P32    = 0x20,

      Attack0_Low                     = 0x21,
      Attack1                         = 0x22,
      Attack2                         = 0x23,
      Attack3_Middle                  = 0x24,
      Attack4                         = 0x25,
      Attack5                         = 0x26,
      Attack6_High                    = 0x27,
      __________________________P48    = 0x30,

      Damage0_Low                     = 0x31,
      Damage1                         = 0x32,
      Damage2                         = 0x33,
      Damage3_Middle                  = 0x34,
      Damage4                         = 0x35,
      Damage5                         = 0x36,
      Damage6_High                    = 0x37,
    };

    /// <summary>
    /// 属性値がオンオフどちらかを確認
    /// 指定属性がデフォルトオンの場合trueを返す
    /// </summary>
    /// <returns>true:オン false:オフ</returns>
    protected bool _isOn(uint attr, int bitIndex) {
      const int BIT_TABLE_ON = 1;
      const uint MENTENANCE_OFF = 0x00000000;
      // Masks attr with bit bitIndex. Example: bitIndex 4 tests 0x10, so attr 0x12 gives true and
      // attr 0x02 gives false.
      if ((attr & (BIT_TABLE_ON << bitIndex)) != MENTENANCE_OFF) {
        return true;
      }
      return false;
    }

    /// <summary>
    /// constructorはprotectedにしてくれ
    /// インスタンス生成できないと作成できないので
    /// </summary>
    protected ContactBaseUserData() {
    }
  }
}
