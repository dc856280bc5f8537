/*
 * Drives a truck around a turntable center in the garage and then sets its final position. Donut
 * steers toward a tangent point of a circle around a chosen center and approaches it. It then
 * circles while feedback on drift speed, steering and distance from the center keeps it on the
 * circle, and counts half laps by yaw. Once enough laps are done and the truck faces its
 * destination, it blends out with timed steering and drift curves. AdjustCoord slides a pivot
 * point, blended between the front wheels, along a cubic curve in XZ so that it lands at
 * EnemyDestination. Both share state only through Car's speed, steering, drift and flag fields,
 * and they report completion through isFinished.
 */
namespace app
{
    // Doomsの07_garage_down_lで使用されている、ガレージ内をウロウロしているトラックの挙動
    public partial class CarInGarage : DoomsBehavior
    {
        /// <summary>
        /// Donut technique: steer toward a tangent point on a circle around the turntable, approach
        /// it, drift around the center counting half laps, then leave once the truck faces its
        /// destination. Routine advances Steer -&gt; Approach -&gt; Turn -&gt; FinishTurn -&gt; End
        /// and never goes back.
        /// </summary>
        private class Donut : CarInGarage.Technique
        {
            /// <summary>
            /// Moves forward only. The lap check at the top of onUpdate can switch it to FinishTurn
            /// before the switch reads it in the same frame.
            /// </summary>
            private Routine CurrentRoutine;
            /// <summary>
            /// setupTurn sets this to DriveSpeed. Each Turn frame it becomes the lesser of
            /// MaxSpeedOnPrepareDonut and DriveSpeed, and the speed blend starts from it.
            /// </summary>
            private float SpeedOnStartDonut;
            private float DriftRotationSpeedOnStartDonut;
            /// <summary>
            /// Steering at the moment setupTurn runs, so the steering blend starts from the angle
            /// left by the approach.
            /// </summary>
            private float SteeringAngleOnStartDonut;
            private float RadiusOnStartDonut;
            /// <summary>
            /// Starts at Car.SteeringAngleOnDonut, with its sign matching the turn. updateTurn then
            /// steps it toward the aim point each frame and clamps it.
            /// </summary>
            private float SteeringAngleOnDonut;
            private float SpeedOnDonut;
            private float DriftRotationSpeedOnDonut;
            /// <summary>
            /// True when the left front wheel is further from the center. It flips the sign of the
            /// circle step, the steering, the drift speed and the exit offsets.
            /// </summary>
            private bool IsClockwise;
            /// <summary>
            /// The front wheel nearer the center. The circle angle, the feedback center, the exit
            /// test and the exit geometry are all measured from this wheel.
            /// </summary>
            private via.Joint BaseWheel;
            /// <summary>
            /// Degrees around DonutCenter, kept normalized by normalizeDeg after each step in
            /// updateTurn.
            /// </summary>
            private float CurrentDonutAngle;
            private float CurrentDonutRadius;
            /// <summary>
            /// Grows by 180 on each crossing of a reference heading and never shrinks during a run.
            /// Example: four crossings give 720, which isQuitDonut reads as two laps.
            /// </summary>
            private float TotalRotationOnDonut;
            /// <summary>
            /// Yaw in degrees when setupTurn runs. The two reference headings for lap counting are
            /// this value and this value plus 180.
            /// </summary>
            private float CarRotationOnStartDonut;
            /// <summary>
            /// Yaw from the previous Turn frame, compared with the current yaw to detect a
            /// crossing.
            /// </summary>
            private float OldCarRotationOnDonut;
            /// <summary>
            /// Chooses which reference heading is looked for next. It flips after every counted
            /// crossing, so the two references alternate.
            /// </summary>
            private bool IsNextHalfRotation;
            /// <summary>
            /// Target yaw in degrees for the exit. updateFinishTurn compares it with
            /// AngleOnFinishTurn to size the drift that is left.
            /// </summary>
            private float FinalRotation;
            private float DriveSpeedOnFinishTurn;
            private float DriftRotationSpeedOnFinishTurn;
            private float AngleOnFinishTurn;
            private float RadiusOnFinishTurn;
            private float SteeringAngleOnFinishTurn;
            /// <summary>
            /// Holds the limit from before onStart. Both setupTurn and onEnd write it back into
            /// MaxSteeringAngle.
            /// </summary>
            private float OldMaxSteeringAngle;
            /// <summary>
            /// Chooses whether updateTurn raises or lowers SpeedOnDonut by AccelOnDonut per second.
            /// Hysteresis, the cross test and the slowdown rule all set it.
            /// </summary>
            private bool IsAccelOnDonut;
            /// <summary>
            /// Copy of EnemyDestination. isQuitDonut and setupFinishTurn read it.
            /// </summary>
            private via.vec3 GoalPos = via.vec3.Zero;
            private via.vec3 FinalDestination = via.vec3.Zero;
            private via.vec3 VecCenter2WheelOnFinishTurn = via.vec3.Zero;
            private via.vec3 CenterOnFinishTurn = via.vec3.Zero;

            protected override void onStart()
            {
                // The center and approach point must be computed before setFirstSteering and
                // updateGoalPos, since the steering lerp and the approach check both read
                // ApproachPoint.
                base.onStart();
                // 円の中心と回転開始点の計算
                this.calcCenterAndApproachPoint();

                // プレイヤー用のドーナツ台中心のデータがセットされていたら、
                // そのデータを破棄する。
                if (this.Car.HighPriorityDonutCenter != null)
                {
                    // The high-priority center is used once: calcCenterAndApproachPoint has
                    // already read it, so clearing it here keeps the next run from reusing it.
                    this.Car.HighPriorityDonutCenter = null;
                }

                // 初期ハンドリングの設定
                this.setFirstSteering();

                // The lap total starts at zero, so MinNumLapsOnDonut counts only laps made in this
                // run.
                this.CurrentRoutine = Routine.Steer;
                this.TotalRotationOnDonut = 0f;

                // 切り替え前のステア角を保持しておく
                this.OldMaxSteeringAngle = this.Car.MaxSteeringAngle;
                // The approach phase uses its own steering limit, which updateAngle clamps to.
                // setupTurn restores the saved limit once circling starts.
                this.Car.MaxSteeringAngle = this.Car.MaxSteeringAngleOnApproachDonut;

                //この技での目的地の計算
                this.updateGoalPos();

                // When the truck already stands within DistanceStartDonut of the approach point,
                // Steer and Approach are skipped and the turn starts in this frame.
                if (this.isApproachCompleted())
                {
                    this.setupTurn();
                    this.CurrentRoutine = Routine.Turn;
                }

                // IsDoDonut stays true until the FinishTurn routine completes or onEnd runs. Right
                // after this, SpeedOnDonut starts at MaxSpeedOnPrepareDonut and acceleration is
                // on.
                this.Car.IsDoDonut = true;

                // 回転時の速度を設定
                this.SpeedOnDonut = this.Car.MaxSpeedOnPrepareDonut;

                // アクセルONの設定
                this.IsAccelOnDonut = true;

                // Damage reactions stay off until the Turn routine reaches
                // SpeedDamageReactionEnableOnDrift, and onEnd turns them off again.
                this.Car.IsDamageReactionEnable = false;
            }

