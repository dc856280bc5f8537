/*
 * Solves two-handed arm IK on a player skeleton, bending the left and right upper arm and forearm
 * joints so the hands reach a shared effector transform. resolve is the entry point and runs only
 * when a Neck joint exists. In Pos mode, each hand aims at the effector position shifted by half
 * the current gap between the hands. In Mat mode, both hands are treated as one rigid grip whose
 * frame is rebuilt from the hand matrices, optionally twist-limited, pulled in to reachable
 * lengths, and then applied per arm. The owner fills the public fields and properties before each
 * call.
 */
using via;
using via.motion;

using System;

namespace AppE3
{
    public class E3PlayerArmIK
    {
        public enum HandMode
        {
            Pos,
            Mat
        }

        /// <summary>
        /// Fraction of the chain length at which dumpingLength starts easing the reach limit.
        /// </summary>
        public float DumpingStartCoef;
        /// <summary>
        /// Fraction of the chain length that dumpingLength returns as the full reach limit.
        /// </summary>
        public float LengthCoef;
        public float DumpingEffRange;
        public E3PlayerArmIK.HandMode Mode;
        public float EffectorOffset;

        /// <summary>
        /// Index 0 is the left chain and 1 the right; each is ordered upper arm, forearm, hand,
        /// which the resolve overloads read as 0, 1 and 2.
        /// </summary>
        private uint[][] _JointsHash = new uint[][]{
            new uint[]
            {
                via.str.makeHash("L_UpperArm"),
                via.str.makeHash("L_Forearm"),
                via.str.makeHash("L_Hand")
            },
            new uint[]
            {
                via.str.makeHash("R_UpperArm"),
                via.str.makeHash("R_Forearm"),
                via.str.makeHash("R_Hand")
            }
        };

        /// <summary>
        /// Used only as a presence check at the start of resolve.
        /// </summary>
        private uint _CenterJointHash = via.str.makeHash("Neck");

        public GameObject Player { get; set; }

        /// <summary>
        /// World transform of the hand effector; Pos mode reads only its translation row m3.
        /// </summary>
        public mat4 HandEffMat { get; set; }

        /// <summary>
        /// Hand world matrices captured before IK; the matrix-mode resolve reads them only when
        /// Test is 1.
        /// </summary>
        public mat4 LHandOrginalMat { get; set; }

        public mat4 RHandOriginalMat { get; set; }

        /// <summary>
        /// Radians; any value of pi or more turns twist limiting off.
        /// </summary>
        public float TwistLimit { get; set; }

        public float BlendRate { get; set; }

        public bool DebugDraw { get; set; }

        /// <summary>
        /// In the matrix-mode resolve, 1 blends the hand target and rotation from the captured
        /// pre-IK hand matrix; any other value blends from the current hand joint.
        /// </summary>
        public int Test;

