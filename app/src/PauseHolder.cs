/*
 * Holds a PauseBehavior reference. When this behavior is destroyed, it detaches that behavior's
 * target and destroys the game object the behavior lives on.
 */
using via;

namespace app
{
    /// <summary>
    /// Pause処理の受け渡しを行うクラス
    /// 対象のクラスより先に読み込まれるのでここに置いておく
    /// </summary>
    public class PauseHolder : Behavior
    {
        public PauseBehavior pause
        {
            get;
            set;
        }

        public override void onDestroy()
        {
            base.onDestroy();
            if (pause != null)
            {
                // The target is cleared before destruction, so the dying pause object no longer
                // refers to it.
                pause.target = null;
                GameObject.destroy(pause.GameObject);
            }
        }
    }
}
