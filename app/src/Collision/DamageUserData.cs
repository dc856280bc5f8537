/*
 * User data for damage-receiving collision shapes. Its attribute flags sit in four 32-bit fields
 * laid out like the attack data: enum value / 32 picks the field and value % 32 the bit. New
 * objects start at the middle damage priority.
 */
using System;
using via;
using via.attribute;
using via.physics;

namespace app.Collision {
  public class DamageUserData : HitBaseUserData {

    /// <summary>
    /// 被ダメ属性一覧
    /// </summary>
    public enum Attribute {
      SkipHitStop   = 0x00000000,
      SkipStageAtari   ,
      ___b2         ,
      ___b3         ,
      ___b4         ,
      ___b5         ,
      ___b6         ,
      ___b7         ,
      BulletProof      ,
      AllPartsHit      ,
      HitThrough       , // 攻撃を受けても跳ね返されない
      /// <summary>
      /// The explicit 32 moves to bit 0 of Attribute1. HitThrough just before it is 10, which is
      /// bit 10 of Attribute0.
      /// </summary>
      ___b32        = 32,
      ___b33           ,
      ___b64        = 64,
      ___b65           ,
      ___b96        = 96,
      ___b97           ,
    };

    /// <summary>
    /// プレイヤー被ダメ属性
    /// </summary>
    [BitsValue("SkipHitStop"
              ,"SkipStageAtari"
              ,"___b02"   
              ,"___b3"   
              ,"___b4"   
              ,"___b5"   
              ,"___b6"   
              ,"___b7"   
              ,"BulletProof"   
              ,"AllPartsHit"
              ,"HitThrough"
    )]

    public uint Attribute0;

    [BitsValue("___b32"
    )]
    public uint Attribute1;

    [BitsValue("___b64"
    )]
    public uint Attribute2;

    [BitsValue("___b96"
    )]
    public uint Attribute3;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public DamageUserData() {
      // Damage3_Middle is 0x34, the middle of the damage band 0x31 to 0x37.
      Priority = PriorityLevel.Damage3_Middle; // デフォダメランク
    }

    /// <summary>
    /// 被ダメ属性がデフォルトONか否かを確認
    /// </summary>
    /// <returns>true:オン false:オフ</returns>
    public bool isAttribute(Attribute attr) {
      int attrNo = (int)attr;

      // Example: ___b65 is 65, which gives Attribute2 bit 1.
      switch (attrNo/32) {
      case 0: return _isOn(Attribute0, (attrNo % 32));
      case 1: return _isOn(Attribute1, (attrNo % 32));
      case 2: return _isOn(Attribute2, (attrNo % 32));
      case 3: return _isOn(Attribute3, (attrNo % 32));
      default: return false;
      }
    }
  }
}
