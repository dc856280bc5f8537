/*
 * Describes an AI goal in one of two ways: a GameObject plus a local offset pose, or a fixed world
 * position and angle. When the object is set, getPosition and getRotation work out the pose from
 * the object's current transform and the offsets. Otherwise they return the stored TargetPos and
 * TargetRot. The "Base" variants give the object's own pose and ignore the offsets. Angles are
 * stored in degrees and turned into quaternions only when they are read.
 */
using System;
using via;

namespace app.AI
{
    [Serializable]
    public class AITarget:System.ICloneable
    {
        /// <summary>
        /// 見失いの可能性があるターゲットとしてGameObjectでの指定を考慮
        /// </summary>
        private GameObject _TargetObj                                   = null;
        /// <summary>
        /// 目的座標
        /// </summary>
        private vec3       _TargetPos                                   = new vec3(0.0f, 0.0f, 0.0f);
        /// <summary>
        /// 目的座標からの差分座標
        /// </summary>
        private vec3       _OffsetPos                                   = new vec3(0.0f, 0.0f, 0.0f);
        /// <summary>
        /// 目的角度
        /// </summary>
        private vec3       _TargetAngle                                 = new vec3(0.0f, 0.0f, 0.0f);
        /// <summary>
        /// 目的角度からの差分角度
        /// </summary>
        private vec3       _OffsetAngle                                 = new vec3(0.0f, 0.0f, 0.0f);

        public GameObject TargetObj
        {
            get
            {
                return _TargetObj;
            }
            set
            {
                _TargetObj = value;
            }
        }

        /// <summary>
        /// 対象座標
        /// </summary>
        public vec3 TargetPos
        {
            get
            {
                return _TargetPos;
            }
            set
            {
                _TargetPos = value;
            }
        }

        /// <summary>
        /// 目的角度
        /// </summary>
        public vec3 TargetAngle
        {
            get
            {
                return _TargetAngle;
            }
            set
            {
                _TargetAngle = value;
            }
        }

        /// <summary>
        /// 対象オフセット座標
        /// </summary>
        public vec3 OffsetPos
        {
            get
            {
                return _OffsetPos;
            }
            set
            {
                _OffsetPos = value;
            }
        }

        /// <summary>
        /// 目的オフセット角度
        /// </summary>
        public vec3 OffsetAngle
        {
            get
            {
                return _OffsetAngle;
            }
            set
            {
                _OffsetAngle = value;
            }
        }

        /// <summary>
        /// 対象回転値
        /// </summary>
        public Quaternion TargetRot
        {
            get
            {
                // Rebuilt from the degree angles on every read: deg2rad converts _TargetAngle to
                // radians before the roll-pitch-yaw quaternion is made, so setting TargetAngle
                // changes the next read.
                return quaternion.makeRotationRollPitchYaw(MathEx.deg2rad(_TargetAngle));
            }
        }
        /// <summary>
        /// 対象のオフセット回転値
        /// </summary>
        public Quaternion OffsetRot
        {
            get
            {
                return quaternion.makeRotationRollPitchYaw(MathEx.deg2rad(_OffsetAngle));
            }
        }


        /// <summary>
        /// デフォルトのCloneは型が期待と異なるので、手動で作ったCloneメソッド
        /// </summary>
        public AITarget Clone()
        {
            // MemberwiseClone makes a shallow copy, so the clone refers to the same GameObject as
            // the original. The typed return type spares callers a cast.
            return (AITarget)(this.MemberwiseClone());
        }

        object System.ICloneable.Clone()
        {
            // The explicit ICloneable implementation forwards to the typed Clone, so code that
            // holds only the interface gets the same copy.
            return this.Clone();
        }

        /// <summary>
        /// ターゲットが同じかどうか
        /// </summary>
        public bool isSameTarget(AITarget aiTarget)
        {
            // Compares the objects first and stops at once if they differ. After that, all four
            // vectors must match, even TargetPos and TargetAngle, which getPosition and
            // getRotation ignore while an object is set.
            if ( this._TargetObj != aiTarget._TargetObj)
            {
                return false;
            }
            if( 
                vector.equals(this._TargetPos, aiTarget._TargetPos)&&
                vector.equals(this._TargetAngle, aiTarget._TargetAngle)&&
                vector.equals(this._OffsetPos, aiTarget._OffsetPos)&&
                vector.equals(this._OffsetAngle, aiTarget._OffsetAngle)
              )
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// 目標座標を取得
        /// </summary>
        public vec3 getPosition()
        {
            // オブジェクトが設定されていたら、そのオブジェクトに対する相対座標を採用
            if (_TargetObj != null)
            {
                // OffsetPos is treated as a point in the object's local space and carried through
                // its world matrix. For example, an offset of (0,0,1) ends up one local Z unit
                // from the object's origin, after rotation and scale. TargetPos plays no part in
                // this branch.
                return vector.transformCoord(this.OffsetPos, _TargetObj.Transform.WorldMatrix);
            }
            return TargetPos;
        }

        /// <summary>
        /// デバッグ表示
        /// </summary>
        public void drawDebug()
        {

        }


        public vec3 getBasePosition()
        {
            if (_TargetObj != null)
            {
                // Returns the object's own position, with OffsetPos ignored.
                return _TargetObj.Transform.Position;
            }
            return TargetPos;
        }

        public vec3 getBasePositionWithFitGround()
        {
            // Returns exactly what getBasePosition returns; no ground adjustment is made here.
            return getBasePosition();
        }

        public via.Quaternion getRotation()
        {
            // オブジェクトが設定されていたら、そのオブジェクトに対する相対座標を採用
            if (_TargetObj != null)
            {
                // Multiplies the object's rotation by the offset rotation, with the object on the
                // left. Swapping the operands generally gives a different orientation.
                return (_TargetObj.Transform.Rotation * this.OffsetRot);
            }
            return TargetRot;
        }

        public via.Quaternion getBaseRotation()
        {
            if (_TargetObj != null)
            {
                // Returns the object's rotation alone, without OffsetAngle.
                return (_TargetObj.Transform.Rotation);
            }
            return TargetRot;
        }
    }
}
