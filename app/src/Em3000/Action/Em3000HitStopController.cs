/*
 * Produces a hit-stop reaction when the right-hand weapon strikes a wall. It detects the hit,
 * slows the motion and then restores it, and drives hand and body IK while the effect fades out.
 * updateHistory shifts the weapon and hand transforms into "old" slots before sampling new ones.
 * checkHit interpolates between those old slots and the live transforms by the collision line
 * ratio, rebuilding HandMatrix at the moment of impact and setting RotAxis and RotAngleSign.
 * updateState runs CheckHit → SlowDown → End → None, setting Transition to 1 on a hit and decaying
 * it afterwards. updateIK uses Transition, HandMatrix, RotAxis and RotAngleSign to pose the right
 * hand, bank chest and waist during SlowDown, and then re-place the left hand relative to the
 * right wrist.
 */
using via;
using via.attribute;
using via.motion;
using System;
using app;

namespace app.Em3000.Action
{
    [UpdateOrder(40)]
    public class Em3000HitStopController : HitStopController
    {
        /// <summary>
        /// Lift ceiling for HandMove.y: as HandMove.y nears 0.3, updateIK shrinks each call's lift
        /// towards zero through a square-root falloff.
        /// </summary>
        const float HandMoveLimitY = 0.3f;
        const float HandMoveLimitXZ = 0.3f;
        /// <summary>
        /// Accumulated hand lift; updateIK clears it on every call made outside SlowDown.
        /// </summary>
        via.vec3 HandMove = via.vec3.Zero;
        /// <summary>
        /// Axis and sign written by checkHit from the wall frame; updateIK reuses them for the
        /// stepped follow-up rotations.
        /// </summary>
        via.vec3 RotAxis = via.vec3.AxisY;
        float RotAngleSign = 1;
        /// <summary>
        /// Joint the weapon hangs from, looked up in initialize; its pose feeds the
        /// _HandPos/_HandRot history.
        /// </summary>
        Joint HandJoint;
        vec3 _HandPos;
        /// <summary>
        /// Hand pose from the previous updateHistory call, lerped towards the live joint pose in
        /// checkHit.
        /// </summary>
        vec3 _HandPosOld;
        Quaternion _HandRot;
        Quaternion _HandRotOld;

        /// <summary>
        /// Extra chest and waist rotation in radians about the body's X axis; it grows during
        /// SlowDown and is multiplied by 0.9 per call otherwise.
        /// </summary>
        float chestAngle = 0;
        float waistAngle = 0;
        /// <summary>
        /// Banking phase: 0 leans one way and 1 leans back, and the two alternate for as long as
        /// SlowDown lasts.
        /// </summary>
        int BankRoutine = 0;
        float BankTimer = 0;
        /// <summary>
        /// Step counter for the hand rotation sequence in updateIK; checkHit sets it to 0 on each
        /// hit.
        /// </summary>
        int HitBackRno = 0;

        protected override void initialize()
        {
            if (IsInitialize) return;
            // If initWeapon fails, IsInitialize stays false, so a later call to initialize runs
            // the whole setup again.
            if (!initWeapon()) return;

            // Resolves the joint on the weapon's parent whose name is the weapon's ParentJoint,
            // i.e. the joint that holds the weapon.
            HandJoint = Weapon.Transform.Parent.getJointByName(Weapon.Transform.ParentJoint);

            IsInitialize = true;
        }

        protected override void updateState()
        {
            // Without a right-hand weapon the state machine does not advance at all, so the
            // current state stays as it is until a weapon is equipped.
            if (_EquipManager.equipWeaponRight == null) return;

            switch (State)
            {
                case HitStopState.CheckHit:
                    // 腕にウエポンがついているか判定する
                    Transition *= 0.8f;
                    // While waiting for a hit the IK weight keeps decaying by 0.8 per call: from
                    // 1.0 it drops below 0.01 after 21 calls (0.8^21 ≈ 0.0092). It is then snapped
                    // to zero so updateIK stops posing.
                    if (Transition < 0.01f) Transition = 0;
                    // A hit restarts the sequence at full IK weight, normal motion speed and a
                    // zero timer.
                    if (checkHit())
                    {
                        // 状態
                        Speed = 1.0f;
                        Timer = 0;
                        State = HitStopState.SlowDown;
                        Transition = 1.0f;
                    }
                    break;
                case HitStopState.SlowDown:
                    // Speed shrinks by 0.8 per call with a floor of 0.1: 1.0 → 0.8 → 0.64 …,
                    // reaching the floor on the 11th call (0.8^11 ≈ 0.086 is raised to 0.1).
                    Speed *= 0.8f;
                    if (Speed < 0.1f) Speed = 0.1f;
                    Timer += Application.ElapsedSecond;
                    Motion.setMotionSpeed(Speed);
                    // The SlowDown duration is measured in elapsed seconds (just over 0.25 s),
                    // while the speed curve is counted per call.
                    if (Timer > 0.25f)
                    {
                        State = HitStopState.End;
                    }
                    break;
                case HitStopState.End:
                    // End restores normal speed at once; only the IK weight fades out over the
                    // following calls.
                    Motion.setMotionSpeed(1.0f);
                    Transition *= 0.8f;
                    if (Transition < 0.01f) Transition = 0;
                    if (Transition <= 0)
                    {
                        State = HitStopState.None;
                    }
                    break;
            }
        }

