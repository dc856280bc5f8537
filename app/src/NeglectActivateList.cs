/*
 * Raises the AsyncLoadManager singleton's NeglectActivateList flag on awake and clears it on
 * destroy, skipping either step when no instance exists at that moment.
 */
using via;
using via.gui;

namespace app
{
  public class NeglectActivateList : Behavior
  {
    public override void
    awake()
    {
      // AsyncLoad保存のリストに関するのみ、初期化タイミングがChapterManagerの設定より先なので、ここで設定する
      if (SingletonBehavior<AsyncLoadManager>.Instance != null) SingletonBehavior<AsyncLoadManager>.Instance.NeglectActivateList = true;
    }
    public override void
    onDestroy()
    {
      if (SingletonBehavior<AsyncLoadManager>.Instance != null) SingletonBehavior<AsyncLoadManager>.Instance.NeglectActivateList = false;
    }
  }
}
