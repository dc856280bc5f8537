/*
 * Picks an unbroken pillar close to the enemy that lies roughly toward the target, and stores it
 * in memory as nearestPillar. Pillars are scanned in list order and the first match wins, so the
 * stored pillar is the first qualifying one, not the closest.
 */
using via;

using app.Havok;

namespace app.Em2000.Evaluator
{
    /// <summary>
    /// チェイン方向直線上に壊したい柱があるか
    /// </summary>
    public class IsNearPillar : app.AI.CommonEvaluator.ConditionBase
    {
        private Em2000Think MyThink;

        public override void setup()
        {
            base.setup();

            MyThink = Context as Em2000Think;
        }

        protected override bool condition()
        {
            // ターゲットがいなければすぐに抜ける
            if (MyThink.Target == null)
            {
                return false;
            }

            vec3 vecToTarget = MyThink.Target.Transform.Position - MyThink.GameObject.Transform.Position;
            foreach(var pillar in MyThink.memory.chapter1Battle4.Pillars)
            {
                // 既にこわれている柱はスキップ
                var destruct = pillar.getComponent<RigidBodyDestruct>();
                if (destruct.IsBreak)
                {
                    continue;
                }

                // 柱までの距離が範囲外ならスキップ
                float distance = MathEx.distanceXZ(Context.GameObject, pillar);
                // Range is measured on the XZ plane, while the direction test below uses full 3D
                // vectors.
                if (distance > MyThink.battleDirective.chapter1Battle4.ShortSlashRange)
                {
                    continue;
                }

                // ターゲットまでの方向と柱までの方向の内積が0.85以上ならこの柱を対象にする
                // 0.85というのは約30度
                vec3 pillarDirection = pillar.Transform.Position - MyThink.GameObject.Transform.Position;
                float dot = vector.dot(MathEx.normalize(vecToTarget), MathEx.normalize(pillarDirection));
                if(dot > 0.85f)
                {
                    // Only written on success; a false result leaves the previous nearestPillar in
                    // place.
                    MyThink.memory.chapter1Battle4.nearestPillar = pillar;
                    return true;
                }
            }

            return false;
        }
    }
}