        protected override void updateHistory()
        {
            if (Weapon == null) return;
            // Without a weapon or hand joint the history is left as it was, so checkHit would lerp
            // from stale values.
            if (HandJoint == null) return;

            // Current values move into the old slots before sampling, so checkHit can interpolate
            // between the last recorded pose and the live transform.
            _WepPosOld = _WepPos;
            _WepRotOld = _WepRot;
            _WepPos = Weapon.Transform.Position;
            _WepRot = Weapon.Transform.Rotation;

            _HandPosOld = _HandPos;
            _HandRotOld = _HandRot;
            _HandPos = HandJoint.Position;
            _HandRot = HandJoint.Rotation;
        }


        /// <summary>
        /// IKを更新する
        /// </summary>
        protected override void updateIK()
        {
            // Nothing is posed once Transition is zero, so the reset of HandMove, the body angles
            // and the banking phase in the non-SlowDown branch below only happens while the fade
            // is still running.
            if (Transition <= 0) return;

            // Before the right arm is solved, this captures the left wrist's position in the right
            // wrist's local frame (relpos) and the left rotation with the right rotation removed
            // (handrelative); both are reapplied after the solve.
            via.mat4 wristprev = MathEx.makeMatrixTRS(IkHandR.Joint2.Position, IkHandR.Joint2.Rotation, vec3.One);
            Quaternion handrelative = IkHandL.Joint2.Rotation * MathEx.inverse(IkHandR.Joint2.Rotation);
            vec3 relpos = MathEx.multiply(MathEx.inverse(wristprev), IkHandL.Joint2.Position);


            // 手の位置
            var handPos = MathEx.getPosition(HandMatrix);

            // 上下移動
            float addHandLiftSpeed = 1.5f * Application.ElapsedSecond;

            // 上限に近づくほど移動量を小さくする
            float liftRatio = (HandMoveLimitY - HandMove.y) / HandMoveLimitY;
            if (liftRatio < 0.0f) liftRatio = 0.0f;
            if (liftRatio > 1.0f) liftRatio = 1.0f;
            // Example: with HandMove.y at 0.15 the ratio is 0.5, so at 60 fps the lift is 1.5/60 ×
            // √0.5 ≈ 0.0177; at or above 0.3 the lift becomes zero.
            addHandLiftSpeed *= via.math.sqrtf(liftRatio);

            // HandMove only records the accumulated lift; the hand target itself is moved further
            // down by the same amount.
            HandMove.y += addHandLiftSpeed;
            // Sequence keyed on call count since the hit. Calls 0 and 4 do nothing. Calls 1–3 each
            // turn HandMatrix 7.5° about RotAxis through the hand position, 22.5° in all. Calls
            // 5–9 each turn it back 4.5°, also 22.5° in all. From step 10 on, no case matches.
            switch (HitBackRno)
            {
                case 0:
                    HitBackRno++;
                    break;		// 何もしない
                case 1:
                case 2:
                case 3:
                    float rotAngle = 7.5f * MathEx.DEG_TO_RAD;
                    var rotAngle2 = rotAngle * RotAngleSign;
                    var handm = MathEx.makeMatrixAxisAnglePosition(RotAxis, rotAngle2, MathEx.getPosition(HandMatrix));
                    HandMatrix *= handm;
                    HitBackRno++;
                    break;		// 回転１
                case 4:
                    HitBackRno++;
                    break;		// 何もしない
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                    // 7.5° × 3 / 5 = 4.5° per step, so five steps offset the three 7.5° steps.
                    float urotAngle = -(7.5f * MathEx.DEG_TO_RAD * 3 / 5);
                    var urotAngle2 = urotAngle * RotAngleSign;
                    HandMatrix *= MathEx.makeMatrixAxisAnglePosition(RotAxis, urotAngle2, MathEx.getPosition(HandMatrix));

                    HitBackRno++;
                    break;		// 回復2
            }

            // IKの目的位置割り当て
            float kirimoyu = 0.0f;
            // While the accumulated lift is under 0.3, the target is lowered by this call's lift
            // amount.
            if (HandMove.y < 0.3f)
            {
                handPos.y -= addHandLiftSpeed * 1.0f;
            }
            if (HandMove.x < 0.3f)
            {
                handPos -= _StuckHitNormal * kirimoyu;
            }

            // Writes the adjusted position back and keeps the rotation produced by the sequence
            // above.
            MathEx.setPosition(ref HandMatrix, handPos);

            // Right-hand IK is weighted by Transition, so the pose blends out as End decays it.
            IkHandR.Transition = Transition;
            IkHandR.Target.Position = MathEx.getPosition(HandMatrix);
            IkHandR.Target.Rotation = MathEx.getRotation(HandMatrix);

            // 体回転
            float addChestAngle = 0.0f;
            float addWaistAngle = 0.0f;
            if (State == HitStopState.SlowDown)
            {
                switch (BankRoutine)
                {
                    case 0:
                        {
                            // One cycle leans 72°/s for just over 0.1 s (about 7.2°), then returns
                            // at 54°/s for just over 0.11 s (about 5.9°). That nets about 1.3° per
                            // cycle, so the lean keeps growing while SlowDown lasts.
                            float za = (float)(Math.PI * 72.0f / 180.0f);	// さいしょはゆっくり
                            chestAngle += za * Application.ElapsedSecond;
                            waistAngle += za * Application.ElapsedSecond;

                            BankTimer += Application.ElapsedSecond;
                            if (BankTimer > 0.1f)
                            {
                                // Any time beyond the threshold is dropped when the timer is
                                // reset.
                                BankTimer = 0.0f;
                                BankRoutine++;
                            }
                        }
                        break;
                    case 1:
                        {
                            float za = (float)(Math.PI * 54.0f / 180.0f);
                            chestAngle -= za * Application.ElapsedSecond;
                            waistAngle -= za * Application.ElapsedSecond;

                            BankTimer += Application.ElapsedSecond;
                            if (BankTimer > 0.11f)
                            {
                                BankTimer = 0.0f;
                                BankRoutine = 0;
                            }
                        }
                        break;
                    case 2:
                        {
                            float za = (float)(Math.PI * 15.0f / 180.0f);
                            chestAngle += za * Application.ElapsedSecond;
                            waistAngle += za * Application.ElapsedSecond;
                        }
                        break;
                }
            }
            else
            {
                // Outside SlowDown the lift is cleared, the angles lose 10% per call (about half
                // after 7 calls, 0.9^7 ≈ 0.48) and banking restarts at phase 0.
                HandMove = vec3.Zero;
                chestAngle *= 0.9f;
                waistAngle *= 0.9f;

                BankRoutine = 0;
                BankTimer = 0.0f;
            }

            // 腰軸周りの回転（股）
            {
                // Rotates first the Chest joint and then the Waist joint (both held in waistJ)
                // about the character's X axis, at each joint's position; only the rotation part
                // is post-multiplied onto the joint's current rotation.
                vec3 bodyAxisX = base.GameObject.Transform.AxisX;
                Joint waistJ = base.GameObject.Transform.getJointByHash(HumanJoint.Hash.Chest);
                mat4 matrix = MathEx.makeMatrixAxisAnglePosition(bodyAxisX, chestAngle + addChestAngle,
                    waistJ.Position);
                Quaternion rotation = quaternion.makeRotationMatrix(matrix);
                waistJ.Rotation = waistJ.Rotation * rotation;

                waistJ = base.GameObject.Transform.getJointByHash(HumanJoint.Hash.Waist);
                matrix = MathEx.makeMatrixAxisAnglePosition(bodyAxisX, waistAngle + addWaistAngle,
                    waistJ.Position);
                rotation = quaternion.makeRotationMatrix(matrix);
                waistJ.Rotation = waistJ.Rotation * rotation;
            }

            // IK実行
            IkHandR.EffectorRotationType = IKBase.EffectorRotation.UseTargetRotation;
            IkHandR.IsDebugDraw = true;
            // The right arm must be solved first, because the left-hand target below is derived
            // from the solved right wrist.
            IkHandR.calc();

            // Rebuilds the solved right wrist frame and maps relpos back into world space, so the
            // left hand keeps its pre-solve offset and relative rotation to the right wrist.
            wristprev = MathEx.makeMatrixTRS(IkHandR.Joint2.Position, IkHandR.Joint2.Rotation, vec3.One);
            handrelative = handrelative * IkHandR.Joint2.Rotation;
            var realativeidle = MathEx.multiply(wristprev, relpos);

            // The left hand is driven at full weight rather than by Transition.
            IkHandL.Transition = 1.0f;
            IkHandL.Target.Position = realativeidle;
            IkHandL.Target.Rotation = handrelative;
            IkHandL.EffectorRotationType = IKBase.EffectorRotation.UseTargetRotation;
            IkHandL.IsDebugDraw = true;
            IkHandL.calc();
        }

