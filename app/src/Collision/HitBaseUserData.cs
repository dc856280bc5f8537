using via;

namespace app.Collision {
  /// <summary>
  /// Hit data holding up to ListSize contacts in a fixed array that is reused every time.
  /// </summary>
  public abstract class HitBaseUserData : ContactBaseUserData {
    /// <summary>
    /// 接触リストサイズ
    /// 仕様変更する場合エディタ側も合わせてあげてください
    /// </summary>
    private const int ListSize = 32;

    /// <summary>
    /// ダメージ情報
    /// </summary>
    public int Damage;

    /// <summary>
    /// スタン時間
    /// </summary>
    public int Stun;

    /// <summary>
    /// 攻撃されたときと思われたくない場合はfalse
    /// 主に攻撃を受けたときのイベント処理に影響
    /// </summary>
    public bool IsWithAttack;

    /// <summary>
    /// 接触リスト現在数
    /// </summary>
    private int HitListCount;

    /// <summary>
    /// 接触リスト
    /// </summary>
    private HitInfo[] HitList = new HitInfo[ListSize];

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public HitBaseUserData() {
      // Replaces the array built by the field initializer; both have ListSize entries.
      HitList = new HitInfo[ListSize];
    }

    /// <summary>
    /// 現在の接触リスト数を取得
    /// </summary>
    public int getHitListCount() {
      return HitListCount;
    }

    /// <summary>
    /// 接触リストを取得
    /// </summary>
    public HitInfo getHitList(int no) {
      // Entries at or past the count are stale, so they read as null and are not written.
      if (no < HitListCount) {
        return HitList[no];
      }
      return null;
    }

    /// <summary>
    /// 接触リスト指定位置に情報を登録
    /// </summary>
    public void setHitList(int no, HitInfo info) {
      if (no < HitListCount) {
        HitList[no] = info;
      }
    }

    /// <summary>
    /// 接触リストをクリア
    /// </summary>
    public void clearHitList() {
      // Only resets the count; old entries stay in the array but can no longer be read.
      HitListCount = 0;
    }

    /// <summary>
    /// 接触情報を追加する
    /// </summary>
    public void addHitList(HitInfo info) {
      // When full, the newest hit overwrites the last slot, so the count never passes 32.
      if (HitList.Length <= HitListCount) {
        HitListCount = HitList.Length-1;
      }
      HitList[HitListCount] = info;
      ++HitListCount;
    }

    /// <summary>
    /// 接触判定照会用情報
    /// </summary>
    [via.attribute.Hide]
    public HitInfo QueryHit = new HitInfo();
    [via.attribute.Hide]
    public WallInfo QueryWall = new WallInfo();
    [via.attribute.Hide]
    public WallInfo QueryExtWall = new WallInfo();
  }
}
