using via;
using via.physics;

namespace app.Collision {

  /// <summary>
  /// 壁判定用拡張情報
  /// ワールドのアトリビュートを参照する
  /// </summary>
  public class WallInfo : HitInfo {

    /// <summary>
    /// マテリアルID
    /// </summary>
    public uint MaterialId = 0;

    /// <summary>
    /// マテリアルアトリビュート
    /// </summary>
    public uint MaterialAttribute = 0;

    /// <summary>
    /// クリア
    /// </summary>
    public override void clear() {

      // Resets the base hit data first, then the material fields.
      base.clear();
      MaterialId        = 0;
      MaterialAttribute = 0;
    }

    /// <summary>
    /// コピー
    /// </summary>
    public virtual void copy(WallInfo src) {

      // src must not be null, since its fields are read directly.
      base.copy(src);
      MaterialId        = src.MaterialId;
      MaterialAttribute = src.MaterialAttribute;
    }
  }
}
