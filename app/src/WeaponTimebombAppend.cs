/*
 * Time bomb behavior whose explode call turns the bomb into its blast. The call hides the bomb's
 * own drawing and turns on the blast collision through the "Explosion" request set. It then spawns
 * the explosion effect when an effect manager exists. The collider and effect manager are gathered
 * at awake and released on destroy.
 */
using via;
using via.physics;

namespace app
{
    /// <summary>
    /// 時限爆弾追加分
    /// </summary>
    public class WeaponTimebombAppend : DoomsBehavior
    {
        private static readonly EffectID ExplosionEffectID = new EffectID(0, 0);
        /// <summary>
        /// Name of the request set on RequestSetCollider that holds the blast collision.
        /// </summary>
        private const string ExplosionName = "Explosion";

        //参照
        private RequestSetCollider RequestSetCollider;
        private ObjectEffectManager ObjectEffectManager;

        protected override void doAwake()
        {
            base.doAwake();

            gatherComponents();
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();

            releaseComponents();
        }

        /// <summary>
        /// 爆発
        /// </summary>
        public void explode()
        {
            //爆発したら自分は見えなくする
            GameObject.DrawSelf = false;

            //爆風コリジョンON
            PlayerUtil.registerRequestSet(RequestSetCollider, ExplosionName);

            //エフェクト
            if (ObjectEffectManager != null)
            {
                ObjectEffectManager.requestEffect(ExplosionEffectID);
            }
        }

        /// <summary>
        /// コンポーネント参照取得
        /// </summary>
        private void gatherComponents()
        {
            RequestSetCollider = GameObject.getComponent<RequestSetCollider>();
            ObjectEffectManager = GameObject.getComponent<ObjectEffectManager>();
        }

        /// <summary>
        /// コンポーネント参照開放
        /// </summary>
        private void releaseComponents()
        {
            RequestSetCollider = null;
            ObjectEffectManager = null;
        }
    }
}
