/*
 * Handles Em3600 damage so that some lethal hits leave it alive. doAwake caches the think, order,
 * status and movement components. calcDamage takes the base damage, and when that would reach
 * current health it asks isDoDead whether death is allowed; if death is not allowed, the damage is
 * cut so exactly 1 health remains.
 */
using app.Collision;
using via;
using via.attribute;

namespace app
{
    //カスタムコンポーネントクラス
    [via.attribute.MenuCategoryAttribute("Behavior/Enemy/Em3600/")]
    public class Em3600DamageController : EnemyDamageController
    {
        // 状態
        Em3600Think MyThink;
        Em3600Order MyOrder;
        IEm3600Status MyStatus;
        MovementController MyMovement;

        /// <summary>
        /// 初期化処理
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();

            //ゲームオブジェクトと状態を登録する
            MyThink = this.GameObject.getComponent<Em3600Think>();
            MyOrder = this.GameObject.getComponent<Em3600Order>();
            MyStatus = Util.getCharacterStatus<IEm3600Status>(this.GameObject);
            MyMovement = this.GameObject.getComponent<MovementController>();
        }

        protected override void doDamage(DamageRecord record)
        {
            base.doDamage(record);
        }

        protected override void doDie(DamageRecord record)
        {
            base.doDie(record);
        }

        //Hitコリジョンを受けた時のダメージ計算
        protected override float calcDamage(app.Collision.HitController.DamageInfo info)
        {
            float damageValue = base.calcDamage(info);

            //ダメージが体力以上の場合は、死亡ではなく瀕死になる
            if (this.health <= damageValue)
            {
                //例外処理
                if( !isDoDead() )
                {
                    // Example: health 10 and damage 12 become damage 9, leaving 1 health.
                    damageValue = this.health - 1.0f;
                }
            }

            return damageValue;
        }

        /// <summary>
        /// Death is allowed only when the status is not grappling, the movement controller is
        /// grounded, and the ground's up axis has a dot with world up of at least GroundCheckRate.
        /// </summary>
        private bool isDoDead()
        {
            //捕食中
            if (MyStatus.IsGrapple)
            {
                return false;
            }

            //着地していない
            if (!MyMovement.IsGround)
            {
                return false;
            }
            
            //床かどうかの判定
            if (MathEx.clampedDot(vec3.AxisY, MyMovement.getGroundAxisY()) < Em3600ActionController.GroundCheckRate)
            {
                via.debug.traceLine("[Em3600]平面以外の場所で死亡しそうになったため踏みとどまらせます！");
                return false;
            }

            return true;
        }
    }
}
