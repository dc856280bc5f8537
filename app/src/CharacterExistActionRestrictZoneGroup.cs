/*
 * Collider handler that applies a serialized list of restricted enemy actions to enemies in its
 * zone. On contact with an object tagged Enemy that has an EnemyOrder, it hands the shared
 * ActionRestrictWork to enterActionRestrictZone. On separation it hands the same instance to
 * leaveActionRestrictZone, and overlapping frames do nothing.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.physics;

namespace app
{
    public class CharacterExistActionRestrictZoneGroup : DoomsBehavior, IColliders
    {
        public class ActionRestrictWork
        {
            public enum Type
            {
                /** 捕まれ攻撃中の行動補正 */
                Em4000Grapple = 0,
                /** 壁にいるとき、Em4100(Wall) */
                Em4100WallAttack = 1,
                /** 壁にいるとき、Em4100(Around) */
                Em4100AroundFlewover = 2,
                /** 捕まれ攻撃中の行動補正 */
                Em4200Grapple = 3,
            }
            /// <summary>
            /// The same list instance is passed on every enter and leave call for every enemy.
            /// </summary>
            public List<Type> list = new List<Type>();
        }
        [DataMemberAttribute]
        [DescriptionAttribute("禁止する行動のリスト")]
        ActionRestrictWork actionRestrictWork = new ActionRestrictWork();

        public void onContact(via.physics.CollisionInfo collisionInfo)
        {
            if (collisionInfo.CollidableB.GameObject.Tag == "Enemy")
            {
                EnemyOrder enemyOrder = collisionInfo.CollidableB.GameObject.getComponent<EnemyOrder>();
                // Enemy-tagged objects without an EnemyOrder component are ignored on contact and
                // on separation.
                if(enemyOrder != null)
                {
                    enemyOrder.enterActionRestrictZone(actionRestrictWork);
                }
            }
        }

        public void onOverlapping(via.physics.CollisionInfo collisionInfo)
        {
        }

        public void onSeparate(via.physics.CollisionInfo collisionInfo)
        {
            if (collisionInfo.CollidableB.GameObject.Tag == "Enemy")
            {
                EnemyOrder enemyOrder = collisionInfo.CollidableB.GameObject.getComponent<EnemyOrder>();
                if (enemyOrder != null)
                {
                    enemyOrder.leaveActionRestrictZone(actionRestrictWork);
                }
            }
        }
    }
}
