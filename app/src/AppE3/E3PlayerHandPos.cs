/*
 * Keeps a requested hand position inside a movable region around the Chest joint and reports
 * whether it had to move it. getHandPos takes a world target, and isInRange turns the
 * chest-relative vector into a chest-aligned frame. There it clamps the horizontal and vertical
 * angles to an ellipse and the length to a min/max range. It then turns the corrected vector back
 * and adds the chest position. awake must run first to resolve the Chest joint; start and
 * getHandPos also refresh RotateAngle, the chest's heading about world Y.
 */
using System;

using via;
using via.attribute;
using app;

namespace AppE3
{
    public class E3PlayerHandPos : Behavior
    {
        readonly private string _NameClass = nameof(E3PlayerHandPos);

        /// <summary>
        /// A cross-product length at or below this counts as parallel, so isInRange uses a fixed
        /// 180-degree turn instead of an axis taken from a near-zero cross product.
        /// </summary>
        readonly private float _ZERO = 0.01f;

        readonly private uint _CHEST_JOINT_HASH = via.str.makeHash("Chest");
        private via.Joint _TargetJoint = null;

        /// <summary>
        /// Radians between the chest's flattened forward axis and world +Z. calcAngle is unsigned,
        /// so after the negation the value runs from 0 to -pi; e.g. a chest facing +X gives -pi/2.
        /// </summary>
        private float _rotateAngle = 0;
        public float RotateAngle { get { return _rotateAngle; } }

        /// <summary>
        /// Full horizontal (x) and vertical (y) opening in degrees; isInRange uses half of each,
        /// scaled by _AreaAngleRatio.
        /// </summary>
        [DataMember]
        [DisplayName("横/縦方向の最大角度")]
        private vec2 _AngleDegRange = vec2.Zero;

        /// <summary>
        /// Minimum (x) and maximum (y) distance from the chest; only the maximum is scaled by
        /// _AreaLengthRatio.
        /// </summary>
        [DataMember]
        [DisplayName("奥行きの最小/最大")]
        private Float2 _LengthRange = Float2.Zero;

        [DataMember]
        [DisplayName("可動範囲の角度倍率")]
        private vec2 _AreaAngleRatio = vec2.One;

        [DataMember]
        [DisplayName("可動範囲の距離の倍率")]
        [Slider(0.01f, 2.00f)]
        private float _AreaLengthRatio = 1.0f;


        public override void awake()
        {
            base.awake();

            // Resolved once here. A missing Chest joint leaves this null, which getHandPos and
            // start both check.
            _TargetJoint = GameObject.Transform.getJointByHash(_CHEST_JOINT_HASH);
        }

        public override void start()
        {
            base.start();

            if (null == _TargetJoint)
            {
                return;
            }

            // Y is zeroed so only the horizontal heading counts.
            var dir = via.vector.normalize(new via.vec3(_TargetJoint.AxisZ.x, 0.0f, _TargetJoint.AxisZ.z));
            _rotateAngle = calcAngle(dir, via.vec3.AxisZ);
            // 計算値は逆なので合わせる
            _rotateAngle = -_rotateAngle;

        }

        /// <summary>
        /// 可動範囲内に補正した座標を取得する
        /// </summary>
        /// <param name="targetPos">目標座標</param>
        /// <returns>座標</returns>
        public stRange getHandPos(via.vec3 targetPos)
        {
            // Without a chest joint, the target is returned unchanged with isInRange left false.
            stRange result = new stRange();
            result.pos = targetPos;

            if (null == _TargetJoint)
            {
                return result;
            }

            var dir = via.vector.normalize(new via.vec3(_TargetJoint.AxisZ.x, 0.0f, _TargetJoint.AxisZ.z));
            _rotateAngle = calcAngle(dir, via.vec3.AxisZ);
            // 計算値は逆なので合わせる
            _rotateAngle = -_rotateAngle;
            // The vector from the chest to the target is what isInRange corrects.
            result = isInRange(_TargetJoint, targetPos - _TargetJoint.Position);

            return result;
        }