        public void resolve()
        {
            // 目標FINALトランスフォームから、2ボーンを整える
            var centerjoint = Player.Transform.getJointByHash(_CenterJointHash);
            if (centerjoint != null)
            {
                var joint1_0 = Player.Transform.getJointByHash(_JointsHash[0][0]);     // UpperArm
                var joint1_1 = Player.Transform.getJointByHash(_JointsHash[0][1]);     // Forearm
                var joint1_2 = Player.Transform.getJointByHash(_JointsHash[0][2]);     // Hand
                
                var joint2_0 = Player.Transform.getJointByHash(_JointsHash[1][0]);     // UpperArm
                var joint2_1 = Player.Transform.getJointByHash(_JointsHash[1][1]);     // Forearm
                var joint2_2 = Player.Transform.getJointByHash(_JointsHash[1][2]);     // Hand
                // Reach of each chain is the sum of the forearm and hand local offsets, i.e. upper
                // arm length plus forearm length; e.g. offsets of 0.3 and 0.28 give 0.58.
                var len1 = (vector.length(joint1_1.LocalPosition) + vector.length(joint1_2.LocalPosition));
                var len2 = (vector.length(joint2_1.LocalPosition) + vector.length(joint2_2.LocalPosition));

                if (Mode == E3PlayerArmIK.HandMode.Mat)
                {
                    // 手の甲の位置を使い、肘の方向を逆にして、UpperArmの位置は使わない計算にする

                    var palmMat = joint1_2.WorldMatrix;
                    var backMat = joint2_2.WorldMatrix;
                    var pos1 = new vec3(palmMat.m3);
                    var pos2 = new vec3(backMat.m3);
                    var edge1 = new vec3(palmMat.m0);
                    var edge2 = new vec3(backMat.m0);
                    // Grip axes come from the difference of the hands' X rows and from the
                    // right-to-left position difference. The grip origin is the hands' midpoint
                    // pushed EffectorOffset along posDir.
                    var posDir = vector.normalize(edge1 - edge2);
                    var zDir = vector.normalize(pos1 - pos2);
                    var yDir = vector.cross(posDir, zDir);
                    var pos = (pos1 + pos2) * 0.5f + posDir * EffectorOffset;

                    // 正規化されているからxxx方向、yyy方向、zzz方向...
                    // 正規化した時点で同じ方向を向いてるので、cross(xxx方向、zzz方向)はVecUpと一致してるはず
                    var palmToHand = new mat4(new vec4(-zDir, 0.0f), new vec4(yDir, 0.0f), new vec4(-posDir, 0.0f), new vec4(pos, 1.0f));
                    // Multiplying a hand matrix by handToPalm gives that hand relative to the grip
                    // frame, which matArmL and matArmR rely on below.
                    var handToPalm = matrix.inverse4x3(palmToHand);
                    var palmToHandRef = HandEffMat;
                    var vecUp = vec3.AxisY;
                    // A second frame shares the grip origin but keeps world up as its Y. Its other
                    // axes come from the hand-to-hand direction with the vertical part removed.
                    // The effector rotation is measured against this level frame.
                    var dir = vector.normalize(pos1 - pos2);
                    var normal = vector.normalize(vector.cross(dir, vec3.AxisY));
                    dir = vector.cross(vecUp, normal);
                    var palmToUpArm = new mat4(new vec4(-dir, 0.0f), new vec4(vecUp, 0.0f), new vec4(-normal, 0.0f), new vec4(pos, 1.0f));
                    var upArmToPalm = matrix.inverse4x3(palmToUpArm);

                    // ひねり制限が180度未満の時のみひねりを制限する
                    if (TwistLimit < math.deg2rad(180.0f))
                    {
                        // 元のひねりだけ抽出
                        var deltaMat = palmToHandRef * upArmToPalm;
                        var deltaQuat = quaternion.makeRotationMatrix(deltaMat);
                        var axis = new vec3(0.0f, 0.0f, 0.0f);
                        var rad = 0.0f;
                        quaternion.getRotationAxis(deltaQuat, ref axis, ref rad);
                        // getRotationAxis can report angles above pi; e.g. 270 degrees about axis
                        // is rewritten as 90 degrees about -axis, so the limit compares the
                        // shorter turn.
                        if (rad > (float)Math.PI)
                        {
                            rad = 2.0f * (float)Math.PI - rad;
                            axis = -axis;
                        }
                        // クォータニオンの角度を制限して、回転行列の生成
                        if (rad > TwistLimit)
                        {
                            // The effector rotation is replaced by a TwistLimit rotation about the
                            // same axis on top of the level frame, and HandEffMat's translation is
                            // kept.
                            palmToHandRef = matrix.makeRotateAxis(axis, TwistLimit);
                            palmToHandRef *= palmToUpArm;
                            palmToHandRef.m3 = HandEffMat.m3;
                        }
                    }

                    // 正規化された方向を元に戻して合成する。（いつもの逆行列かける感じ）
                    var matArmL = palmMat * handToPalm;
                    var matArmR = backMat * handToPalm;
                    var matEffL = matArmL * palmToHandRef;
                    var matEffR = matArmR * palmToHandRef;

                    // 目標位置計算位置
                    var p0 = joint1_0.Position;
                    var p1 = joint2_0.Position;

                    // 効果前の手の位置
                    var dirCurL = new vec3(matEffL.m3) - p0;
                    var dirCurR = new vec3(matEffR.m3) - p1;
                    var curLenL = vector.length(dirCurL);
                    var curLenR = vector.length(dirCurR);
                    // Reach limits replace the raw chain lengths and are eased by dumpingLength
                    // from each target's current distance.
                    len1 = dumpingLength(curLenL, len1);
                    len2 = dumpingLength(curLenR, len2);

                    // Runs up to 10 passes because pulling one hand in moves the shared grip, and
                    // with it the other hand's target. The loop stops once neither target is
                    // beyond its limit.
                    for (var i = 0; i < 10; i++)
                    {
                        var dirL = new vec3(matEffL.m3) - p0;
                        var dirR = new vec3(matEffR.m3) - p1;
                        var ttlenL = vector.length(dirL);
                        var ttlenR = vector.length(dirR);
                        // When both targets are too far, each is clamped onto its limit sphere.
                        // Mapping the inverse hand offset's origin through each clamped matrix
                        // gives the grip origin that hand implies. The grip moves to the midpoint
                        // of those two origins, and both targets are rebuilt from it.
                        if (ttlenL > len1 && ttlenR > len2)
                        {
                            // 目標長さの制限をする
                            dirL = (dirL * (1.0f / ttlenL)) * len1;
                            matEffL.m3 = new vec4(p0 + dirL, 1.0f);
                            var curInvL = matrix.inverse4x3(matArmL);
                            var effPosL = vector.transformCoord(new vec3(curInvL.m3), matEffL);
                            dirR = (dirR * (1.0f / ttlenR)) * len2;
                            matEffR.m3 = new vec4(p1 + dirR, 1.0f);
                            var curInvR = matrix.inverse4x3(matArmR);
                            var effPosR = vector.transformCoord(new vec3(curInvR.m3), matEffR);
                            var midPos = (effPosL + effPosR) * 0.5f;
                            palmToHandRef.m3 = new vec4(midPos, 1.0f);
                            matEffR = matArmR * palmToHandRef;
                            matEffL = matArmL * palmToHandRef;
                        }
                        else if (ttlenL > len1)
                        {
                            dirL = (dirL * (1.0f / ttlenL)) * len1;
                            matEffL.m3 = new vec4(p0 + dirL, 1.0f);
                            var curInvL = matrix.inverse4x3(matArmL);
                            palmToHandRef.m3 = vector.transform(curInvL.m3, matEffL);
                            palmToHandRef.m33 = 1.0f;
                            matEffR = matArmR * palmToHandRef;
                        }
                        else if (ttlenR > len2)
                        {
                            dirR = (dirR * (1.0f / ttlenR)) * len2;
                            matEffR.m3 = new vec4(p1 + dirR, 1.0f);
                            var curInvR = matrix.inverse4x3(matArmR);
                            palmToHandRef.m3 = vector.transform(curInvR.m3, matEffR);
                            palmToHandRef.m33 = 1.0f;
                            matEffL = matArmL * palmToHandRef;
                        }
                        else
                        {
                            break;
                        }
                    }
                    resolve(_JointsHash[0], AxisDirection.X, matEffL, LHandOrginalMat);
                    resolve(_JointsHash[1], AxisDirection.NX, matEffR, RHandOriginalMat);
                }
                else
                {
                    // Half the left-minus-right hand offset places the left target at effPos +
                    // vecY and the right at effPos - vecY, keeping the current spacing centred on
                    // the effector; e.g. hands 0.2 apart get targets 0.1 either side.
                    var vecY = joint1_2.Position - joint2_2.Position;
                    vecY *= 0.5f;
                    var effMat = HandEffMat;
                    var effPos = new vec3(effMat.m3);
                    resolve(_JointsHash[0], AxisDirection.X, effPos + vecY);
                    resolve(_JointsHash[1], AxisDirection.NX, effPos - vecY);
                }

            }

        }