            protected override void onUpdate()
            {
                // The lap check below runs before the routine switch, so a Turn that started in
                // this frame is not counted until the next frame.
                base.onUpdate();

                // 回転が終わるまでにドーナツ台を回った量を計算（完全な周回回数を調べるため）
                if (this.CurrentRoutine == Routine.Turn)
                {
                    // Lap counting works in degrees of yaw. A half lap is counted each time the
                    // yaw crosses the start heading or the start heading plus 180.
                    float carRotation = via.math.rad2deg(this.CarObj.Transform.EulerAngle.y);

                    // Example: a start yaw of 10 with IsNextHalfRotation true gives a reference of
                    // 190, and once that crossing is counted the reference goes back to 10.
                    float rotationBase = this.CarRotationOnStartDonut;
                    // setupTurn sets IsNextHalfRotation to true, so the first crossing looked for
                    // is start + 180.
                    if (this.IsNextHalfRotation)
                        rotationBase = this.CarRotationOnStartDonut + 180f;

                    // Example: reference 190, previous yaw 185, current yaw 195. prevDirection is
                    // 5 and nextDirection is −5, so the product is negative and 5 is under 45. One
                    // half lap is added.
                    float prevDirection = MathEx.normalizeDeg(rotationBase - this.OldCarRotationOnDonut);
                    float nextDirection = MathEx.normalizeDeg(rotationBase - carRotation);
                    // A sign change of the normalized difference means the yaw crossed
                    // rotationBase. The 45 degree check rejects the sign flip at the opposite
                    // side, where the difference wraps from +180 to -180.
                    if (prevDirection * nextDirection < 0 && via.math.abs(prevDirection) < 45f)
                    {
                        // 超えた
                        this.TotalRotationOnDonut += 180f;
                        // Alternating references make a full circle count 360 whichever way the
                        // truck turns, because only the crossing matters and not its sign.
                        this.IsNextHalfRotation = !this.IsNextHalfRotation;
                    }

                    // This must run every Turn frame, including the frame the exit starts, so that
                    // the next comparison uses the last yaw.
                    this.OldCarRotationOnDonut = carRotation;

                    // 脱出判定
                    if (this.isQuitDonut())
                    {
                        // 脱出時の設定
                        this.setupFinishTurn();
                        // The switch below then runs updateFinishTurn in this same frame, and
                        // updateTurn is skipped from now on.
                        this.CurrentRoutine = Routine.FinishTurn;
                    }
                }

                // Only the branch for the current routine runs, and End has no branch, so once the
                // routine is End each update does nothing beyond the base call.
                switch (this.CurrentRoutine)
                {
                    case Routine.Steer:
                        {
                            // The timer ratio feeds the lerp in updateAngle, so the steering eases
                            // from its start angle toward the aim over SecSteeringOnIdle.
                            this.SteeringTimer.update();

                            this.updateAngle();

                            // Once the timer is over the approach leg begins. updateAngle keeps
                            // steering toward ApproachPoint there.
                            if (this.SteeringTimer.isOver)
                            {
                                this.CurrentRoutine = Routine.Approach;
                            }

                            break;
                        }

                    case Routine.Approach:
                        {
                            // Example: AccelOnPrepareDonut 5 with a frame of 0.1 seconds adds 0.5
                            // to DriveSpeed. The next line caps the result at
                            // MaxSpeedOnPrepareDonut.
                            this.Car.DriveSpeed += this.Car.AccelOnPrepareDonut * via.Application.ElapsedSecond;
                            this.Car.DriveSpeed = via.math.min(Car.MaxSpeedOnPrepareDonut, this.Car.DriveSpeed);

                            this.updateAngle();

                            // Uses the same XZ distance test as onStart. It is checked after the
                            // steering update of this frame.
                            if (this.isApproachCompleted())
                            {
                                this.setupTurn();
                                this.CurrentRoutine = Routine.Turn;
                            }

                            break;
                        }

                    case Routine.Turn:
                        {
                            // Once enabled, damage reactions stay on for the rest of the run,
                            // because nothing in Turn or FinishTurn turns them off. Only onEnd
                            // does.
                            if (this.Car.DriveSpeed >= this.Car.SpeedDamageReactionEnableOnDrift)
                                this.Car.IsDamageReactionEnable = true;

                            // The added acceleration is overwritten on the next line, so
                            // SpeedOnStartDonut ends up as the capped current DriveSpeed.
                            this.SpeedOnStartDonut += this.Car.AccelOnPrepareDonut * via.Application.ElapsedSecond;
                            this.SpeedOnStartDonut = via.math.min(this.Car.MaxSpeedOnPrepareDonut, this.Car.DriveSpeed);

                            // Runs the circle step, which sets DriveSpeed, SteeringAngle and
                            // CurrentDonutRadius for this frame.
                            this.updateTurn();
                            // The goal is refreshed every Turn frame so isQuitDonut follows a
                            // moving EnemyDestination.
                            this.updateGoalPos();

                            break;
                        }

                    case Routine.FinishTurn:
                        {
                            // Returns true only on the frame FinishDonutTimer is over. The cleanup
                            // below then runs once, because the routine becomes End.
                            if (this.updateFinishTurn())
                            {
                                // タイヤが空転する演出を終了させる
                                this.Car.RearWheels.endSpin(this.Car.SecUntilEndWheelSpin);

                                // The engine sound fades over the same SecUntilEndWheelSpin as the
                                // wheel spin.
                                this.Car.clearForceEngineSound(this.Car.SecUntilEndWheelSpin);

                                // エフェクトも同様に
                                if (this.SpinEffect != null)
                                {
                                    // The effect is released and the reference cleared, so onEnd
                                    // does not finish it a second time.
                                    this.SpinEffect.finishAll();
                                    this.SpinEffect = null;
                                }

                                // Leaves the driving state as it was before the donut so that the
                                // next technique starts from it.
                                this.Car.IsUpdateCoordOnTechnique = false;
                                this.Car.IsDoDonut = false;

                                // Setting isFinished here tells onEnd that spin, sound and effect
                                // are already ended.
                                this.isFinished = true;

                                this.CurrentRoutine = Routine.End;
                            }
                            break;
                        }
                }
            }

            // 終了処理
            protected override void onEnd()
            {
                // Runs when the technique ends, whether it finished or was cut short, and puts
                // back the limits and flags it changed.
                base.onEnd();

                // Cleared again here for a run that ends before FinishTurn completes.
                this.Car.IsDoDonut = false;

                // 切り替え前のステア角へ戻す
                this.Car.MaxSteeringAngle = this.OldMaxSteeringAngle;
                // setupFinishTurn turns this on for the last lap. It is cleared on every end.
                this.Car.IsUpdateDriftRotationSpeedOnTechnique = false;

                // Matches the false set in onStart, so damage reactions never stay on after the
                // donut.
                this.Car.IsDamageReactionEnable = false;

                // Cleanup for a technique cut short before FinishTurn completed.
                if (!this.isFinished)
                {
                    // The same three cleanups as the completed FinishTurn path. They run only when
                    // that path did not.
                    this.Car.RearWheels.endSpin(this.Car.SecUntilEndWheelSpin);
                    this.Car.clearForceEngineSound(this.Car.SecUntilEndWheelSpin);
                    if (this.SpinEffect != null)
                    {
                        this.SpinEffect.finishAll();
                        this.SpinEffect = null;
                    }
                }
            }

            /// <summary>
            /// The routine order of one run. onUpdate never moves CurrentRoutine back to an earlier
            /// value.
            /// </summary>
            enum Routine
            {
                Steer,
                Approach,
                Turn,
                FinishTurn,
                End,
            }

            //ドーナツ台の中心点
            private via.vec3 DonutCenter = via.vec3.Zero;

            //回転開始時の中心移動後の位置
            private via.vec3 ApproachPoint = via.vec3.Zero;

            //ドーナツ台中心を求める。ドーナツ台両端の座標と現在位置を元にする
            private void calcCenterAndApproachPoint()
            {
                // 半回転後相手の前輪が収まるように車の大きさと車幅を足して補正している。
                float radius = this.Car.DonutRadius + CarInGarage.Track / 2.0f;

                // 車の中心から前輪の回転中心までのオフセット
                via.vec3 posNow = MathEx.multiply(this.CarObj.Transform.WorldMatrix, CarInGarage.RotationPointOffset);

                // The search slides candidate centers along the South to North axis of the
                // DonutSet, starting from its midpoint.
                via.vec3 toNorth = this.Car.DonutSet.NorthCenter - this.Car.DonutSet.SouthCenter;
                // Unit direction of that axis. Positive offsets move the candidate toward
                // NorthCenter.
                via.vec3 dir = MathEx.normalize(toNorth);
                float ofsFromDonutCenter = 0f;

                // Alternation flag: when true, the next step mirrors the offset, and when false,
                // it mirrors the offset and adds one unit.
                bool plusSide = true;
                // Set once an offset has gone past the North end. The search ends only when both
                // end flags are set.
                bool atPlusSide = false;
                bool atMinusSide = false;

                // The midpoint of the two ends is the first candidate.
                via.vec3 centerPoint = this.Car.DonutSet.SouthCenter + toNorth * 0.5f;
                // Half the axis length limits the offsets. Example: ends 8 apart give rangeRadius
                // 4.
                float rangeRadius = MathEx.length(toNorth) / 2.0f;
                via.vec3 tmpCenter = centerPoint;

                // When a high-priority center exists and the truck is outside its circle, it wins
                // and the search is skipped.
                if (this.Car.HighPriorityDonutCenter != null && this.calcApproachPoint(this.Car.HighPriorityDonutCenter.Value, radius, posNow))
                {
                    // ApproachPoint was already set by the successful calcApproachPoint in the
                    // condition, so returning here keeps the pair consistent.
                    this.DonutCenter = this.Car.HighPriorityDonutCenter.Value;
                    return;
                }

                // Offsets go 0, 0, -u, u, -2u, 2u ... with u = UnitShiftDonutCenter. The zero
                // offset is tried twice. This needs u > 0, or both ends are never reached and the
                // loop never ends.
                while (true)
                {
                    // A candidate past either end is not tried. It only marks that side as done.
                    if (ofsFromDonutCenter > rangeRadius)
                    {
                        atPlusSide = true;
                    }
                    else if (ofsFromDonutCenter < -rangeRadius)
                    {
                        atMinusSide = true;
                    }
                    else
                    {
                        //中心補正を検索
                        if (this.calcApproachPoint(tmpCenter, radius, posNow))
                        {
                            // calcApproachPoint has just set ApproachPoint for this same
                            // candidate.
                            this.DonutCenter = tmpCenter;
                            break;
                        }
                    }

                    // Traced from zero, the candidates tried are 0, 0, u, −u, 2u, −2u and so on.
                    // Example: rangeRadius 3 and u 1 try up to ±3, then 4 and −4 mark both ends
                    // and the loop stops.
                    if (plusSide)
                    {
                        ofsFromDonutCenter = -ofsFromDonutCenter;
                    }
                    else
                    {
                        ofsFromDonutCenter = -ofsFromDonutCenter + this.Car.UnitShiftDonutCenter;
                    }

                    // The candidate for the next iteration is rebuilt from the midpoint, not from
                    // the previous candidate.
                    tmpCenter = centerPoint + dir * ofsFromDonutCenter;
                    plusSide = !plusSide;

                    // 中心点以外で両端に到達したらアウト。中心補正はできない。
                    if (atPlusSide && atMinusSide)
                    {
                        // When this break is reached, neither DonutCenter nor ApproachPoint was
                        // assigned by this search.
                        break;
                    }
                }
            }

