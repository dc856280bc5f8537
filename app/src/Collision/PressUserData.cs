using System;
using via;
using via.physics;
using via.attribute;
using app.Collision;

namespace app.Collision {
  /// <summary>
  /// Press data uses a single attribute word, so enum values must stay below 32.
  /// </summary>
  public class PressUserData : ContactBaseUserData {
    /// <summary>
    /// プレス属性
    /// </summary>
    public enum Attribute {
      SkipPressX   = 0x00000000, // 押し出し不可
      SkipPressY      ,
      SkipPressZ      ,
      ___b03          ,
    };

    /// <summary>
    /// タイマー
    /// </summary>
    public float Timer;

    /// <summary>
    /// 属性値
    /// </summary>
    [BitsValue("SkipPressX"
              ,"SkipPressY"
              ,"SkipPressZ"
              ,"___b03"
    )]
    public uint Attribute0;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public PressUserData() {
      // Presses default to the middle press priority.
      Priority = PriorityLevel.Press3_Middle; // プレスの基本優先ランク
    }

    /// <summary>
    /// プレス属性がデフォルトONか否かを確認
    /// </summary>
    /// <returns>true:オン false:オフ</returns>
    public bool isAttribute(Attribute attr) {
      int attrNo = (int)attr;
      // Uses the value directly as the bit index, since every attribute lives in Attribute0.
      return _isOn(Attribute0, attrNo);
    }
  }
}