        /// <summary>
        /// At or below orgLen*DumpingStartCoef, the reach limit is orgLen*LengthCoef. Above it, the
        /// limit rises from that start along 1-(1-d/range)^2 and reaches orgLen*LengthCoef once d
        /// exceeds DumpingEffRange. E.g. orgLen 0.6, start 0.98, coef 0.995, range 0.1 gives start
        /// 0.588; len 0.638 gives d 0.05, curve 0.75 and limit 0.59475, while len 0.5 or 0.7 gives
        /// 0.597.
        /// </summary>
        private float dumpingLength(float len, float orgLen)
        {
            var dumpingStartCoef = DumpingStartCoef;
            var lengthCoef = LengthCoef;
            var dumpingEfRangeCoef = DumpingEffRange;
            var dumpStart = orgLen * dumpingStartCoef;
            var diff = len - dumpStart;
            if (diff > 0.0f)
            {
                if (diff > dumpingEfRangeCoef)
                {
                    diff = 1.0f;
                }
                else
                {
                    // 二次曲線カーブ
                    diff = 1.0f - (diff / dumpingEfRangeCoef);
                    diff = 1.0f - (diff * diff);
                }

                return dumpStart + orgLen * (lengthCoef - dumpingStartCoef) * diff;
            }
            else
            {
                return orgLen * lengthCoef;
            }
        }

        /// <summary>
        /// Position-only solve for one chain. It copies the three world matrices and returns
        /// untouched if any joint is missing. It blends the target from the current hand by
        /// BlendRate and runs the hinge IK on the copies. Only the upper arm and forearm local
        /// rotations are written back.
        /// </summary>
        private void resolve(uint[] hashArr, AxisDirection dir, vec3 effPos)
        {
            mat4[] jntMatArr = new mat4[3];
            Joint[] jntArr = new Joint[3];
            for (var ij = 0; ij < 3; ij++)
            {
                jntArr[ij] = Player.Transform.getJointByHash(hashArr[ij]);
                if (jntArr[ij] == null)
                {
                    return;
                }
                jntMatArr[ij] = jntArr[ij].WorldMatrix;
            }
            // BlendRate 0 keeps the target at the current hand, so the solve moves nothing; 0.5
            // aims halfway.
            effPos = vector.lerp(new vec3(jntMatArr[2].m3), effPos, BlendRate);
            ik.calculate2BoneHingeIKArc(ref jntMatArr[0], ref jntMatArr[1], ref jntMatArr[2], effPos, dir, AxisDirection.NZ);
            var parentWorldMat = jntArr[0].Parent.WorldMatrix;
            var parentInvMat = matrix.inverse4x3(parentWorldMat);
            // The solved upper arm times the inverse of its unchanged parent gives its local
            // rotation. The forearm then uses the solved upper arm as its parent, since that joint
            // was just changed.
            var calcMat = jntMatArr[0] * parentInvMat;
            var calcQuat = quaternion.makeRotationMatrix(calcMat);
            jntArr[0].LocalRotation = calcQuat;
            parentInvMat = matrix.inverse4x3(jntMatArr[0]);
            calcMat = jntMatArr[1] * parentInvMat;
            calcQuat = quaternion.makeRotationMatrix(calcMat);
            jntArr[1].LocalRotation = calcQuat;
        }