            //ArrowGridual版（円の接線法）
            private bool calcApproachPoint(via.vec3 center, float radius, via.vec3 currentPos)
            {
                // Heights are flattened so the inside test and the tangents work on the XZ plane
                // only.
                currentPos.y = center.y;

                //すでに旋回点の領域内
                if (MathEx.lengthSq(center - currentPos) <= radius * radius)
                {
                    // Returning false also leaves ApproachPoint untouched, so the caller goes on
                    // to its next candidate.
                    return false;
                }

                // The center-to-car vector. Its y is zero because currentPos was flattened to
                // center.y.
                via.vec3 v = (currentPos - center);
                // XZ components of that vector: x1.x is x and x1.y is z.
                via.vec2 x1 = new via.vec2(v.x, v.z);
                via.vec3 tmp1 = via.vec3.Zero;
                via.vec3 tmp2 = via.vec3.Zero;
                //ターゲットから円の中心に向かったベクトル
                float len = via.vector.lengthSq(x1);

                // The early return above makes len > radius², so the square root has a real
                // argument. ro2 is the tangent length.
                float ro2 = via.math.sqrtf(len - radius * radius);

                // Tangent points relative to the center: (r² · x ± r · ro2 · perp(x)) / |x|²,
                // where x is the center-to-car vector in XZ.
                tmp1.x = (radius * (x1.x * radius + x1.y * ro2)) / len;
                // Example: center at the origin, radius 3, car at x 5, z 0. len is 25 and ro2 is
                // 4, giving tangent points (1.8, −2.4) and (1.8, 2.4). Both lie 3 from the center
                // and are perpendicular to the line to the car.
                tmp2.x = (radius * (x1.x * radius - x1.y * ro2)) / len;
                tmp1.z = (radius * (x1.y * radius - x1.x * ro2)) / len;
                tmp2.z = (radius * (x1.y * radius + x1.x * ro2)) / len;

                // tmp1 and tmp2 had y 0, so after this they sit at center.y.
                tmp1 += center;
                tmp2 += center;

                // These vectors are flat, because the tangent points and currentPos share
                // center.y.
                via.vec3 vec1 = tmp1 - currentPos;
                via.vec3 vec2 = tmp2 - currentPos;

                // The dot product with the truck's forward axis ranks how far ahead each tangent
                // point lies.
                float dot1 = via.vector.dot(this.CarObj.Transform.AxisZ, vec1);
                float dot2 = via.vector.dot(this.CarObj.Transform.AxisZ, vec2);

                // A larger dot with AxisZ means the point lies further ahead, so the truck turns
                // less to reach it.
                if (dot1 >= dot2)
                    ApproachPoint = tmp1;
                else
                    ApproachPoint = tmp2;

                // true means ApproachPoint now holds one of the two tangent points.
                return true;
            }

            /// <summary>
            /// Steering angle at the start of the Steer routine. updateAngle lerps away from it.
            /// </summary>
            private float SteeringAngleOnStart;

            //各技の最初の処理
            private void setFirstSteering()
            {
                //現在のハンドリングより　⇒　どのへ向かうためのハンドリングか？
                if (!this.Car.IsEnemyHijack)
                {
                    // Skipped while hijacked, like every enemy handling call in this class.
                    this.Car.EnemyOrder.setForceLookAtEnableOnDriving(true);
                }

                // Captured before any steering change, so the lerp in updateAngle starts exactly
                // where the truck was.
                this.SteeringAngleOnStart = this.Car.SteeringAngle;
                // updateAngle lerps from SteeringAngleOnStart by this timer's ratio, so the full
                // aim is reached only after SecSteeringOnIdle.
                this.SteeringTimer.set(this.Car.SecSteeringOnIdle, false, TinyTimer.Mode.Up);

                // The handling animation is chosen from the sign of the current steering, not from
                // the direction of the aim.
                if (!this.Car.IsEnemyHijack)
                {

                    // A positive steering angle is taken as turning left here.
                    if (this.Car.SteeringAngle > 0.0f)
                        this.Car.setEnemyHandling(EnemyHandleStateName.Left2Front);
                    else
                        this.Car.setEnemyHandling(EnemyHandleStateName.Right2Front);
                }
            }

            //Steeringの処理
            private void updateAngle()
            {
                // XZ平面に射影する
                via.vec3 front_dir = this.CarObj.Transform.AxisZ;
                // The forward axis is flattened so the angle below is measured in XZ only.
                front_dir.y = 0.0f;

                // 車の中心から前輪の回転中心までのオフセット
                via.vec3 rotation_offset = MathEx.multiply(this.CarObj.Transform.WorldMatrix, CarInGarage.RotationPointOffset);

                // 回転中心から旋回開始点へのベクトル
                via.vec3 rotation_to_point = this.ApproachPoint - rotation_offset;

                // XZ平面に射影する
                rotation_to_point.y = 0.0f;

                // 回転中心から旋回開始点へのベクトルと、自分の正向きベクトルとの角度を出す
                float angle = via.math.rad2deg(MathEx.angle(front_dir, rotation_to_point));

                // rotation_to_pointをローカル空間に変換
                if (MathEx.multiplyNormal(MathEx.inverse(this.CarObj.Transform.WorldMatrix), rotation_to_point).x < 0.0f)
                {
                    // 100％自分より左にあるときは、マイナスに変換
                    angle = -angle;
                }

                // Clamped to the approach limit that onStart set in MaxSteeringAngle.
                float angleClamped = via.math.clamp(angle, -this.Car.MaxSteeringAngle, this.Car.MaxSteeringAngle);
                // Example: an aim of 20 degrees with a limit of 35 stays 20. With a start of 0 and
                // a timer ratio of 0.5, the steering becomes 10.
                this.Car.SteeringAngle = via.math.lerp(SteeringAngleOnStart, angleClamped, this.SteeringTimer.timerRatio);
            }

            //旋回開始点に到達しているかを判定する
            private bool isApproachCompleted()
            {
                // Measures from the rotation point offset, the same point
                // calcCenterAndApproachPoint used when picking ApproachPoint.
                via.vec3 posNow = MathEx.multiply(this.CarObj.Transform.WorldMatrix, CarInGarage.RotationPointOffset);
                // Heights are flattened so only the XZ distance is compared with
                // DistanceStartDonut.
                posNow.y = this.ApproachPoint.y;

                //すでに旋回点の領域内
                return MathEx.lengthSq(posNow - this.ApproachPoint) <= this.Car.DistanceStartDonut * this.Car.DistanceStartDonut;
            }

