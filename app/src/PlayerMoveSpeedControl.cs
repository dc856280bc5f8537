/*
 * Scales the player's movement speed while the player overlaps this object's collider, using the
 * player's distance to a line through this object along its local X axis. The player and its order
 * and movement components are looked up at start, or again on first contact if none was found
 * then. Every overlapping frame recomputes a rate from StopDistance, MoveSpeed and the object's
 * local Z scale, and separating restores MoveSpeed.
 */
using via;
using via.attribute;
using via.navigation;
using via.physics;

namespace app
{
    public class PlayerMoveSpeedControl : DoomsBehavior, IColliders
    {
        private IPlayerOrder PlOrder = null;
        private MovementController PlMovement;
        private GameObject PlayerObj = null;

        [DataMember]
        [Description("プレイヤーのこの場所でのデフォルト速度")]
        float MoveSpeed = 1.0f;

        [DataMember]
        [Description("プレイヤーの速度を0にする距離(m)")]
        float StopDistance = 1.0f;

        [DataMember]
        [Description("遠ざかる方向に動いたときに、求めた速度比率にかける係数")]
        float FarCoef = 10f;

        protected override void doStart()
        {
            base.doStart();

            updatePlayerObj();
        }

        private void updatePlayerObj()
        {
            PlayerObj = GameManager.getPlayer();

            if (PlayerObj != null)
            {
                PlOrder = Util.getCharacterOrder<PlayerOrder>(PlayerObj);
                PlMovement = PlayerObj.getComponent<MovementController>();
            }
        }

        private void updatePlayerMoveSpeed()
        {
            // プレイヤーが遠ざかるのか近づいているのかのフラグ
            bool isFarAway = false;

            // このGameObjectの前方向
            vec3 plDir = base.GameObject.Transform.AxisZ;
            // A positive dot with this object's forward counts as moving away, which later lifts
            // and multiplies the rate.
            vec3 plDesireDelta = PlMovement.DesireDeltaPosition;
            if (vector.dot(plDesireDelta, plDir) > 0f)
            {
                // ☆0215 GameObjectのForward(AxisZ)とプレイヤーのDesireDeltaPositionが同じ向きなら遠ざかる
                isFarAway = true;
            }

            vec3 thisPos = base.GameObject.Transform.Position;
            vec3 dir = base.GameObject.Transform.AxisX;

            // 高さを合わせる
            vec3 plPos = PlayerObj.Transform.Position;
            // Matching the height keeps vertical offset out of the distance, so only horizontal
            // distance to the line counts.
            thisPos.y = plPos.y;
            vec3 onLinePos = MathEx.perpendicularPoint(thisPos, dir, plPos);
            vec3 vec = onLinePos - plPos;
            
            float dis = MathEx.length(vec);

            // プレイヤーが背を向けている方向にある場合は、速度を0にする
            if (vector.dot(vec, plDir) >= 0f)
            {
                // When the vector from the player to the line points along AxisZ, or is zero, the
                // distance becomes 0, which gives a rate of 0 unless the player is moving away.
                dis = 0f;
            }

            // 通常速度になる距離を求める
            float pRate = base.GameObject.Transform.LocalScale.z;
            // The Z scale is the distance at which full speed returns; if it is below
            // StopDistance, one is added, so 0.5 with StopDistance 1 becomes 1.5.
            if (pRate < StopDistance) ++pRate;
            // 速度比率を求める
            float dCoef = MoveSpeed;
            if (dis < pRate)
            {
                float minDis = StopDistance;
                float nDis = dis - minDis;              
                if (nDis <= 0.0f)
                {
                    dCoef = 0.0f;
                }
                else
                {
                    // This is a linear ramp from 0 at StopDistance to MoveSpeed at pRate:
                    // MoveSpeed 1, StopDistance 1, pRate 3 and distance 2 give 1 * (1 / 2) = 0.5.
                    // The nDis check above means this never runs when pRate equals StopDistance,
                    // so it cannot divide by zero.
                    dCoef = MoveSpeed * (nDis / (pRate - minDis));
                }

                if (isFarAway)
                {
                    // プレイヤーが遠ざかっている時は、
                    if (dCoef < 0.01f)
                    {
                        //     すこし数字の小さい桁から盛り上げる
                        dCoef = 0.01f;
                    }
                    // ☆0215 速度にプレイヤーが遠ざかっている時には係数をかける
                    dCoef *= FarCoef;
                    // With FarCoef 10, a rate of 0 becomes 0.01 * 10 = 0.1, and 0.5 becomes 5,
                    // which is capped back to MoveSpeed, so moving away never exceeds the default
                    // speed.
                    if (dCoef > MoveSpeed)
                    {
                        dCoef = MoveSpeed;
                    }
                }
            }

            // プレイヤーに速度比率を渡す
            PlOrder.setMoveSpeedRate(dCoef);
        }

        /// <summary>
        /// 接触した時
        /// Coliderにプレイヤーが触れた最初だけ呼ばれる
        /// </summary>
        public void onContact(CollisionInfo collisionInfo)
        {
            if (PlayerObj == null) updatePlayerObj();
        }

        /// <summary>
        /// 接触している時
        /// 接触後、接触が離れるまで毎フレーム呼ばれる
        /// </summary>
        public void onOverlapping(CollisionInfo collisionInfo)
        {
            if (PlOrder != null) updatePlayerMoveSpeed();            
        }

        /// <summary>
        /// 離れた時
        /// </summary>
        public void onSeparate(CollisionInfo collisionInfo)
        {
            // Leaving the collider hands back the full MoveSpeed rate, undoing whatever the last
            // overlapping frame set.
            if (PlOrder != null) PlOrder.setMoveSpeedRate(MoveSpeed);
        }
    }
}
