/*
 * Holds per-instance state for an Em8910 tentacle: its local transform at awake time, the attack
 * order written by Em8910Order, a hide flag and a tentacle number. IsAttack and tentacleType read
 * through to the Em8910ActionController and Em8910Think cached in doAwake, with fallbacks when
 * either is absent.
 */
using app;
using app.AI;
using app.Em8910;
using via;
using via.attribute;

namespace app
{
    [via.attribute.MenuCategoryAttribute(@"Behavior/Enemy/Em8910/")]
    public class Em8910Status : EnemyStatus, IEm8910Status
    {
        /// <summary>
        /// 触手の元の位置を保持。
        /// </summary>
        public vec3 originalLocalPosition { get; private set; }

        /// <summary>
        /// 触手の元の向きを保持。
        /// </summary>
        public via.Quaternion originalLocalRotation { get; private set; }

        private Em8910Think MyThink;

        private Em8910ActionController MyAction;

        /// <summary>
        /// 攻撃中かどうかを返します（コリジョンフレーム中）。
        /// </summary>
        public override bool IsAttack
        {
            // False when no Em8910ActionController is on the object.
            get { return this.MyAction != null && this.MyAction.isAttack; }
        }

        /// <summary>
        /// 触手が隠れ終わったかどうか。
        /// </summary>
        public bool isFinishedHide { get; set; }

        public app.Em8910.ThinkOrder currentAttackOrder { get; set; }

        public uint tentacleNo { get; set; }

        /// <summary>
        /// Without an Em8910Think component this reports MoveTentacle, the enum's first value.
        /// </summary>
        public Em8910Think.TentacleType tentacleType
        {
            get
            {
                if (this.MyThink == null)
                {
                    return Em8910Think.TentacleType.MoveTentacle;
                }

                return this.MyThink.tentacleType;
            }
        }

        protected override void doAwake()
        {
            base.doAwake();

            this.MyThink = this.GameObject.getComponent<Em8910Think>();
            this.MyAction = this.GameObject.getComponent<Em8910ActionController>();

            // The pose is captured after base.doAwake from the Transform's local values; the
            // private setters keep other classes from changing it later.
            originalLocalPosition = this.GameObject.Transform.LocalPosition;
            originalLocalRotation = this.GameObject.Transform.LocalRotation;
        }
    }
}