            //ターンの前にする処理
            private void setupTurn()
            {
                // Puts back the normal limit that the circle clamps in updateTurn use.
                this.Car.MaxSteeringAngle = this.OldMaxSteeringAngle;

                // ドーナツ中心から見て前輪の距離が遠い方を回転中心にする
                if (MathEx.lengthSq(this.Car.WheelFrontLeft.Position - this.DonutCenter) > MathEx.lengthSq(this.Car.WheelFrontRight.Position - DonutCenter))
                {
                    // The left wheel is further out, so the right front wheel, which is nearer the
                    // center, becomes the base wheel of a clockwise turn.
                    this.IsClockwise = true;
                    this.BaseWheel = this.Car.WheelFrontRight;
                    if (!this.Car.IsEnemyHijack)
                        this.Car.setEnemyHandling(EnemyHandleStateName.Front2Right);
                }
                else
                {
                    // A tie also lands here, giving a counterclockwise turn around the left front
                    // wheel.
                    this.IsClockwise = false;
                    this.BaseWheel = this.Car.WheelFrontLeft;
                    if (!this.Car.IsEnemyHijack)
                        this.Car.setEnemyHandling(EnemyHandleStateName.Front2Left);
                }

                // 回転中心の角度を出す
                this.setupDonutAngle();

                // 空転して石を飛ばすヤツ
                this.Car.RearWheels.startSpin(this.Car.WheelRotSpeedOnSpin, this.Car.SecUntilWheelSpin);

                // Forces the engine sound for the spin. FinishTurn and onEnd clear it with
                // SecUntilEndWheelSpin.
                this.Car.setForceEngineSound(this.Car.EngineSoundValueForSpin, this.Car.SecUntilEndWheelSpin);

                if (this.Car.ObjEffMgr != null)
                {
                    // SpinEffect stays null when there is no effect manager. Both cleanup paths
                    // check for null first.
                    this.SpinEffect = this.Car.ObjEffMgr.requestEffect(CarEffect.WheelSpinBack);
                }

                if (!this.Car.IsEnemyHijack)
                {
                    // Smoke is shown only when not hijacked, like the handling animations.
                    this.Car.setSmoke(true);
                }

                this.SteeringAngleOnStartDonut = this.Car.SteeringAngle;
                // Starting point of the circling steering. updateTurn steps and clamps it every
                // frame after this.
                this.SteeringAngleOnDonut = this.Car.SteeringAngleOnDonut;

                // ドリフト開始時に何故か反対のドリフトをしてしまっている原因があったので、回転方向にハンドル角を合わせている
                if (this.IsClockwise)
                    SteeringAngleOnDonut = -this.Car.SteeringAngleOnDonut;

                // Two blend timers: position, speed, steering and radius follow the first one, and
                // rotation follows the second one.
                this.Interp2DonutTimer.set(this.Car.SecInterpToDonut, false, TinyTimer.Mode.Up);
                this.Interp2DonutTimerForRotation.set(this.Car.SecInterpToDonutForRot, false, TinyTimer.Mode.Up);

                // Start values for the interpolation that updateTurn runs over SecInterpToDonut.
                this.SpeedOnStartDonut = this.Car.DriveSpeed;
                this.DriftRotationSpeedOnStartDonut = this.Car.DriftRotationSpeed;
                // The lap counter's reference and its previous yaw both start at the current yaw,
                // so no crossing can be counted in the first Turn frame.
                this.CarRotationOnStartDonut = via.math.rad2deg(this.CarObj.Transform.EulerAngle.y);
                this.OldCarRotationOnDonut = this.CarRotationOnStartDonut;
                this.IsNextHalfRotation = true;

                // Midpoint of the drift range, negated when clockwise. The clamp in updateTurn
                // keeps it in that range with the same sign.
                this.DriftRotationSpeedOnDonut = this.Car.DriftRotationSpeedRangeOnDonut.calcRange(0.5f);
                if (this.IsClockwise)
                {
                    // After this, DriftRotationSpeedOnDonut is negative for clockwise turns,
                    // matching the clamp in updateTurn.
                    this.DriftRotationSpeedOnDonut = -this.DriftRotationSpeedOnDonut;
                }
            }

            //ターンの開始角を検索
            private void setupDonutAngle()
            {
                // Angle of the base wheel around DonutCenter in XZ. updateTurn advances it by the
                // arc it drives each frame.
                via.vec3 basePos = this.BaseWheel.Position - this.DonutCenter;

                //初期角度
                this.CurrentDonutAngle = MathEx.xzAngleDeg(basePos);
            }