        /// <summary>
        /// あたり判定チェック
        /// </summary>
        /// <returns></returns>
        protected override bool checkHit()
        {
            if (Weapon == null) return false;
            if (_WepHit == null) return false;
            // Any missing weapon, hit component or hand joint means no hit this call.
            if (HandJoint == null) return false;

            Collision.AttackUserData userData = _WepHit.getQueryData();
            if (userData == null) return false;

            bool hit = false;

            // Either query enters this block, but only an active wall query continues; with only
            // QueryHit active the method returns false before HandMatrix or HitBackRno change.
            if ((userData.QueryWall.IsActive || userData.QueryHit.IsActive))
            {
                float gensireiRatio = 0.0f;

                if (userData.QueryWall.IsActive)
                {
                    // Stores the contact point, wall normal, weapon-space contact offset,
                    // direction and hit object; updateIK later reads _StuckHitNormal.
                    _StuckHitPosition = userData.QueryWall.Position;
                    _StuckHitNormal = userData.QueryWall.Normal;
                    _StuckHitWeaponOfs = userData.QueryWall.AttackOffsetA;
                    _StuckHitDirection = userData.QueryWall.Direction;
                    _StuckHitGameObject = userData.QueryWall.DamageGameObject;

                    // The line ratio is the interpolation factor between the old and live poses;
                    // for example, 0.25 puts the hand a quarter of the way from its last recorded
                    // pose to the current joint pose.
                    gensireiRatio = userData.QueryWall.LineRatio;
                }
                else
                {
                    return false;
                }

                // 衝突時の手の位置を求める
                vec3 handPosition = vector.lerp(_HandPosOld, HandJoint.Position, gensireiRatio);
                Quaternion handRotation = quaternion.lerp(_HandRotOld, HandJoint.Rotation, gensireiRatio);

                // 手の行列を作り直す
                HandMatrix = MathEx.makeMatrixTRS(handPosition, handRotation, vec3.One);
                // Transforms the weapon contact offset by the rebuilt hand matrix to find where
                // the contact point would lie for that hand pose.
                var handToPos = MathEx.multiply(HandMatrix, _StuckHitWeaponOfs);

                // 手の位置が武器の位置になるように移動する
                var handToDist = _StuckHitPosition - handToPos;
                // Shifts the hand by the gap so that point lands on the recorded wall position;
                // for example, if the offset maps to (1, 2, 0) and the wall hit is (1, 1.5, 0),
                // the hand moves down 0.5.
                MathEx.setPosition(ref HandMatrix, handPosition + handToDist);

                // 武器と手の位置を合わせるように調整する
                vec3 _WepPos2 = vector.lerp(_WepPosOld, this.Weapon.Transform.Position, gensireiRatio);
                Quaternion _WepRot2 = quaternion.lerp(_WepRotOld, this.Weapon.Transform.Rotation, gensireiRatio);
                float wepToWristDiff = this.Weapon.Transform.Position.y;

                //　武器は回転のみ保存する
                mat4 handMat = matrix.makeRotateQuaternion(_WepRot2);

                vec3 _StuckHitNormal2 = _StuckHitNormal;
                // Weapon forward axis from the interpolated rotation, flattened to the horizontal
                // plane by zeroing y; it is not renormalized.
                vec3 weaponZAxis = MathEx.getAxisZ(handMat);
                weaponZAxis.y = 0;

                // Builds a frame from the wall normal and the flattened weapon axis; its Y axis
                // becomes the rotation axis for the hit and for the follow-up steps.
                mat4 zxMat = MathEx.makeMatrixZX(_StuckHitNormal2, weaponZAxis, vec3.Zero);

                vec3 axisy = MathEx.getAxisY(zxMat);
                vec3 axisx = MathEx.getAxisX(zxMat);

                // 法線ベクトルとアイドルドルの武器方向を合してから適切な角度までの地点
                float angle = MathEx.angle(axisx, weaponZAxis, axisy);
                float _30angle = 30.0f * MathEx.DEG_TO_RAD;
                // The angle is clamped to [0, 30°], so clampangle lies in [-30°, 0]; because it is
                // never positive, RotAngleSign comes out -1.
                angle = via.math.clamp(angle, 0.0f, _30angle);
                float clampangle = -angle;

                RotAxis = axisy;
                RotAngleSign = clampangle > 0 ? 1 : -1;

                // 手の位置を回転
                var handm = MathEx.makeMatrixAxisAnglePosition(axisy, clampangle, _StuckHitPosition);
                // Turns the hand about axisy, pivoting on the wall contact point.
                HandMatrix *= handm;

                // Restarts the rotation sequence so updateIK begins again at step 0.
                HitBackRno = 0;
                hit = true;
            }

            return hit;
        }
    }
}
