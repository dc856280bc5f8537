/*
 * User data for attack collision shapes. On top of the hit base it holds up to 128 attribute flags
 * as bits in four 32-bit fields, plus user integers, shell IDs and wall-hit debug points.
 * Attribute enum values are laid out so that value / 32 picks the field and value % 32 picks the
 * bit. Each field's BitsValue list names its bits in that order, starting at bit 0. isAttribute
 * reads one flag through the base class's bit test. New objects start at the middle attack
 * priority.
 */
using System;
using via;
using via.attribute;
using via.physics;

namespace app.Collision {
  public class AttackUserData : HitBaseUserData {
    /// <summary>
    /// 攻撃用属性一覧
    /// </summary>
    public enum Attribute {
      // 0-31
      // Attribute0 用
      DirLine = 0,     // 直線状に貫通
      DirCenter,       // 中心へ攻撃
      DirAngleY,       // AngleY方向へ攻撃
      DirAngleX,       // AngleX方向へ攻撃
      ___b04,
      ___b05,
      ___b06,
      ___b07,
      /// <summary>
      /// The explicit 8 skips four reserved placeholders, so HitWall sits on bit 8 of Attribute0,
      /// the ninth name in its BitsValue list.
      /// </summary>
      HitWall = 8,     // 壁床に当たる
      ZigZag,          // ジグザグ攻撃開始位置算出
      SkipStageAtari,  // ステージ当たり判定を通過できる
      ___b11,
      Detection,       // プレイヤー攻撃探知レイヤー
      ReservedVFX,     // ここに当たったのでVFXなどはスキップしてください情報
      HavokRemove,     // ここに当たったので消してください情報
      ___b15,

      // 32-63
      // Attribute1 用
      ScaleL = 32, // 巨大な対象に効果がある
      ScaleM,      // 中くらいの対象に効果がある
      ScaleS,      // 小さな対象に効果がある
      ___b35,
      AttrFire,    // 炎攻撃
      AttrAcid,    // 溶解攻撃
      ___b38,
      ___b39,
      ___b40,
      ___b41,
      ___b42,
      ___b43,
      TypeStrike,  // 打撃
      TypeSlash,   // 斬撃
      TypeShoot,   // 射撃
      TypeLandscape, // 地形加工
      TypeShapeless, // 印象用例外
      ___b49,
      ___b50,
      ___b51,
      /// <summary>
      /// QuickDeath is 52, which makes it bit 20 of Attribute1.
      /// </summary>
      QuickDeath, // 即死属性
      NoDeath,    // 死亡回避属性
      Blow,       // 吹っ飛ばし属性
      DefeatGuard, // 崩しダメージ属性

      // 64-95
      // Attribute2 用
      EmSpecial0 = 64,// Emシリーズ特殊属性0
      EmSpecial1,     // Emシリーズ特殊属性1
      EmSpecial2,     // Emシリーズ特殊属性2
      EmSpecial3,     // Emシリーズ特殊属性3

      // 96-127
      // Attribute3 用(エフェクト向き指定)
      FxSlash = 96,
      FxStab,
      FxShoot,
      FxStrike,
      FxBite,
      FxCatch,
      FxExplosion,
      FxDummy07,
      FxDummy08,
      FxDummy09,
      FxDummy10,
      FxDummy11,
      FxDummy12,
      FxDummy13,
      /// <summary>
      /// FxDummy14 is 110, so FxSpecialAttack and the three blood effects after it take bits 15 to
      /// 18 of Attribute3.
      /// </summary>
      FxDummy14,
      /// <summary>
      /// 特定の特殊攻撃
      /// </summary>
      FxSpecialAttack,
      /// <summary>
      /// 小さい血しぶき
      /// </summary>
      FxSmallBlood,
      /// <summary>
      /// 中くらいの血しぶき
      /// </summary>
      FxMiddleBlood,
      /// <summary>
      /// 大きな血しぶき
      /// </summary>
      FxLargeBlood,
    };

    /// <summary>
    /// 攻撃属性タイマー(汎用)
    /// </summary>
    public float Timer;