            //ターンの処理
            private void updateTurn()
            {
                // Both blend timers advance once per Turn frame. Their ratios are read later in
                // this method.
                this.Interp2DonutTimer.update();
                this.Interp2DonutTimerForRotation.update();

                // Arc length this frame turned into degrees on the circle. Example: speed 10, dt
                // 0.1 and radius 5 give 1 / 31.4 × 360, about 11.5 degrees.
                float moveSpeed = this.Car.DriveSpeed * via.Application.ElapsedSecond;

                // 回転の半径を持たせて、円上のどこにいるかを取得。
                // おかしなことしてるけど、moveSpeed（移動距離）を直径にいれているのは、
                // 動きを合わせるため。角度では分母と分子が打ち消しあう。
                // 最終的には360°で移動することになる。
                float angle = moveSpeed / (via.math.PI2 * this.Car.DonutRadius) * 360f;
                // The circle step is negated for clockwise turns, so the angle decreases then.
                if (this.IsClockwise)
                {
                    angle = -angle;
                }
                // Normalizing keeps the angle in one 360 degree range as laps add up.
                this.CurrentDonutAngle = MathEx.normalizeDeg(this.CurrentDonutAngle + angle);

                // 回転角度分、基準位置を回転（90°よりもちょっと回る）
                via.Quaternion rot = via.quaternion.makeRotationAxis(via.vec3.AxisY, via.math.deg2rad(this.CurrentDonutAngle));

                // てきとーに座標を設定。回転させたら回転中心から半径分離れた座標
                via.vec3 dir = MathEx.multiplyNormal(rot, via.vec3.AxisZ);
                // CurrentDonutRadius is first used here before setupTurn assigns it. It is set
                // from the interpolated radius at the end of each frame.
                via.vec3 newPos = dir * this.CurrentDonutRadius + this.DonutCenter;
                // Raised by HeightWheelCenter so the point sits at wheel-center height above the
                // turntable center.
                newPos.y = newPos.y + this.Car.HeightWheelCenter;

                // ベースから見た目的角度を求める
                float newAngleDeg = this.CurrentDonutAngle;
                // The target heading is the angle around the circle, shifted by 90 degrees plus
                // AngleOnDonut in the turn direction.
                if (this.IsClockwise)
                {
                    // Target heading is tangent to the circle (±90) plus the extra AngleOnDonut,
                    // with the sign following the turn.
                    newAngleDeg -= Car.AngleOnDonut;
                    newAngleDeg -= 90.0f;
                }
                else
                {
                    newAngleDeg += Car.AngleOnDonut;
                    newAngleDeg += 90.0f;
                }

                // 目的角度を使ってクォータニオンを作成
                via.Quaternion rotNew = via.quaternion.makeRotationAxis(via.vec3.AxisY, via.math.deg2rad(newAngleDeg));

                // ベース車輪の正向き
                via.vec3 basePos = MathEx.multiply(MathEx.inverse(this.CarObj.Transform.WorldMatrix), this.BaseWheel.Position);

                // 目的角度で回転させたベース車輪の正向きをはやして、位置を足して、目的座標を求める。
                via.vec3 basePosNew = MathEx.multiplyNormal(rotNew, basePos);
                via.vec3 amt = newPos - basePosNew;

                // 検索を止める量を調整
                if (!this.IsAccelOnDonut && via.math.abs(this.Car.DriftRotationSpeed) <= this.Car.DecelLimitDriftRotSpeedOnDonut)
                {
                    // Hysteresis: acceleration turns on when |drift| falls to DecelLimit and off
                    // when it reaches AccelLimit. Example: limits of 30 and 60 accelerate until
                    // 60, then slow down until 30.
                    this.IsAccelOnDonut = true;
                }
                else if (this.IsAccelOnDonut && via.math.abs(this.Car.DriftRotationSpeed) >= this.Car.AccelLimitDriftRotSpeedOnDonut)
                {
                    this.IsAccelOnDonut = false;
                }

                //ホイールのアングル調整
                via.vec3 baseDir = this.BaseWheel.AxisX;
                // The wheel's X axis is negated for clockwise turns, so baseDir always points from
                // the wheel away from the center it would circle.
                if (this.IsClockwise)
                {
                    //逆にする
                    baseDir = -baseDir;
                }

                //平面に
                baseDir.y = 0.0f;
                // Flattened and normalized so the center found below lies exactly DonutRadius away
                // in XZ.
                baseDir = MathEx.normalize(baseDir);

                //回転してみる
                via.Quaternion adjustRot = via.quaternion.makeRotationAxis(via.vec3.AxisY, via.math.deg2rad(this.Car.AdjustWheelAngleOnDonut * this.DriftRotationSpeedOnDonut));
                // Example: an AdjustWheelAngleOnDonut of 0.1 times a drift speed of 50 turns
                // baseDir by 5 degrees about Y.
                baseDir = MathEx.multiplyNormal(adjustRot, baseDir);

                // 逆向きベクトルで接地点から半径分動いた方向が回転中心なので、そのベクトルを作る
                via.vec3 vecCenter2Wheel = -baseDir * this.Car.DonutRadius;

                //ミスった場合の原因。1つ内側の半径の回転をしていくため、だんだん内側に入ってしまい、収束点が正しく取れない場合があった
                via.vec3 baseCenter = -vecCenter2Wheel + this.BaseWheel.Position;
                // baseCenter is the center the wheel would circle now. Its height is set to the
                // real center's height, so only the XZ offset counts.
                baseCenter.y = this.DonutCenter.y;

                // The XZ offset of that circle's center from the real DonutCenter. The tests and
                // the position push below use it.
                via.vec3 donutToBase = baseCenter - this.DonutCenter;
                donutToBase.y = 0.0f;

                // Skipped when the two centers coincide, since normalize and the division by
                // length need a nonzero vector.
                if (MathEx.lengthSq(donutToBase) > 0.0f)
                {
                    // 上で求めた中心から接地点への向きベクトルと、
                    // 現在まわしたベクトルの外積
                    float cross = donutToBase.x * baseDir.z - baseDir.x * donutToBase.z;

                    // 外積が正だったら、加速を緩める
                    // でもそのままだとカーブがきつい時に戻し方が甘くなって
                    // 外に出すぎちゃうので、負の場合は少し緩める
                    float cross_normal = cross / MathEx.length(donutToBase);
                    // The midpoint of the two limits gives a tighter band that reacts to drift off
                    // the circle.
                    float decelLimit = (this.Car.AccelLimitDriftRotSpeedOnDonut + this.Car.DecelLimitDriftRotSpeedOnDonut) / 2;
                    // The sign of the cross product tells which side of donutToBase baseDir points
                    // to. The two sides use different ways of switching acceleration.
                    if (cross_normal > 0.0f)
                    {
                        if (this.IsAccelOnDonut && via.math.abs(this.Car.DriftRotationSpeed) >= decelLimit)
                        {
                            this.IsAccelOnDonut = false;
                        }
                    }
                    else
                    {
                        // On this side acceleration comes back on as soon as |drift| drops to the
                        // midpoint band, not the lower limit.
                        if (!this.IsAccelOnDonut && via.math.abs(this.Car.DriftRotationSpeed) <= decelLimit)
                        {
                            this.IsAccelOnDonut = true;
                        }
                    }

                    // 下で求めた動くべき量をどんどん動かす。
                    // （円上にシビアに収めるのは諦めて出だしの方で収めてしまう。後はカーブをきつくするだけ）
                    // 中心から距離
                    float distance = MathEx.length(donutToBase);
                    // The push back toward the true center grows with distance (ease-in) and with
                    // speed. It runs before the steering step, so the position changes in this
                    // frame.
                    float rate = distance / this.Car.DonutSet.DistanceForMaxAdjustSpeed;
                    // rate is not clamped here, so how a rate above 1 is handled is up to
                    // easeInQuad.
                    float adjust_speed_by_dist = via.curve.easeInQuad(0, this.Car.DonutSet.MaxAdjustSpeedByDist, rate);

                    // 現在の走行速度
                    float speed_rate = this.Car.DriveSpeed / this.Car.MaxSpeedOnDonut;
                    // The speed factor uses MaxSpeedOnDonut as full scale, so the push is
                    // strongest at top circling speed.
                    float adjust_speed_by_speed = via.curve.easeInOutSine(0, this.Car.DonutSet.MaxAdjustSpeedBySpeed, speed_rate);

                    // 最終的な補正速度
                    float adjust_speed = adjust_speed_by_dist * adjust_speed_by_speed;

                    // The truck moves directly along the line toward DonutCenter, by adjust_speed
                    // units per second.
                    via.vec3 moveDir = -MathEx.normalize(donutToBase);
                    this.CarObj.Transform.Position += moveDir * (adjust_speed * via.Application.ElapsedSecond);
                }

                //「円上移動中」の余弦定理での有力解
                via.vec3 centerToWheel = this.BaseWheel.Position - this.DonutCenter;
                // Measured from the base wheel, which may have moved by the push above.
                centerToWheel.y = 0.0f;

                // The aim point needs a direction from the center, so this block is skipped when
                // the wheel sits on the center.
                if (MathEx.lengthSq(centerToWheel) > 0.0f)
                {
                    via.vec3 nowDir = MathEx.normalize(centerToWheel);

                    // XZ平面内での計算ができなくなるとヤバいので、最低保証しておく（完全にAngleDonutの値に依存して良い）
                    float angleFromWheel = this.Car.AngleDonutDestination;
                    // AngleDonutDestination is negated for clockwise turns, so the aim point
                    // always lies ahead along the turn.
                    if (this.IsClockwise)
                    {
                        //逆転
                        angleFromWheel = -angleFromWheel;
                    }

                    via.Quaternion rotNextWheel = via.quaternion.makeRotationAxis(via.vec3.AxisY, via.math.deg2rad(angleFromWheel));
                    via.vec3 nextWheelDir = MathEx.multiplyNormal(rotNextWheel, nowDir);
                    // The aim point is on the circle of DonutRadius, AngleDonutDestination degrees
                    // further around than the wheel.
                    via.vec3 wheelDestination = this.DonutCenter + nextWheelDir * this.Car.DonutRadius;
                    via.vec3 nextWheelDistance = wheelDestination - this.BaseWheel.Position;


                    //中心→次のWheelの位置へのベクトルと、自分のforwardの角度 - ドーナツへの角度 ⇒（指定角度だけ）2次元ベクター
                    float destSteeringAngle = MathEx.xzAngleDeg(nextWheelDistance) - MathEx.xzAngleDeg(this.CarObj.Transform.AxisZ);
                    // Normalized so a heading difference across the wrap, such as 350, reads as
                    // −10.
                    destSteeringAngle = MathEx.normalizeDeg(destSteeringAngle);

                    // The steering moves a fixed rate toward destSteeringAngle. It is a bang-bang
                    // step, not proportional, so it can oscillate by about one step.
                    float distance = destSteeringAngle - SteeringAngleOnDonut;
                    // Example: an AngleAdjustSteeringOnDonut of 90 with a frame of 0.1 seconds
                    // moves the steering by 9 degrees toward destSteeringAngle, whatever the
                    // remaining gap.
                    if (distance > 0f)
                    {
                        this.SteeringAngleOnDonut += this.Car.AngleAdjustSteeringOnDonut * via.Application.ElapsedSecond;
                    }
                    else
                    {
                        this.SteeringAngleOnDonut -= this.Car.AngleAdjustSteeringOnDonut * via.Application.ElapsedSecond;
                    }
                }

                if (this.IsClockwise)
                {
                    // While the steering is not yet cut past SteeringAngleSlowdownOnDonut in the
                    // turn direction, the car slows down. This overrides the hysteresis above.
                    if (this.SteeringAngleOnDonut > -this.Car.SteeringAngleSlowdownOnDonut)
                    {
                        this.IsAccelOnDonut = false;
                    }
                }
                else
                {
                    // Counterclockwise case: steering below the positive
                    // SteeringAngleSlowdownOnDonut forces deceleration.
                    if (this.SteeringAngleOnDonut < this.Car.SteeringAngleSlowdownOnDonut)
                    {
                        this.IsAccelOnDonut = false;
                    }
                }

                // The speed changes by a fixed AccelOnDonut per second in either direction. The
                // clamp below bounds it.
                if (this.IsAccelOnDonut)
                {
                    this.SpeedOnDonut += this.Car.AccelOnDonut * via.Application.ElapsedSecond;
                }
                else
                {
                    this.SpeedOnDonut -= this.Car.AccelOnDonut * via.Application.ElapsedSecond;
                }

                // 制限
                if (this.IsClockwise)
                {
                    // The reverse limit lets the steering cross zero a little against the turn, by
                    // MaxReverseSteeringAngleOnDonut.
                    SteeringAngleOnDonut = via.math.clamp(SteeringAngleOnDonut, -Car.MaxSteeringAngle, Car.MaxReverseSteeringAngleOnDonut);
                }
                else
                {
                    SteeringAngleOnDonut = via.math.clamp(SteeringAngleOnDonut, -Car.MaxReverseSteeringAngleOnDonut, Car.MaxSteeringAngle);
                }

                // SpeedOnDonut is kept between MinSpeedOnDonut and MaxSpeedOnDonut, so
                // deceleration never stops the truck here.
                SpeedOnDonut = via.math.clamp(SpeedOnDonut, Car.MinSpeedOnDonut, Car.MaxSpeedOnDonut);

                if (this.IsClockwise)
                {
                    // Clockwise uses the negated range, so the value stays negative with the same
                    // size limits as counterclockwise.
                    this.DriftRotationSpeedOnDonut = via.math.clamp(this.DriftRotationSpeedOnDonut, -this.Car.DriftRotationSpeedRangeOnDonut.getMax(), -this.Car.DriftRotationSpeedRangeOnDonut.getMin());
                }
                else
                {
                    this.DriftRotationSpeedOnDonut = via.math.clamp(this.DriftRotationSpeedOnDonut, this.Car.DriftRotationSpeedRangeOnDonut.getMin(), this.Car.DriftRotationSpeedRangeOnDonut.getMax());
                }

                // 補間用の値を一時的に格納する変数
                float newSpeed = this.SpeedOnDonut;
                // After both timers are over, these raw values are written directly into
                // DriveSpeed and SteeringAngle.
                float newSteering = this.SteeringAngleOnDonut;
                // The full DonutRadius is the radius once blending ends.
                float newRadius = this.Car.DonutRadius;

                // While either blend timer runs, normal driving is blended into circle driving.
                // Afterward the raw donut values are used directly.
                if (!this.Interp2DonutTimer.isOver || !this.Interp2DonutTimerForRotation.isOver)
                {
                    // 普通の走り方と、ドーナツを曲がる走り方を補間する。
                    // 前半は各ホイールの向きによってベクトルが変わるタイプ
                    float steering = this.Car.SteeringAngle;
                    // Yaw change in degrees that one frame of ordinary steering would give. It
                    // stays 0 when driving straight.
                    float angleOfWheel = 0.0f;
                    via.Quaternion rot2 = via.Quaternion.Identity;
                    via.vec3 pos2 = via.vec3.Zero;

                    //移動差分
                    if (MathEx.approximate(steering, 0.0f) || MathEx.approximate(steering, 180.0f))
                    {
                        // Straight case: the predicted position is one frame of DriveSpeed along
                        // the forward axis, and the rotation is unchanged.
                        pos2 = this.CarObj.Transform.AxisZ * this.Car.DriveSpeed * via.Application.ElapsedSecond + this.CarObj.Transform.Position;
                        rot2 = this.CarObj.Transform.Rotation;
                    }
                    else
                    {
                        //旋回中心→曲がる内側の円座標
                        float radiusWheel = via.math.abs(this.Car.WheelBase / via.math.sin(via.math.deg2rad(steering)));

                        // By default the turning center is found from the left front wheel, along
                        // its negated X axis.
                        via.vec3 wheelDir = -this.Car.WheelFrontLeft.AxisX;
                        via.vec3 centerVec;

                        // Positive steering uses the right front wheel and its X axis instead.
                        if (steering > 0.0f)
                        {
                            wheelDir = this.Car.WheelFrontRight.AxisX;
                            centerVec = this.Car.WheelFrontRight.Position + wheelDir * radiusWheel;
                        }
                        else
                        {
                            centerVec = this.Car.WheelFrontLeft.Position + wheelDir * radiusWheel;
                        }

                        // Example: a radiusWheel of 6 from WheelBase 3 at 30 degrees of steering,
                        // with speed 10 and a frame of 0.1 seconds, gives 1 / 37.7 × 360, about
                        // 9.5 degrees.
                        angleOfWheel = this.Car.DriveSpeed * via.Application.ElapsedSecond / (via.math.PI2 * radiusWheel) * 360f;
                        if (steering < 0.0f)
                        {
                            angleOfWheel = -angleOfWheel;
                        }

                        // Negative steering turns the yaw the other way.
                        via.Quaternion moveRotation = via.quaternion.makeRotationAxis(via.vec3.AxisY, via.math.deg2rad(angleOfWheel));

                        // Rotating about centerVec is split into three steps: move the point to
                        // the origin, rotate it, and move it back. The steps are applied one at a
                        // time below.
                        via.mat4 centerToOrigin = via.matrix.makeTranslate(-centerVec);
                        via.mat4 moveRotate = via.matrix.makeRotateQuaternion(moveRotation);
                        via.mat4 originToCenter = via.matrix.makeTranslate(centerVec);
                        //並びが逆なので注意
                        via.vec3 carPos = MathEx.multiply(centerToOrigin, this.CarObj.Transform.Position);
                        via.vec3 movedPos = MathEx.multiply(moveRotate, carPos);
                        via.vec3 rotatedPos = MathEx.multiply(originToCenter, movedPos);

                        pos2 = rotatedPos;
                        // The frame's yaw change is applied on top of the current rotation.
                        rot2 = moveRotation * this.CarObj.Transform.Rotation;
                    }

                    // Eased ratios for the position blend and the rotation blend.
                    float timerRatio1 = via.curve.easeInOutSine(0.0f, 1.0f, this.Interp2DonutTimer.timerRatio);
                    float timerRatio2 = via.curve.easeInOutSine(0.0f, 1.0f, this.Interp2DonutTimerForRotation.timerRatio);

                    // ドーナツを曲がる計算式
                    via.vector.lerp(pos2, newPos, timerRatio1);
                    via.quaternion.lerp(rot2, rotNew, timerRatio2);

                    //移動速度
                    newSpeed = via.math.lerp(this.SpeedOnStartDonut, this.SpeedOnDonut, this.Interp2DonutTimer.timerRatio);
                    // ドリフト回転の速度変化ー半径の変化。浅く・深くターンに進入できる。
                    via.math.lerp(this.DriftRotationSpeedOnStartDonut, this.DriftRotationSpeedOnDonut, timerRatio1);

                    //旋回軌道
                    newSteering = via.math.lerp(this.SteeringAngleOnStartDonut, this.SteeringAngleOnDonut, timerRatio1);
                    // Steering and radius follow the eased ratio, while newSpeed above uses the
                    // linear timer ratio.
                    newRadius = via.math.lerp(this.RadiusOnStartDonut, this.Car.DonutRadius, timerRatio1);
                }

                //@業的に必要な基準車輪位置
                via.vec3 oldPos = this.BaseWheel.Position;

                // These three writes are the output of updateTurn for this frame. The car's own
                // update reads DriveSpeed and SteeringAngle.
                this.Car.DriveSpeed = newSpeed;
                this.Car.SteeringAngle = newSteering;
                this.CurrentDonutRadius = newRadius;

                // 移動量を
                this.Car.MoveVec = this.BaseWheel.Position - oldPos;
            }