        /// <summary>
        /// Matrix solve for one chain. It first turns the upper arm by the rotation taking the
        /// hand's world rotation to the target rotation, lerped from identity by 0.2 times
        /// BlendRate. It then solves positions with hinge IK, as in the position overload. Finally
        /// it slerps the hand's local rotation toward the target expressed under the solved
        /// forearm.
        /// </summary>
        private void resolve(uint[] hashArr, AxisDirection dir, mat4 effMat, mat4 orgMat)
        {
            // Pos設定
            var stJoint = Player.Transform.getJointByHash(hashArr[2]);
            // Read before any joint changes, so locQuat is the hand's animated local rotation for
            // the final slerp.
            var quat = stJoint.Rotation;
            var locQuat = stJoint.LocalRotation;
            // 目標位置に移動するための回転を計算
            var quatNew = quaternion.makeRotationMatrix(effMat);

            // 回転が大き過ぎる時は補間する
            var quatRot = quatNew * quaternion.conjugate(quat);
            var joint = Player.Transform.getJointByHash(hashArr[0]);
            // The upper arm is pre-rotated before the world matrices below are read, so they
            // already include this turn.
            joint.Rotation = quaternion.lerp(Quaternion.Identity, quatRot, 0.2f * BlendRate) * joint.Rotation;

            // IKで上下左右移動+前後以外の補正をする

            // 目標位置
            var effPos = new vec3(effMat.m3);
            var jntMatArr = new mat4[3];
            var jntArr = new Joint[3];
            for (var ij = 0; ij < 3; ij++)
            {
                jntArr[ij] = Player.Transform.getJointByHash(hashArr[ij]);
                if (jntArr[ij] == null)
                {
                    return;
                }
                jntMatArr[ij] = jntArr[ij].WorldMatrix;
            }
            if (Test == 1)
            {
                // originalのmatを元に戻すやり方
                // ハンドモーションの前後のぶれを防ぐため、もとのHandWorldTransformに戻してから計算する
                effPos = vector.lerp(new vec3(orgMat.m3), effPos, BlendRate);
            }
            else
            {
                effPos = vector.lerp(new vec3(jntMatArr[2].m3), effPos, BlendRate);
            }

            ik.calculate2BoneHingeIKArc(ref jntMatArr[0], ref jntMatArr[1], ref jntMatArr[2], effPos, dir, AxisDirection.NZ);
            var parentWorldMat = jntArr[0].Parent.WorldMatrix;
            var parentInvMat = matrix.inverse4x3(parentWorldMat);
            var calcMat = jntMatArr[0] * parentInvMat;
            var calcQuat = quaternion.makeRotationMatrix(calcMat);
            jntArr[0].LocalRotation = calcQuat;
            parentInvMat = matrix.inverse4x3(jntMatArr[0]);
            calcMat = jntMatArr[1] * parentInvMat;
            calcQuat = quaternion.makeRotationMatrix(calcMat);
            jntArr[1].LocalRotation = calcQuat;

            // IKの計算後、Handの回転へのブレンド実施
            parentInvMat = matrix.inverse4x3(jntMatArr[1]);
            effMat = effMat * parentInvMat;
            if (Test == 1)
            {
                // With Test 1, the slerp starts from the captured pre-IK hand matrix under the new
                // forearm instead of the hand's animated local rotation.
                var offset = orgMat * parentInvMat;
                jntArr[2].LocalRotation = quaternion.slerp(quaternion.makeRotationMatrix(offset),
                    quaternion.makeRotationMatrix(effMat), BlendRate);

            }
            else
            {
                jntArr[2].LocalRotation = quaternion.slerp(locQuat,
                    quaternion.makeRotationMatrix(effMat), BlendRate);
            }
        }

        private void DebugDrawCross(vec3 pos, via.Color c)
        {
        }
        private void DebugDrawCross(mat4 mat)
        {
        }

    }
}
