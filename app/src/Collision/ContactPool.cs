/*
 * Fixed pool of up to 16 contact infos, filled by add and emptied by clear. Only the first Count
 * entries of ContactInfos are current.
 */
using via;
using via.physics;

namespace app.Collision {
  public class ContactPool<Info> where Info : ContactInfo {
    private const int BufferSize = 16; // バッファサイズ

    /// <summary>
    /// 登録数
    /// </summary>
    private int _Count;
    public int Count {
      get { return _Count; }
    }
    /// <summary>
    /// リスト
    /// </summary>
    public Info[] ContactInfos = new Info[BufferSize];

    /// <summary>
    /// 追加する
    /// </summary>
    public void add(Info info) {
      if (info == null) {
        return;
      }
      if (BufferSize <= _Count) {
        // Once the pool is full, each further add overwrites the last slot, so Count stays at 16.
        _Count = BufferSize-1; // リングバッファにしない、16個こえたら「当たり処理しすぎだとおもう」
      }
      ContactInfos[_Count] = info;
      ++_Count;
    }

    /// <summary>
    /// クリアする
    /// </summary>
    public void clear() {
      _Count = 0;
    }
  }
}