        /// <summary>
        /// ２ベクトル間の角度を計算
        /// </summary>
        /// <param name="a">ベクトルA</param>
        /// <param name="b">ベクトルB</param>
        /// <returns>ベクトル間の角度</returns>
        private float calcAngle(vec3 a, vec3 b)
        {

            // 外積
            var c = calcOuterProduct(a, b);

            // 内積
            var dot = calcInnerProduct(a, b);

            // 外積長さ
            var lenC = math.sqrt(math.powf(c.x, 2.0f) + math.powf(c.y, 2.0f) + math.powf(c.z, 2.0f));

            // 内積２長さ
            var lenIn2 = math.sqrt(math.powf(a.x, 2.0f) + math.powf(a.y, 2.0f) + math.powf(a.z, 2.0f))
                * math.sqrt(math.powf(b.x, 2.0f) + math.powf(b.y, 2.0f) + math.powf(b.z, 2.0f));

            // Zero-length input returns 0 instead of dividing by zero.
            if (lenIn2.Equals(0.0f))
            {
                return 0.0f;
            }

            // 角度算出
            var rotateAngle = math.asin(lenC / lenIn2);

            // asin gives NaN when the ratio exceeds 1, which float rounding can produce; pi/2 is
            // used then.
            if (float.IsNaN(rotateAngle))
            {
                rotateAngle = math.asin(1.0f);
            }

            // asin alone covers only 0..pi/2, so a negative dot mirrors the angle to pi minus it,
            // giving an unsigned 0..pi result; e.g. (1,0,0) and (-1,1,0) give pi/4 and then 3pi/4.
            if (0.0f > dot)
            {
                rotateAngle = (float)Math.PI - rotateAngle;
            }

            return rotateAngle;
        }

        /// <summary>
        /// 外積取得
        /// </summary>
        /// <param name="a">ベクトルA</param>
        /// <param name="b">ベクトルB</param>
        /// <returns>外積ベクトル</returns>
        private vec3 calcOuterProduct(vec3 a, vec3 b)
        {
            return new vec3(
                a.y * b.z - a.z * b.y,
                a.z * b.x - a.x * b.z,
                a.x * b.y - a.y * b.x
                );
        }

        /// <summary>
        /// 内積取得
        /// </summary>
        /// <param name="a">ベクトルA</param>
        /// <param name="b">ベクトルB</param>
        /// <returns>内積</returns>
        private float calcInnerProduct(vec3 a, vec3 b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z;
        }

        /// <summary>
        /// ベクトル間の単位クォータニオンを取得
        /// </summary>
        /// <param name="a">ベクトル</param>
        /// <param name="b">ベクトル</param>
        /// <returns>単位クォータニオン</returns>
	    private Quaternion calcQuaternion(vec3 a, vec3 b)
        {
            // With parallel vectors the cross product is zero; isInRange checks the cross length
            // against _ZERO before its alignment calls.
            var axis = MathEx.normalize(calcOuterProduct(a, b));
            var angle = calcAngle(a, b);
            return quaternion.makeRotationAxis(axis, angle);
        }