            private TinyTimer SteeringTimer = new TinyTimer();

            //目的地を設定する
            private void updateGoalPos()
            {
                //どこを目的とするか
                via.vec3 goalOfDonut = this.Car.EnemyDestination;

                // Only the destination is stored. isQuitDonut and setupFinishTurn derive
                // directions from it.
                this.GoalPos = goalOfDonut;
            }

            /// <summary>
            /// Blend timer for position, speed, steering and radius. It runs for SecInterpToDonut.
            /// </summary>
            private TinyTimer Interp2DonutTimer = new TinyTimer();

            /// <summary>
            /// Blend timer for rotation. It runs for SecInterpToDonutForRot.
            /// </summary>
            private TinyTimer Interp2DonutTimerForRotation = new TinyTimer();

            //出るタイミングかを判定
            private bool isQuitDonut()
            {
                // No exit before MinNumLapsOnDonut full laps. TotalRotationOnDonut grows by 180
                // per half lap.
                if (via.math.abs(this.TotalRotationOnDonut) / 360f < this.Car.MinNumLapsOnDonut)
                {
                    // Example: with a MinNumLapsOnDonut of 2, 540 degrees (1.5 laps) still returns
                    // false.
                    return false;
                }

                // The base wheel's position around the center decides whether the truck is at the
                // exit side of the circle.
                via.vec3 donutToBase = this.BaseWheel.Position - this.DonutCenter;
                // This points from the goal to the center, away from the goal. Each test below
                // compares against it.
                via.vec3 donutToGoal = this.DonutCenter - this.GoalPos;

                // XZ平面に射影して、内積で角度をとる。
                donutToBase.y = 0.0f;
                donutToGoal.y = 0.0f;

                // ゼロベクトルと角度を取ろうとすると失敗する
                if (MathEx.lengthSq(donutToGoal) <= 0.0f)
                {
                    // A goal exactly on the center gives no direction, so the truck keeps
                    // circling.
                    return false;
                }
                // ゼロベクトルの場合は normalize() で失敗する
                if (MathEx.lengthSq(donutToBase) <= 0.0f)
                {
                    return false;
                }

                // dot2 between 0 and 0.5 means the base wheel sits 60 to 90 degrees around from
                // the side away from the goal. Example: with the goal due south, a wheel due east
                // gives 0 and passes, and a wheel north-east gives about 0.71 and fails.
                via.vec3 donutToGoal_normalized = MathEx.normalize(donutToGoal);

                //円の中心から車の向きの角度
                float dot2 = via.vector.dot(donutToGoal_normalized, MathEx.normalize(donutToBase));
                //0～0.5の範囲外なら離脱しない
                if (dot2 < 0.0f || dot2 > 0.5f)
                {
                    // A wheel on the goal's side of the center gives a negative value and is
                    // rejected.
                    return false;
                }

                //車の向きが円の中心からおなじになっているか？
                via.vec3 aheadToCar = this.CarObj.Transform.AxisZ;
                // The forward axis is flattened so the heading test is done in XZ only.
                aheadToCar.y = 0.0f;

                float dot3 = via.vector.dot(donutToGoal_normalized, MathEx.normalize(aheadToCar));
                // The heading must be within 60 degrees of that same direction.
                return dot3 > 0.5f;
            }

