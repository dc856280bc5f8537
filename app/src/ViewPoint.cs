/*
 * Measures how close terrain lies along an object's negative Z axis and turns that distance into a
 * 0 to 1 BlendRate. Its CollisionProcessor resets the nearest hit each update and resizes the
 * first collider's capsule when the check range changes. It takes contact points from
 * onOverlapping and, in lateUpdate, casts a ray along the same axis, keeping whichever point lies
 * closest. BlendRate is that distance divided by the check length, and IsControlled is true
 * whenever something lies within range.
 */
using via;
using via.attribute;
using via.physics;
using app.Collision;

namespace app
{
    [UpdateOrderAttribute(-10)]
    [MenuCategoryAttribute("Behavior/Weapons")]
	public class ViewPoint : DoomsBehavior, IColliders
	{
        #region Private Field
        
        [DataMemberAttribute]
        [DescriptionAttribute("コリジョンプロセッサ")]
        private CollisionProcessor _CollisionProcessor = new CollisionProcessor();

        #endregion

        #region Public Property

        /// <summary>
        /// Recomputed from the current nearest hit on each read, so the value depends on how many
        /// hits have been gathered when it is read.
        /// </summary>
        public float BlendRate { get { return _CollisionProcessor.calcBlendRate(); } }
        /// <summary>
        /// Below 1 means a hit was recorded closer than the check length.
        /// </summary>
        public bool IsControlled { get { return BlendRate < 1.0f; } }
        public via.vec3 NearestHitPosition { get { return _CollisionProcessor.NearestHitPosition; } }

        #endregion

        #region Public Method

        public void onContact(CollisionInfo collisionInfo)
        {
        }

        public void onOverlapping(CollisionInfo collisionInfo)
        {
            _CollisionProcessor.updateNearestHitPosition(collisionInfo.ContactPoint.Position);
        }

        public void onSeparate(CollisionInfo collisionInfo)
        {
        }

        #endregion


        #region Override Method

        protected override void doAwake()
        {
            base.doAwake();
        }

        protected override void doStart()
        {
            base.doStart();
            _CollisionProcessor.initialize(GameObject);
        }

        public override void update()
        {
            _CollisionProcessor.beforeUpdate();
            _CollisionProcessor.update();
        }

        public override void lateUpdate()
        {
            _CollisionProcessor.lateUpdate();
        }

        #endregion

        #region Nested Class

        private class CollisionProcessor
        {
            #region Private Field

            /// <summary>
            /// _CheckOffset is where the checked span starts along -Z and _CheckLength is how far
            /// it reaches; both size the capsule and the ray.
            /// </summary>
            [DataMemberAttribute]
            private float _CheckOffset = 0.4f;
            [DataMemberAttribute]
            private float _CheckLength = 5.0f;

            [VolatileDataMemberAttribute]
            public bool _DebugDraw = false;

            private GameObject _Owner;
            private Colliders _Colliders;
            private via.physics.CapsuleShape _CapsuleShape;

            /// <summary>
            /// Both start at zero, so the first update reshapes the capsule for any nonzero check
            /// values.
            /// </summary>
            private float _OldCheckOffset;
            private float _OldCheckLength;

            private bool _IsNearestHitPositionUpdated = false;
            private via.vec3 _NearestHitPosition = via.vec3.Zero;

            #endregion

            #region Public Property

            public via.vec3 NearestHitPosition { get { return _NearestHitPosition; } }

            #endregion

            #region Public Method

            public void initialize(GameObject owner)
            {
                _Owner = owner;
                _Colliders = _Owner.getComponent<via.physics.Colliders>();
                // Only the first collider's shape is used, and only if it is a capsule; otherwise
                // _CapsuleShape stays null and updateCollidersShape does nothing.
                if (_Colliders && _Colliders.getCollidersCount() > 0)
                {
                    _CapsuleShape = _Colliders.getColliders(0).Shape as via.physics.CapsuleShape;
                }

                resetNearestHitPosition();
            }

            public void update()
            {
                updateCollidersShape();
            }

            public void lateUpdate()
            {
                raycast();
                debugDraw();
            }

            public void beforeUpdate()
            {
                //毎フレーム初期化
                resetNearestHitPosition();
            }

            public float calcBlendRate()
            {
                // No hit recorded since the last reset means nothing is in range, which is
                // reported as 1.
                if(!_IsNearestHitPositionUpdated)
                {
                    return 1.0f;
                }

                vec3 basePos = _Owner.Transform.Position;
                vec3 hitPos = _NearestHitPosition;
                float distance = vector.distance(basePos, hitPos);
                // With a check length of 5 and a hit 2 units away, the result is 2 / 5 = 0.4; a
                // hit beyond 5 clamps to 1.
                return via.math.clamp(distance / _CheckLength, 0.0f, 1.0f);
            }

            public void updateNearestHitPosition(vec3 hitPosition)
            {
                vec3 basePos = _Owner.Transform.Position;

                //オブジェクトから現在の壁に当たっている位置の距離
                float oldDistance = vector.distance(basePos, _NearestHitPosition);

                //オブジェクトから今回の壁に当たっている位置の距離
                float newDistance = vector.distance(basePos, hitPosition);

                // Keeps only the closest of all points reported since the reset, whether they come
                // from contacts or from the ray.
                if (newDistance < oldDistance)
                {
                    _IsNearestHitPositionUpdated = true;
                    _NearestHitPosition = hitPosition;
                }
            }

            #endregion

            #region Private Method

            private void resetNearestHitPosition()
            {
                // Parks the reference point CheckLength * 100 along each axis, about 866 units
                // away for a length of 5, so any real hit compares closer.
                _NearestHitPosition = _Owner.Transform.Position + vec3.One * _CheckLength * 100.0f;
                _IsNearestHitPositionUpdated = false;
            }

            private void raycast()
            {
                // The ray starts CheckOffset along -Z from the object and runs CheckLength
                // further, the same span the capsule covers.
                vec3 rayDir = -_Owner.Transform.AxisZ;
                vec3 origin = _Owner.Transform.Position + rayDir * _CheckOffset;

                var rayResult = new CollisionSystem.HitResult();
                var isHit = SingletonBehavior<CollisionSystem>.Instance.castRay(
                    origin,
                    rayDir,
                    _CheckLength,
                    ref rayResult,
                    CollisionSystem.Filter.TerrainCheckDefault,
                    false
                );

                if (isHit)
                {
                    updateNearestHitPosition(rayResult.Position);
                }
            }

            private void updateCollidersShape()
            {
                if (_CapsuleShape == null) return;

                bool isChangedA = false;
                bool isChangedB = false;

                // A change to the offset moves both ends, because PosB is built from PosA, while a
                // change to the length moves PosB alone. With 0.4 and 5.0, PosA lies 0.4 and PosB
                // 5.4 along -Z.
                if (_OldCheckOffset != _CheckOffset)
                {
                    isChangedA = true;
                    isChangedB = true;
                    _OldCheckOffset = _CheckOffset;
                }

                if (_OldCheckLength != _CheckLength)
                {
                    isChangedB = true;
                    _OldCheckLength = _CheckLength;
                }

                if (isChangedA)
                {
                    _CapsuleShape.PosA = -via.vec3.AxisZ * _CheckOffset;
                }

                if (isChangedB)
                {
                    _CapsuleShape.PosB = _CapsuleShape.PosA + -via.vec3.AxisZ * _CheckLength;
                }
            }

            private void debugDraw()
            {

            }

            #endregion
        }

        #endregion

    }

}