        /// <summary>
        /// 可動範囲内チェック（方向ベクトルのみでチェック。ChestのjointがzAxisに沿っている想定） 
        ///    矢状面：矢状面：背骨にそって身体を左右に分ける垂直面。 
        ///    冠状面の平行線の角度を求める
        ///    冠状面：頭側と尾側を二分する前額面に平行な鉛直面。
        ///    矢状面の平行線の角度を求める
        ///    テクスチャの座標と2件方向ベクトルの角度を求め、楕円の角度計算をする      
        /// </summary>
        /// <param name="joint">Chest</param>
        /// <param name="vec">目標座標へのベクトル</param>
        private stRange isInRange(via.Joint joint, via.vec3 vec)
        {
            stRange result;
            result.isInRange = false;
            result.pos = joint.Position;

            // A target at the chest itself returns the chest position, flagged out of range.
            if (MathEx.length(vec) <= float.Epsilon)
            {
                return result;
            }

            // Working copy of the chest pose. Three successive rotations bring its axes onto world
            // X, Y and Z, and vec gets the same rotations, so the angle tests run in that aligned
            // frame.
            via.Transform targetTransform = new via.Transform();
            targetTransform.Rotation = joint.Rotation;
            targetTransform.Position = joint.Position;

            // ハンドモーションでベクトルを回転させて揃える
            // 横方向を揃える
            via.Quaternion rotQuat;
            var vecAxisX = calcOuterProduct(targetTransform.AxisX, new vec3(1.0f, 0.0f, 0.0f));
            // A near-zero cross means the axis lies along world X in one direction or the other;
            // that case takes a 180-degree turn about the working Y axis.
            if (_ZERO >= MathEx.length(vecAxisX))
            {
                // 完全に一致してないとベクトルのブレで外積が０になる可能性がある
                rotQuat = quaternion.makeRotationAxis(targetTransform.AxisY, (float)math.deg2rad(180.0f));
            }
            else
            {
                rotQuat = calcQuaternion(targetTransform.AxisX, new vec3(1.0f, 0.0f, 0.0f));
            }

            // Each step composes onto the working rotation, so the next step reads the updated
            // axes.
            targetTransform.Rotation = targetTransform.Rotation * rotQuat;

            // 縦方向を揃える
            var vecAxisY = calcOuterProduct(targetTransform.AxisY, new vec3(0.0f, 1.0f, 0.0f));
            via.Quaternion rotQuat2;
            if (_ZERO >= MathEx.length(vecAxisY))
            {
                // 完全に一致してないとベクトルのブレで外積が０になる可能性がある
                rotQuat2 = quaternion.makeRotationAxis(targetTransform.AxisZ, (float)math.deg2rad(180.0f));
            }
            else
            {
                rotQuat2 = calcQuaternion(targetTransform.AxisY, new vec3(0.0f, 1.0f, 0.0f));
            }

            targetTransform.Rotation = targetTransform.Rotation * rotQuat2;

            // 前方向を揃える
            var vectAxisZ = calcOuterProduct(targetTransform.AxisZ, new vec3(0.0f, 0.0f, 1.0f));
            via.Quaternion rotQuat3;
            if (_ZERO >= MathEx.length(vectAxisZ))
            {
                // 完全に一致してないとベクトルのブレで外積が０になる可能性がある
                rotQuat3 = quaternion.makeRotationAxis(targetTransform.AxisX, (float)math.deg2rad(180.0f));
            }
            else
            {
                rotQuat3 = calcQuaternion(targetTransform.AxisZ, new vec3(0.0f, 0.0f, 1.0f));
            }

            targetTransform.Rotation = targetTransform.Rotation * rotQuat3;

            // ベクトルを回転させて一致させる
            vec = via.vector.transform(vec, rotQuat);
            vec = via.vector.transform(vec, rotQuat2);
            vec = via.vector.transform(vec, rotQuat3);

            // Horizontal angle is vec projected onto XZ, measured from the aligned forward axis
            // and made negative when x is 0 or more.
            var vecY = new vec3(vec.x, 0, vec.z);
            var targetAngleY = calcAngle(targetTransform.AxisZ, vecY);
            if (0.0f <= vecY.x)
            {
                targetAngleY = -targetAngleY;
            }

            // Vertical angle is vec projected onto YZ, kept positive for y above 0 and made
            // negative otherwise.
            var vecX = new vec3(0, vec.y, vec.z);
            var targetAngleX = calcAngle(targetTransform.AxisZ, vecX);
            if (0.0f >= vecX.y)
            {
                targetAngleX = -targetAngleX;
            }

            // 範囲内計算
            var angleFlag = false;
            // Half-openings in radians; e.g. _AngleDegRange.x 90 with ratio 1 gives 45 degrees,
            // about 0.785.
            var outRangeAngleY = math.deg2rad(_AreaAngleRatio.x * _AngleDegRange.x / 2.0f); // 矢状面
            var outRangeAngleX = math.deg2rad(_AreaAngleRatio.y * _AngleDegRange.y / 2.0f); // 冠状面

            var calcVecDirY = targetAngleY;
            var calcVecDirX = targetAngleX;

            // テクスチャの座標と2件方向ベクトルの角度を求め、楕円の角度計算する
            {
                // The direction of vec around the forward axis picks the ellipse point, with
                // limits of outRangeAngleY times cos and outRangeAngleX times sin of that
                // direction. E.g. a diagonal target with 45-degree halves gets about 31.8 degrees
                // on each.
                var targetVec = new vec3(vec.x, vec.y, 0);
                var ellipAngle = calcAngle(targetVec, new vec3(1.0f, 0.0f, 0.0f));
                if (0.0f >= targetVec.y)
                {
                    ellipAngle = -ellipAngle;
                }

                // 横方向の大きさ
                var tmpOutEllipAngleY = outRangeAngleY * math.cos(ellipAngle);
                if (0.0f >= targetVec.x)
                {
                    tmpOutEllipAngleY = -tmpOutEllipAngleY;
                }

                // 縦方向の大きさ
                var tmpOutEllipAngleX = outRangeAngleX * math.sin(ellipAngle);
                if (0.0f >= targetVec.y)
                {
                    tmpOutEllipAngleX = -tmpOutEllipAngleX;
                }

                // When an angle is outside the ellipse limit it is clamped to the boundary, and
                // angleFlag records the correction.
                if (tmpOutEllipAngleY < targetAngleY)
                {
                    angleFlag = true;
                    calcVecDirY = tmpOutEllipAngleY;
                }
                else if (-tmpOutEllipAngleY > targetAngleY)
                {
                    angleFlag = true;
                    calcVecDirY = -tmpOutEllipAngleY;
                }

                if (tmpOutEllipAngleX < targetAngleX)
                {
                    angleFlag = true;
                    calcVecDirX = tmpOutEllipAngleX;
                }
                else if (-tmpOutEllipAngleX > targetAngleX)
                {
                    angleFlag = true;
                    calcVecDirX = -tmpOutEllipAngleX;
                }
            }

            // 奥行き方向判定
            var length = MathEx.length(vec);
            bool lengthFlag = false;
            var vecLength = vec;

            // 可動範囲を大きくチェックする
            var min = _LengthRange.x;
            var max = _LengthRange.y * _AreaLengthRatio;
            // max is raised to min when the ratio pushes it below, so the range cannot invert.
            if (min > max)
            {
                max = min;
            }

            if (min > length)
            {
                lengthFlag = true;
                vecLength = vecLength * (min / length);
            }
            else if (max < length)
            {
                lengthFlag = true;
                vecLength = vecLength * (max / length);
            }

            // 方向ベクトルが補正された場合は、補正した範囲のベクトルでベクトル長をチェック
            var vec1 = vecLength;
            // When an angle was clamped, the length-corrected vector is turned onto the direction
            // calcVectorRotate builds from the clamped angles, keeping its length.
            if (angleFlag == true)
            {
                // 方向ベクトルの回転式クォータニオン（設定している角度）
                // 基準は目線ベクトルでの計算とする
                via.vec3 frontVec = targetTransform.AxisZ;
                var rotGQuat = calcVectorRotate(frontVec, calcVecDirY, calcVecDirX, 0.0f);

                var rotQuat4 = calcQuaternion(MathEx.normalize(vec1), rotGQuat);
                vec1 = via.vector.transform(vecLength, rotQuat4);
            }

            // isInRange is true only when neither the angle nor the length was corrected.
            result.isInRange = !(angleFlag || lengthFlag);

            // 補正する向いた方向ベクトルを求める
            var dirVec = vec1;

            // 戻し分の逆クォータニオンで補正した角度から元の位置に戻す
            var invRollZ = MathEx.inverse(rotQuat3);
            dirVec = via.vector.transform(dirVec, invRollZ);

            var invRollX = MathEx.inverse(rotQuat2);
            dirVec = via.vector.transform(dirVec, invRollX);

            var invRollY = MathEx.inverse(rotQuat);
            dirVec = via.vector.transform(dirVec, invRollY);

            // Result is back in world space, measured from the chest.
            result.pos = joint.Position + dirVec;

            return result;
        }