            /// <summary>
            /// Effect container from setupTurn. It stays null when no effect manager exists.
            /// </summary>
            private CreatedEffectContainer SpinEffect;

            //最終の処理
            private void setupFinishTurn()
            {
                // The handling animation returns to front from the side of the turn, and look-at
                // is forced on, both only when not hijacked.
                if (!this.Car.IsEnemyHijack)
                {
                    if (this.IsClockwise)
                    {
                        this.Car.setEnemyHandling(EnemyHandleStateName.Right2Front);
                    }
                    else
                    {
                        this.Car.setEnemyHandling(EnemyHandleStateName.Left2Front);
                    }
                    this.Car.EnemyOrder.setForceLookAtEnableOnDriving(true);
                }

                // The same away-from-goal direction as isQuitDonut, flattened and normalized.
                via.vec3 donutToGoal = this.DonutCenter - this.GoalPos;
                donutToGoal.y = 0.0f;
                donutToGoal = MathEx.normalize(donutToGoal);

                // ドーナツ台の中心から最終的に向く方向とは反対側に半径の半分だけ移動した位置
                via.vec3 finalDir = donutToGoal;
                // The quarter turn is negated for clockwise turns, so the offset point lies on the
                // side matching the turn.
                float deg = via.math.deg2rad(90.0f);
                if (this.IsClockwise)
                {
                    deg = -deg;
                }
                via.Quaternion finalRot = via.quaternion.makeRotationAxis(via.vec3.AxisY, deg);
                via.vec3 finalOfs = MathEx.multiplyNormal(finalRot, finalDir * (Car.DonutRadius / 2));
                // Example: a radius of 4 puts FinalDestination 2 units from the center, at 90
                // degrees to the away-from-goal direction.
                this.FinalDestination = this.DonutCenter + finalOfs;

                // その位置は前輪が近づくのに都合が悪いので前輪の位置から目的地までの中間点に移動させる。
                // すると前輪と移動した位置、目的地とで直角二等辺三角形が出来る（気がする）
                this.CenterOnFinishTurn = (this.FinalDestination - this.BaseWheel.Position) * 0.5f;
                // The height is dropped before the wheel position is added back, so the midpoint
                // keeps the wheel's height.
                this.CenterOnFinishTurn.y = 0.0f;

                // Half the wheel-to-FinalDestination distance in XZ. Example: a gap of (4, 2)
                // gives about 2.24.
                this.RadiusOnFinishTurn = MathEx.length(this.CenterOnFinishTurn);

                this.CenterOnFinishTurn += this.BaseWheel.Position;

                // Vector from that midpoint back to the wheel, flattened.
                this.VecCenter2WheelOnFinishTurn = this.BaseWheel.Position - this.CenterOnFinishTurn;
                this.VecCenter2WheelOnFinishTurn.y = 0.0f;

                // Heading toward the goal, shifted by AddFinalRotation in the turn direction.
                this.FinalRotation = MathEx.xzAngleDeg(-donutToGoal);
                if (this.IsClockwise)
                {
                    // AddFinalRotation is subtracted for clockwise turns and added for
                    // counterclockwise turns.
                    this.FinalRotation -= this.Car.DonutSet.AddFinalRotation;
                }
                else
                {
                    this.FinalRotation += this.Car.DonutSet.AddFinalRotation;
                }

                // 終了時の移動は徐行に近い程度の動きなので、１回転かけて次の技に移動する
                FinishDonutTimer.set(this.Car.SecFinishDonut, false, TinyTimer.Mode.Up);

                // Snapshots at the start of the exit. updateFinishTurn blends away from them over
                // SecFinishDonut.
                this.DriveSpeedOnFinishTurn = this.Car.DriveSpeed;
                this.DriftRotationSpeedOnFinishTurn = this.Car.DriftRotationSpeed;
                this.AngleOnFinishTurn = via.math.rad2deg(this.CarObj.Transform.EulerAngle.y);
                this.SteeringAngleOnFinishTurn = this.Car.SteeringAngle;

                // 最後の周回はドリフト回転速度を変更できるようにしておく
                this.Car.IsUpdateDriftRotationSpeedOnTechnique = true;
            }

            /// <summary>
            /// Runs for SecFinishDonut. Its ratio drives the exit steering, drift and speed curves.
            /// </summary>
            private TinyTimer FinishDonutTimer = new TinyTimer();

            //終わりの定型文
            private bool updateFinishTurn()
            {
                // This is the only timer advanced in FinishTurn.
                this.FinishDonutTimer.update();

                // どっかのタイミングでハンドルを切り替えて迎えに行く
                float driveSpeedTimerRatio = via.curve.easeInOutSine(0.0f, 1.0f, this.FinishDonutTimer.timerRatio);
                // Steering and drift use the linear ratio. Only the speed uses the eased ratio.
                float steeringTimerRatio = this.FinishDonutTimer.timerRatio;

                // For clockwise turns the full lock is negative, matching the turn side.
                float masicMaxSteer = this.Car.MaxSteeringAngle;
                if (this.IsClockwise)
                {
                    masicMaxSteer = -this.Car.MaxSteeringAngle;
                }

                // １周する時にハンドルをまわすのではなく、１周するまではそのままで、１／周弱で切り替える。
                // steeringTimerRatio が.5を超えたら、反対側に切る。
                if (steeringTimerRatio < 0.5f)
                {
                    // Example: a start of 10, a lock of 35 and a ratio of 0.25 give lerp(10, 35,
                    // 0.5), which is 22.5.
                    this.Car.SteeringAngle = via.math.lerp(this.SteeringAngleOnFinishTurn, masicMaxSteer, steeringTimerRatio * 2f);
                }
                else
                {
                    // Second half: from full lock back to straight. A ratio of 0.75 gives half the
                    // lock.
                    this.Car.SteeringAngle = via.math.lerp(masicMaxSteer, 0.0f, (steeringTimerRatio - 0.5f) * 2f);
                }

                // 最後の1周をキレイにするため、目的地までドリフトを減らす
                float front_angle = (this.FinalRotation + 360.0f - this.AngleOnFinishTurn) % 360.0f;
                // C#'s % keeps the sign of the dividend. Example: FinalRotation 30 and
                // AngleOnFinishTurn 100 give 290 counterclockwise and (30 − 360 − 100) % 360 = −70
                // clockwise.
                if (this.IsClockwise)
                {
                    front_angle = (this.FinalRotation - 360.0f - this.AngleOnFinishTurn) % 360.0f;
                }
                //右周りなら負で、左まわりなら正になる
                front_angle *= this.Car.RotRatioFromDriftOnFinishDonut;

                //3a*t^2 + (6b-4a)t+c

                // 動画の近似曲線は無理だった。なんかいい感じに少し膨らんだ回転になった気がするのでヨシ
                this.Car.DriftRotationSpeed = (3 * DriftRotationSpeedOnFinishTurn - 6 * front_angle) * steeringTimerRatio * steeringTimerRatio
                                + (6 * front_angle - 4 * this.DriftRotationSpeedOnFinishTurn) * steeringTimerRatio
                                + DriftRotationSpeedOnFinishTurn;
                // The drift curve just above starts at the snapshot drift speed and reaches 0 at
                // ratio 1. Its integral over ratios 0 to 1 equals the scaled front_angle, so the
                // yaw added during the exit matches that amount.
                this.Car.DriveSpeed = via.math.lerp(this.DriveSpeedOnFinishTurn, this.Car.DriveSpeedOnFinishedDonut, driveSpeedTimerRatio);

                return this.FinishDonutTimer.isOver;
            }
        }

        // 各技終了時の座標調整
        private class AdjustCoord : CarInGarage.Technique
        {
            /// <summary>
            /// false runs the same curve in reverse. Tangents, heading, steering and speed are
            /// negated so the truck backs in.
            /// </summary>
            private bool IsMoveFront;

            /// <summary>
            /// Runs for SecAdjustCoord. Its eased ratio drives both the curve and the pivot blend.
            /// </summary>
            private TinyTimer Timer = new TinyTimer();

            /// <summary>
            /// Unit tangents for the start and the end of the curve: the forward axis at the start,
            /// and AxisZ turned to TargetAngleForAdjustCoord.
            /// </summary>
            private via.vec3 UnitStartVec = via.vec3.Zero;
            private via.vec3 UnitTargetVec = via.vec3.Zero;
            /// <summary>
            /// Frozen start transform. The curve's start point is always measured with it, not with
            /// the moving transform.
            /// </summary>
            private via.mat4 StartWorldMatrix = via.mat4.Identity;
            private via.vec3 StartRotationOffset = via.vec3.Zero;
            private via.vec3 EndRotationOffset = via.vec3.Zero;
            private TinyTimer TimerInterpSteering = new TinyTimer();
            private float StartSteeringAngle;