    /// <summary>
    /// 攻撃属性
    /// </summary>
    [BitsValue("DirLine"
              ,"DirCenter"
              ,"DirAngleY"
              ,"DirAngleX"
              ,"___b04"
              ,"___b05"
              ,"___b06"
              ,"___b07"
              ,"HitWall"
              ,"ZigZag"
              ,"SkipStageAtari"
              ,"___b11"
              ,"Detection"
              ,"ReservedVFX"
              ,"HavokRemove"
              ,"___b15"
    )]

    public uint Attribute0;

    /// <summary>
    /// Attribute1 holds enum values 32 to 63, and its names are listed from bit 0 upward.
    /// </summary>
    [BitsValue("ScaleL"
              ,"ScaleM"
              ,"ScaleS"
              ,"___b35"
              ,"AttrFire"
              ,"AttrAcid"
              ,"___b38"
              ,"___b39"
              ,"___b40"
              ,"___b41"
              ,"___b42"
              ,"___b43"
              ,"TypeStrike"
              ,"TypeSlash"
              ,"TypeGun"
              ,"TypeLandscape"
              ,"TypeShapeless"
              ,"___b49"
              ,"___b50"
              ,"___b51"
              ,"QuickDeath"
              ,"NoDeath"
              ,"Blow"
              ,"DefeatGuard"
              ,"___b56"
              ,"___b57"
              ,"___b58"
              ,"___b59"
    )]
    public uint Attribute1;

    /// <summary>
    /// 攻撃属性(シリーズ特殊用)
    /// </summary>
    [BitsValue("EmSpecial0"
              ,"EmSpecial1"
              ,"EmSpecial2"
              ,"EmSpecial3"
    )]
    public uint Attribute2;

    /// <summary>
    /// 攻撃属性(エフェクト用)
    /// </summary>
    [BitsValue("FxSlash"
              ,"FxStab"
              ,"FxShoot"
              ,"FxStrike"
              ,"FxBite"
              ,"FxCatch"
              ,"FxExplosion"
              ,"FxDummy07"
              ,"FxDummy08"
              ,"FxDummy09"
              ,"FxDummy10"
              ,"FxDummy11"
              ,"FxDummy12"
              ,"FxDummy13"
              ,"FxDummy14"
              ,"FxSpecialAttack"
              ,"FxSmallBlood"
              ,"FxMiddleBlood"
              ,"FxLargeBlood"
    )]
    public uint Attribute3;

    /// <summary>
    /// ユーザー情報0
    /// </summary>
    [DescriptionAttribute("DirAngleX/DirAngleYの角度指定[Degree]")]
    public int User0;
    /// <summary>
    /// ユーザー情報1
    /// </summary>
    public int User1;
    /// <summary>
    /// ユーザー情報2
    /// </summary>
    public int User2; // ダメージモーション指定用位置番号

    /// <summary>
    /// ユーザー情報3
    /// </summary>
    [Description("効果用")]
    public int User3;

    /// <summary>
    /// CollisionShell用ユニークID
    /// 生成時に指定がある場合のみ使用
    /// </summary>
    public int UniqueID = -1;

    /// <summary>
    /// CollisionShell用ID検査用
    /// </summary>
    public int ShellID = -1;

    /// <summary>
    /// WallHitデバッグ用
    /// ExtWallHitの法線四辺形の描画用座標
    /// </summary>
    public vec3 ExtHitWallFrom = vec3.Zero;
    public vec3 ExtHitWallTo = vec3.Zero;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public AttackUserData() {
      // Attack3_Middle is 0x24, the middle of the attack band 0x21 to 0x27 declared in
      // ContactBaseUserData.
      Priority = PriorityLevel.Attack3_Middle; // デフォ攻撃ランク
    }

    /// <summary>
    /// 攻撃タイプ値がデフォルトONか否かを確認
    /// </summary>
    /// <returns>true:オン false:オフ</returns>
    public bool isAttribute(Attribute attr) {
      int attrNo = (int)attr;

      // Example: AttrFire is 36. 36 / 32 = 1 selects Attribute1, and 36 % 32 = 4 tests its bit 4,
      // the fifth name in that field's BitsValue list.
      switch (attrNo/32) {
      case 0: return _isOn(Attribute0, (attrNo % 32));
      case 1: return _isOn(Attribute1, (attrNo % 32));
      case 2: return _isOn(Attribute2, (attrNo % 32));
      case 3: return _isOn(Attribute3, (attrNo % 32));
      // Values of 128 or more have no field and read as off.
      default: return false;
      }
    }
  }
}