        /// <summary>
        /// 任意のベクトルを回転させたベクトルを計算する
        /// </summary>
        /// <param name="frontVec">基準となる前方向のベクトル</param>
        /// <param name="alpha">横角度</param>
        /// <param name="beta">縦角度</param>
        /// <param name="gamma">未使用</param>
        /// <returns>回転させた後のベクトル</returns>
        private vec3 calcVectorRotate(vec3 frontVec, float alpha, float beta, float gamma)
        {
            // 正規化の必要あり
            vec3 frontVec2 = MathEx.normalize(frontVec);

            // alpha(Y軸(縦方向)に対して回転させるクォータニオン(横方向))
            via.Quaternion alphaQ = via.quaternion.makeRotationAxis(via.vec3.AxisY, alpha);

            // The normalized forward vector is turned by alpha about world Y, then by beta about
            // the axis perpendicular to that result and world Y. So alpha acts as the horizontal
            // angle and beta as the vertical one.
            var rotate = via.vector.transform(frontVec2, alphaQ);

            // beta(横方向(縦回転))

            var vecBetaAxis = calcOuterProduct(rotate, via.vec3.AxisY);

            // ベクトル間に対して回転させるので向き（回転する軸）は新しいベクトルを使う

            via.Quaternion betaQ = via.quaternion.makeRotationAxis(vecBetaAxis, beta);

            rotate = via.vector.transform(rotate, betaQ);

            return rotate;
        }

        /// <summary>
        /// Result of the range check; when isInRange is false, pos has been corrected, or is the
        /// chest position for a zero vector.
        /// </summary>
        public struct stRange
        {
            public bool isInRange;
            public via.vec3 pos;
        }
    }
}