            /// <summary>
            /// Stores only the direction. All geometry is captured in onStart.
            /// </summary>
            public AdjustCoord(bool isMoveFront)
            {
                this.IsMoveFront = isMoveFront;
            }

            protected override void onStart()
            {
                base.onStart();

                // The current forward axis becomes the curve's starting tangent.
                this.UnitStartVec = this.CarObj.Transform.AxisZ;
                float target_angle_deg = Car.TargetAngleForAdjustCoord;
                via.Quaternion target_rotation = via.quaternion.makeRotationAxis(via.vec3.AxisY, via.math.deg2rad(target_angle_deg));
                // The end tangent points along TargetAngleForAdjustCoord, the heading the truck
                // should have on arrival.
                this.UnitTargetVec = MathEx.normalize(MathEx.multiplyNormal(target_rotation, via.vec3.AxisZ));

                // 回転中心となる前輪のオフセット
                via.mat4 worldMtxInv = MathEx.inverse(this.CarObj.Transform.WorldMatrix);
                // The wheel offsets are taken in start-local space, then blended over time, so the
                // pivot point slides from one front wheel to the other.
                this.StartRotationOffset = MathEx.multiply(worldMtxInv, this.Car.WheelFrontLeft.Position);
                this.EndRotationOffset = MathEx.multiply(worldMtxInv, this.Car.WheelFrontRight.Position);

                // 目的地から見て左前輪の方が遠ければ入れ替える
                if (MathEx.lengthSq(this.Car.WheelFrontLeft.Position - this.Car.EnemyDestination) > MathEx.lengthSq(this.Car.WheelFrontRight.Position - this.Car.EnemyDestination))
                {
                    // After the swap, the pivot starts at the front wheel nearer EnemyDestination
                    // and ends at the one further away.
                    via.vec3 temp = this.StartRotationOffset;
                    this.StartRotationOffset = this.EndRotationOffset;
                    this.EndRotationOffset = temp;
                }

                if (!this.IsMoveFront)
                {
                    // When reversing, the tangents are flipped so the curve runs backward. The
                    // heading and speed are flipped again later.
                    this.UnitStartVec = -this.UnitStartVec;
                    this.UnitTargetVec = -this.UnitTargetVec;
                }

                // The transform and steering are captured after the tangent flips, so the curve
                // and the steering blend start from this frame.
                this.StartWorldMatrix = this.CarObj.Transform.WorldMatrix;
                this.StartSteeringAngle = this.Car.SteeringAngle;

                // The steering blend has its own duration, separate from the move timer.
                this.TimerInterpSteering.set(this.Car.SecInterpSteeringOnAdjustCoord, false, TinyTimer.Mode.Up);
                this.Timer.set(this.Car.SecAdjustCoord, false, TinyTimer.Mode.Up);
            }

            protected override void onUpdate()
            {
                // Each frame rebuilds the curve from the frozen start to a goal that follows the
                // blended pivot offset, then moves the truck onto it.
                base.onUpdate();

                // Finished is set at the start of the final step, which still runs in full.
                this.isFinished = (this.Timer.checkUpdate(false));
                // The eased ratio is passed to interpElement, so progress along the curve also
                // eases in and out.
                float timerRatio = via.curve.easeInOutSine(0.0f, 1.0f, this.Timer.timerRatio);

                // 回転中心から接地点のオフセットベクトル
                via.vec3 start_offset = via.vector.lerp(this.StartRotationOffset, this.EndRotationOffset, timerRatio);

                // 接地点のワールド座標
                via.vec3 start_end_point = MathEx.multiply(this.StartWorldMatrix, start_offset);

                // 目的地点に向けて、現在の座標と目的地点の座標のXZの位置の差を出し、自分の向きは目的地点に向ける。

                // 接地点が目的地点に重なる角度を計算しておく
                float target_angle_deg = Car.TargetAngleForAdjustCoord;
                via.Quaternion target_rotation = via.quaternion.makeRotationAxis(via.vec3.AxisY, via.math.deg2rad(target_angle_deg));
                // 現在の接地点offsetから目的地への正方向の向き
                via.vec3 toTargetCoord = MathEx.multiplyNormal(target_rotation, start_offset);
                // 目的地座標
                via.vec3 endPosition = this.Car.EnemyDestination + toTargetCoord;

                // Each axis is interpolated on its own, and the components are recombined below
                // into a position and a direction.
                float x_pos_base, x_speed_base;
                // The displacement from start to goal is used as e, so the curve starts at 0 and
                // ends at the full displacement.
                interpElement((endPosition.x - start_end_point.x), this.UnitStartVec.x, this.UnitTargetVec.x, timerRatio, out x_pos_base, out x_speed_base);
                float z_pos_base, z_speed_base;
                interpElement((endPosition.z - start_end_point.z), this.UnitStartVec.z, this.UnitTargetVec.z, timerRatio, out z_pos_base, out z_speed_base);

                // ローカルからワールドに
                x_pos_base += start_end_point.x;
                // Adding the start point turns the offsets into world XZ coordinates.
                z_pos_base += start_end_point.z;

                // 車体の位置と向きを調整する
                float next_steering = 0.0f;
                // The curve's derivative gives the heading of travel for this frame.
                via.vec3 direction = new via.vec3(x_speed_base, 0.0f, z_speed_base);
                // When reversing, the body faces against its travel.
                if (!this.IsMoveFront)
                    direction = -direction;
                if (MathEx.lengthSq(direction) > 0.0f)
                {
                    direction = MathEx.normalize(direction);
                    // The yaw is written directly from the travel direction. The old yaw is kept
                    // only to derive the steering.
                    float angle_deg = MathEx.xzAngleDeg(direction);
                    via.vec3 eularResult = this.CarObj.Transform.EulerAngle;
                    float old_angle_deg = via.math.rad2deg(eularResult.y);
                    eularResult.y = via.math.deg2rad(angle_deg);
                    this.CarObj.Transform.EulerAngle = eularResult;

                    // The steering shown is this frame's yaw change, clamped to MaxSteeringAngle.
                    next_steering = via.math.clamp(MathEx.normalizeDeg(angle_deg - old_angle_deg), -Car.MaxSteeringAngle, Car.MaxSteeringAngle);
                }

                // 車体の座標を移動
                via.vec3 start_end_point2 = MathEx.multiply(this.CarObj.Transform.WorldMatrix, start_offset);
                // start_end_point2 uses the updated world matrix, so after the rotation the move
                // below lands the pivot on the curve point.
                via.vec3 carPos = this.CarObj.Transform.Position;

                via.vec3 nextPos = new via.vec3(x_pos_base, carPos.y, z_pos_base);
                // Moving the whole car by this vector puts the pivot point at (x_pos_base,
                // z_pos_base).
                via.vec3 moveDir = nextPos - start_end_point2;
                // 上下には動かないようにしてるので、上下の分のベクトルはゴミ。消しておく。
                moveDir.y = 0.0f;

                // Example: a move of 0.2 units in a 0.1 second frame gives a DriveSpeed of 2.
                this.CarObj.Transform.Position += moveDir;
                // ElapsedSecond of zero would divide by zero here.
                this.Car.DriveSpeed = MathEx.length(moveDir) / via.Application.ElapsedSecond;

                if (!this.IsMoveFront)
                {
                    // Reversing negates both, so steering and speed read as driving backward.
                    next_steering = -next_steering;
                    this.Car.DriveSpeed = -this.Car.DriveSpeed;
                }

                this.TimerInterpSteering.update();
                // The shown steering eases from the start angle to this frame's yaw change over
                // SecInterpSteeringOnAdjustCoord.
                this.Car.SteeringAngle = via.curve.easeInOutSine(this.StartSteeringAngle, next_steering, this.TimerInterpSteering.timerRatio);
            }

            // ここだけ都合で引数が単位じゃない
            private void interpElement(float e, float s, float v, float t, out float newPos, out float newSpeed)
            {
                // Cubic Hermite from 0 to e, with start slope s and end slope v: t=0 gives 0 and
                // t=1 gives e. Example: e 10, s 1, v 0 and t 0.5 give 5.125.
                newPos = (v + s - 2f * e) * t * t * t + (3f * e - v - 2f * s) * t * t + s * t;
                // Derivative of the position cubic: it equals s at t=0 and v at t=1. Example: with
                // the values above it gives 14.75.
                newSpeed = 3f * (v + s - 2f * e) * t * t + 2f * (3f * e - v - 2f * s) * t + s;
            }
        }
    }
}
