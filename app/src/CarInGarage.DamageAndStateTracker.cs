/*
 * Applies damage and driving-state effects to a car. Player bullet hits on tyre parts burst tyres;
 * each burst recomputes the body pose and handling from all four tyre flags together. Hits on
 * window parts, sequence tracks and direct calls all break windows through one routine, which
 * records a bit per window so repeats are ignored. Engine sound blends between plain and
 * spin-scaled speed on a timer, and body damage swaps mesh parts at crash-count thresholds. FSM
 * tag handlers attach Enter, Run and Exit callbacks that keep EnemyOrder flags, cached motions,
 * messages and sounds in step with each state.
 */
using System;
using via;
using via.attribute;
using via.behaviortree;
using via.gui;
using via.hid;
using via.motion;
using via.network;
using via.physics;
using via.storage.saveService;
using via.wwise;
using app.Collision;

namespace app
{
    public partial class CarInGarage : DoomsBehavior
    {
        /// <summary>ヒットによるタイヤのパンク</summary>
        private void updateBlowOut()
        {
            // デフォルト値は偽
            IsTriggerAnyWheelBlownOut = false;

            // ヒットコントローラが無ければ何もしない
            if (HitController == null)
            {
                // IsTriggerAnyWheelBlownOut is reset before any early exit. It is therefore false
                // on every call that does not burst a new tyre, so it only marks the update in
                // which a burst happened.
                return;
            }

            // ダメージ情報を得る
            HitController.DamageInfo damageInfo = HitController.Damage;
            // A null damage record means there is no hit to process, so no tyre changes and the
            // trigger flag stays false.
            if (damageInfo == null)
            {
                return;
            }

            // 主人公の攻撃でなければ何もしない
            if (damageInfo.attackOwner != Player)
            {
                // Only hits whose attackOwner is Player are considered. Damage from any other
                // owner never bursts a tyre, even on a tyre part.
                return;
            }

            // 弾丸でなければ何もしない
            if (damageInfo.AttackGameObject.getComponent<BulletBase>() == null)
            {
                // The attacking object must carry a BulletBase component. Any other attack on a
                // tyre part is ignored here.
                return;
            }

            // パーツごとに処理
            switch (damageInfo.Parts)
            {
                // 左前
                case PartsType.User00:
                    // The hit part alone is not enough. The position must also pass the tyre
                    // check, and a tyre that has already burst is skipped so its effect and
                    // parameter update fire only once.
                    if ((!IsFrontLeftBlownOut) && FrontWheels.checkLeftTire(damageInfo.DamagePosition))
                    {
                        // Damage holds a single part, so at most one tyre can burst per call. The
                        // blowOut method sets the tyre's flag before recomputing parameters, so
                        // the already-burst check above rejects later hits on the same tyre.
                        blowOutFrontLeft();
                        IsTriggerAnyWheelBlownOut = true;
                    }
                    break;
                // 右前
                case PartsType.User01:
                    // Same rule as the front-left case, but it uses FrontWheels' right-side tyre
                    // check.
                    if ((!IsFrontRightBlownOut) && FrontWheels.checkRightTire(damageInfo.DamagePosition))
                    {
                        blowOutFrontRight();
                        IsTriggerAnyWheelBlownOut = true;
                    }
                    break;
                // 左後
                case PartsType.User02:
                    if ((!IsRearLeftBlownOut) && RearWheels.checkLeftTire(damageInfo.DamagePosition))
                    {
                        blowOutRearLeft();
                        IsTriggerAnyWheelBlownOut = true;
                    }
                    break;
                // 右後
                case PartsType.User03:
                    // Any other part matches no case, including the window parts User04 to User09
                    // handled by updateBreakWindow, so the switch ends without a burst.
                    if ((!IsRearRightBlownOut) && RearWheels.checkRightTire(damageInfo.DamagePosition))
                    {
                        blowOutRearRight();
                        IsTriggerAnyWheelBlownOut = true;
                    }
                    break;
            }
        }

        // ヒットによる窓の破壊
        private void updateBreakWindow()
        {
            // ヒットコントローラが無ければ何もしない
            if (HitController == null)
            {
                // Reads the same HitController.Damage record as updateBlowOut, so one hit is seen
                // by both. The parts the two switches react to don't overlap, however, so a single
                // hit affects either a tyre or a window.
                return;
            }

            // ダメージ情報を得る
            HitController.DamageInfo damageInfo = HitController.Damage;
            if (damageInfo == null)
            {
                return;
            }

            // パーツごとに処理
            switch (damageInfo.Parts)
            {
                // 前窓
                case PartsType.User04:
                    // Unlike updateBlowOut there is no owner or bullet check here, so any damage
                    // reported on a window part breaks it. breakWindow ignores windows that are
                    // already broken, so later hits on the same window do nothing further.
                    breakFrontWindow();
                    break;
                // 左前窓
                case PartsType.User05:
                    breakFrontLeftWindow();
                    break;
                // 左後窓
                case PartsType.User06:
                    breakRearLeftWindow();
                    break;
                // 後窓
                case PartsType.User07:
                    breakRearWindow();
                    break;
                // 右後窓
                case PartsType.User08:
                    breakRearRightWindow();
                    break;
                // 右前窓
                case PartsType.User09:
                    breakFrontRightWindow();
                    break;
            }
        }

        #region エンジン音制御
        /// <summary>エンジン音制御</summary>
        private void controlEngineSound()
        {
            // タイマの更新
            TimerEngineSound.update();
            // The ratio runs 0 to 1. When forced it moves from plain speed to speed times
            // EngineSoundRatioForSpin, and when released it moves back. Example: speed 10, ratio
            // 2, timer 0.5 gives 15 either way.
            float timerRatio = TimerEngineSound.timerRatio;

            // 走行速度
            float absDriveSpeed = via.math.abs(DriveSpeed);

            // エンジン音の状態
            if (IsForceEngineSound)
            {
                // 強制エンジン音
                EngineSoundValue = via.math.lerp(absDriveSpeed, absDriveSpeed * EngineSoundRatioForSpin, timerRatio);
            }
            else
            {
                // 通常時のエンジン音
                EngineSoundValue = via.math.lerp(absDriveSpeed * EngineSoundRatioForSpin, absDriveSpeed, timerRatio);
            }

            // 主人公運転時とエネミーハイジャック時のエンジン音の音量値はEngineSoundValueを参照する、それ以外は0
            if (IsPlayerDriving || IsEnemyHijack)
            {
                // Player driving and enemy hijack share one sound parameter, and enemy driving has
                // its own. The parameter that is not in use is zeroed so only one engine is
                // audible.
                SpeedForPlayerDrive = EngineSoundValue;
            }
            else
            {
                // Zeroing the unused parameter keeps it from holding the last engine value after
                // the driver changes.
                SpeedForPlayerDrive = 0;
            }

            // エネミー運転時のエンジン音の音量値はEngineSoundValueを参照する、それ以外は0
            if (IsEnemyDriving)
            {
                // IsEnemyDriving is tested separately from the branch above. If it and
                // IsPlayerDriving or IsEnemyHijack were true together, both parameters would carry
                // the same value.
                SpeedForEnemyDrive = EngineSoundValue;
            }
            else
            {
                SpeedForEnemyDrive = 0;
            }
        }

        /// <summary>強制エンジン音の設定</summary>
        private void setForceEngineSound(float value, float sec)
        {
            // Calling this again while already forced restarts the timer at zero. The forced lerp
            // then begins again at plain speed, so the pitch drops back before rising to speed
            // times EngineSoundRatioForSpin.
            IsForceEngineSound = true;
            // The timer always counts up from zero, so the lerp in controlEngineSound blends from
            // the old pitch to the new one over sec seconds. The value argument is not used.
            TimerEngineSound.set(sec, false, TinyTimer.Mode.Up);
        }

        /// <summary>強制エンジン音の解除</summary>
        private void clearForceEngineSound(float sec)
        {
            // Clearing the flag and restarting the timer together makes the unforced lerp start at
            // speed times EngineSoundRatioForSpin and settle on plain speed after sec seconds.
            // Example: speed 10 and ratio 2 start at 20 and reach 10 when the timer is full.
            IsForceEngineSound = false;
            TimerEngineSound.set(sec, false, TinyTimer.Mode.Up);
        }
        #endregion

        #region テスト用
        // エネミー衝突の再生
        [Action]
        private void testEnemyCrashEvent()
        {
            // Returns before changing movability, so the car is made movable only when the event
            // can actually be played.
            if (Tracker == null)
            {
                return;
            }

            setMovable(true);

            Tracker.playImmediately("EnemyCrashEvent");
        }

        // エリア禁止時の突発衝突のテスト
        [Action]
        private void testEscapeFromAreaProhibitCrash()
        {
            // The returned offset only ever has an X component, so this moves the car along world
            // X by the largest push any area demands, or not at all.
            vec3 adjust = calcEscapePointFromAreaProhibitCrash();
            GameObject.Transform.Position += adjust;
        }

        // エリア禁止時の突発衝突の退避分を計算
        private vec3 calcEscapePointFromAreaProhibitCrash()
        {
            // 退避量
            float escapeValue = 0.0f;

            // 車の前方と後方の座標（ローカル座標）
            vec3 carLocalFront = new vec3(0.0f, 0.0f, 1.5f);
            // The car is modelled as a segment running 1.5 units ahead of and behind its local
            // origin on Z, 3 units long before scaling.
            vec3 carLocalBack = new vec3(0.0f, 0.0f, -1.5f);

            // 車のコンポーネントの大きさ
            float radiusCarComponent = 1.0f;

            // 車の座標空間に関する行列
            mat4 carWorldMat = GameObject.Transform.WorldMatrix;

            // 車の前方と後方の座標（ワールド座標）
            vec3 carWorldFront = MathEx.multiply(carWorldMat, carLocalFront);
            // Both ends go through the full world matrix, so position, rotation and scale all
            // shape the segment that is tested.
            vec3 carWorldBack = MathEx.multiply(carWorldMat, carLocalBack);

            // 車の前後方向のベクトルとその長さ
            vec3 carWorldVector = carWorldBack - carWorldFront;
            float carWorldLength = MathEx.length(carWorldVector);
            // Front and back are 3 units apart in local space, so this length is 3 times the
            // transform's scale along Z; a zero scale would divide by zero here.
            vec3 carWorldDirection = carWorldVector / carWorldLength;

            // 突発衝突エリアのリスト
            foreach (AreaProhibitCrash item in AreaProhibitCrashList)
            {
                // 車の前後方と突発衝突エリアの中心との差
                vec3 vecFrontToCenter = carWorldFront - item.Center;
                // Both offsets run from the area centre to a car point. The tests below negate
                // them to get the car-to-centre directions.
                vec3 vecBackToCenter = carWorldBack - item.Center;

                // 突発衝突エリアの大きさ
                float radiusAreaProhibitCrash = item.Radius + radiusCarComponent;

                // 退避量
                float result = 0.0f;

                // 突発衝突エリアの中心が車の前方より前にあるか
                if (vector.dot(carWorldVector, -vecFrontToCenter) < 0.0f)
                {
                    // 車の前方と突発衝突エリアの中心との距離
                    float distanceFrontToCenter = MathEx.length(vecFrontToCenter);

                    // 車の前方が突発衝突エリアの範囲外
                    if (distanceFrontToCenter >= radiusAreaProhibitCrash)
                    {
                        // Adding radiusCarComponent to the area radius lets the car be treated as
                        // a bare segment. This is the same as testing a capsule of radius 1 around
                        // it against the original circle.
                        continue;
                    }

                    // Circle equation in the XZ plane: with dz the Z offset and r the grown
                    // radius, sqrt(r*r - dz*dz) is the half chord at that Z, and the push is how
                    // far X must move to clear it. Example: r = 2, dz = 1.2, dx = 0.5 gives
                    // sqrt(2.56) = 1.6, so result = -(0.5 - 1.6) = 1.1.
                    float height = -vecFrontToCenter.z * vecFrontToCenter.z + radiusAreaProhibitCrash * radiusAreaProhibitCrash;
                    // The range test above guarantees height is positive. The distance is below r,
                    // and the Z offset alone can never exceed the full 3D distance, so dz*dz < r*r
                    // and sqrtf gets a positive argument.
                    float vecFrontToCenterX = vecFrontToCenter.x - math.sqrtf(height);

                    // Only the first matching branch runs. A centre ahead of the front point is
                    // measured from the front, one behind the back point from the back, and one
                    // alongside the segment from the car's line.
                    result = -vecFrontToCenterX;
                }
                // 突発衝突エリアの中心が車の後方より後ろにあるか
                else if (vector.dot(-carWorldVector, -vecBackToCenter) < 0.0f)
                {
                    // 車の後方と突発衝突エリアの中心との距離
                    float distanceBackToCenter = MathEx.length(vecBackToCenter);

                    // 車の後方が突発衝突エリアの範囲外
                    if (distanceBackToCenter >= radiusAreaProhibitCrash)
                    {
                        continue;
                    }

                    // Same chord computation as the front case, measured from the back point.
                    float height = -vecBackToCenter.z * vecBackToCenter.z + radiusAreaProhibitCrash * radiusAreaProhibitCrash;
                    // As in the front case, the range test keeps the sqrtf argument positive.
                    float vecBackToCenterX = vecBackToCenter.x - math.sqrtf(height);

                    result = -vecBackToCenterX;
                }
                else
                {
                    // 車の前後方向の直線と突発衝突エリアの中心との符号付き距離
                    float distance = (-carWorldVector.x * vecFrontToCenter.z + carWorldVector.z * vecFrontToCenter.x) / carWorldLength;

                    // 車が突発衝突エリアの側を通っていない
                    if (math.abs(distance) >= radiusAreaProhibitCrash)
                    {
                        // distance is the XZ cross product of the axis with the front offset,
                        // divided by the axis length. This gives the perpendicular distance from
                        // the centre to the car's line, signed by side. Example: axis (0,0,3) and
                        // front offset (2,0,0) give (0 + 3*2)/3 = 2; with a grown radius of 2 the
                        // area is skipped.
                        continue;
                    }

                    // Projection of the centre onto the car axis, measured from the front point
                    // toward the back; result1 is then the slide needed for the end nearest that
                    // side to clear the grown radius.
                    float distanceCapsuleCenterMove = vector.dot(carWorldDirection, -vecFrontToCenter);
                    // Example: a centre that projects 1 unit along the axis from the front, with
                    // grown radius 2, gives result1 = 1 + 2 = 3.
                    float result1 = distanceCapsuleCenterMove + radiusAreaProhibitCrash;

                    // When the front point has the larger X, the slide is measured from the other
                    // end of the segment instead.
                    if (vecFrontToCenter.x > vecBackToCenter.x)
                    {
                        // Measured from the back end instead. With length 3, projection 1 and
                        // radius 2 this gives 3 - 1 + 2 = 4.
                        result1 = carWorldLength - distanceCapsuleCenterMove + radiusAreaProhibitCrash;
                    }

                    // 車の向きが真横でないか
                    if (math.abs(carWorldVector.z) >= 0.01f)
                    {
                        // Solves for the X shift at which the car's line sits exactly r away from
                        // the centre; if that root is positive, the opposite tangent root is taken
                        // instead, and the smaller of the two candidate pushes is used.
                        float result2 = (-carWorldVector.x * vecFrontToCenter.z + carWorldVector.z * vecFrontToCenter.x - radiusAreaProhibitCrash * carWorldLength) / carWorldVector.z;

                        if (result2 > 0.0f)
                        {
                            result2 = (-carWorldVector.x * vecFrontToCenter.z + carWorldVector.z * vecFrontToCenter.x + radiusAreaProhibitCrash * carWorldLength) / carWorldVector.z;
                        }

                        // result2 is a signed X shift, so it is negated before being compared with
                        // the along-axis slide in result1.
                        result = math.min(result1, -result2);
                    }
                    else
                    {
                        // When the axis's Z part is under 0.01 the car points nearly along X, and
                        // dividing by carWorldVector.z would produce a huge value. Only the
                        // along-axis slide is used then. The test is on the unnormalised axis,
                        // which is about 3 long at unit scale.
                        result = result1;
                    }
                }

                // Starts at 0, so an area needing a negative shift never moves the car backwards.
                escapeValue = math.max(escapeValue, result);
            }

            // escapeValue never drops below 0, so the result is always zero or a push along world
            // +X, whatever the car's heading. An empty AreaProhibitCrashList returns a zero
            // vector.
            return vec3.AxisX * escapeValue;
        }
        #endregion

        #region シーケンス演出
        /// <summary>窓破壊シーケンスのトラック処理</summary>
        private void processBreakCarWindowTrack(SequenceController seqController)
        {
            // With no controller there are no tracks to read, so the method does nothing.
            if (seqController == null)
            {
                return;
            }

            // The lambda runs once for each BreakCarWindow object that foreachTrackObj visits on
            // the track selected by BreakCarWindowTrack.
            seqController.foreachTrackObj<SequenceTrackObject.BreakCarWindow>(0, BreakCarWindowTrack,
              (obj) =>
              {
                  // Objects that are not set are skipped, so only set ones pass their target to
                  // breakWindow.
                  if (!obj.IsSet)
                  {
                      return;
                  }

                  // breakWindow ignores None and windows that are already broken. A track object
                  // that stays set over many updates therefore breaks its window only on the
                  // first.
                  breakWindow(obj.target);
              });
        }

        /// <summary>窓を破壊する</summary>
        private void breakWindow(Window window)
        {
            // 車窓以外なら何もしない
            if (window == Window.None)
            {
                // None is rejected before the broken-flag check, so it never sets a bit, plays a
                // sound or adds a skip request.
                return;
            }

            // すでに破壊済みならば何もしない
            if (isWindowBroken(window))
            {
                // This check comes before any side effect. A second call for the same window plays
                // no sound, triggers no destruction and adds no duplicate skip request.
                return;
            }

            // 演出用パーツを部位有効化し、本体パーツは部位無効。有効化したパーツの破壊を呼ぶ
            Parts parts = getWindowParts(window);
            // The intact window part is hidden before the breakable copy is switched on, so the
            // two never show together.
            setPartsEnable(parts, false);
            // The sound plays once per window, before the loop, so it doesn't depend on how many
            // WindowSettings entries match.
            callBreakWindowSound(window);

            // Every entry that targets this window is processed, so one window can drive several
            // destructible objects. Entries with no object or no MotionDestruct are skipped
            // without affecting the others or the broken flag set afterwards.
            foreach (WindowSetting setting in WindowSettings)
            {
                if (setting.Target == window)
                {
                    GameObject windowObj = setting.WindowObj.Target;
                    if (windowObj == null)
                    {
                        continue;
                    }

                    MotionDestruct motionDestruct = windowObj.getComponent<MotionDestruct>();
                    if (motionDestruct == null)
                    {
                        continue;
                    }

                    // 破壊する窓の更新と描画を有効にする
                    windowObj.UpdateSelf = true;
                    windowObj.DrawSelf = true;

                    // Windows without IsParent are detached so their fragments stay in world space
                    // instead of moving with the car.
                    if (!setting.IsParent)
                    {
                        windowObj.Transform.Parent = null;
                        windowObj.Transform.ParentJoint = "";
                    }

                    // Destruction is triggered only after the object is made visible and, if
                    // needed, detached, so the fragments start from the window's current world
                    // placement.
                    motionDestruct.setBreak(GameObject, 0.0f);
                }
            }

            // HitControllerの破壊フラグ設定
            HitController.addRequestSkipId((int)window + 3);

            // 破壊済みフラグを立てる
            FlagWindowBroken |= (1 << ((int)window));
        }

        /// <summary>窓が破壊済みか</summary>
        private bool isWindowBroken(Window window)
        {
            // Each Window value n uses bit n of FlagWindowBroken. Example: value 3 tests the mask
            // 1 << 3 = 8, and breakWindow sets that same bit with |=, leaving the other windows'
            // bits intact.
            return ((FlagWindowBroken & (1 << ((int)window))) != 0);
        }

        /// <summary>前窓を破壊する</summary>
        [Action]
        private void breakFrontWindow()
        {
            // These wrappers are what updateBreakWindow dispatches to. They all funnel into
            // breakWindow, so the broken-once rule holds however a window is broken.
            breakWindow(Window.Front);
        }

        /// <summary>左前窓を破壊する</summary>
        [Action]
        private void breakFrontLeftWindow()
        {
            breakWindow(Window.FrontLeft);
        }

        /// <summary>左後窓を破壊する</summary>
        [Action]
        private void breakRearLeftWindow()
        {
            breakWindow(Window.RearLeft);
        }

        /// <summary>後窓を破壊する</summary>
        [Action]
        private void breakRearWindow()
        {
            breakWindow(Window.Rear);
        }

        /// <summary>右後窓を破壊する</summary>
        [Action]
        private void breakRearRightWindow()
        {
            breakWindow(Window.RearRight);
        }

        /// <summary>右前窓を破壊する</summary>
        [Action]
        private void breakFrontRightWindow()
        {
            breakWindow(Window.FrontRight);
        }

        /// <summary>全ての前窓を破壊する</summary>
        [Action]
        private void breakAllFrontWindows()
        {
            // The order of the three calls doesn't matter, because each window has its own bit;
            // windows that are already broken are simply skipped.
            breakFrontWindow();
            breakFrontRightWindow();
            breakFrontLeftWindow();
        }

        /// <summary>全ての後窓を破壊する</summary>
        [Action]
        private void breakAllRearWindows()
        {
            breakRearWindow();
            breakRearRightWindow();
            breakRearLeftWindow();
        }

        /// <summary>窓から見て内側のパーツを取得</summary>
        private Parts getWindowParts(Window window)
        {
            // Maps a window to its intact glass part so breakWindow can hide it. None and any
            // unlisted value return Parts.None.
            switch (window)
            {
                // 前窓
                case Window.Front:
                    return Parts.FrontGlass;
                // 左前窓
                case Window.FrontLeft:
                    return Parts.FrontLeftGlass;
                // 右前窓
                case Window.FrontRight:
                    return Parts.FrontRightGlass;
                // 後窓
                case Window.Rear:
                    return Parts.RearGlass;
                // 左後窓
                case Window.RearLeft:
                    return Parts.RearLeftGlass;
                // 右後窓
                case Window.RearRight:
                    return Parts.RearRightGlass;
                // 無し
                default:
                    // Parts.None is passed straight on to setPartsEnable, whose negative-index
                    // check decides whether anything changes.
                    return Parts.None;
            }
        }

        /// <summary>車窓破壊サウンドを鳴らす</summary>
        private void callBreakWindowSound(Window window)
        {
            // SEのID
            uint id = 0;

            // SEのオフセット
            mat4 mOffset = mat4.Identity;

            // オフセットの位置
            vec3 vOffset = vec3.Zero;

            // 特定の窓に応じて演出を呼ぶ
            switch (window)
            {
                // The side front windows take their base matrix from the door joints, so their
                // sound position moves with those joints. The other windows use SubRoot.
                case Window.Front:
                    id = 613707524u;
                    vOffset = OffsetBreakWindowSound.Front;
                    mOffset = SubRoot.WorldMatrix;
                    break;
                case Window.FrontLeft:
                    id = 2627279255u;
                    vOffset = OffsetBreakWindowSound.FrontLeft;
                    mOffset = LeftDoorJoint.WorldMatrix;
                    break;
                case Window.FrontRight:
                    id = 4118351865u;
                    vOffset = OffsetBreakWindowSound.FrontRight;
                    mOffset = RightDoorJoint.WorldMatrix;
                    break;
                case Window.Rear:
                    id = 3841867422u;
                    vOffset = OffsetBreakWindowSound.Rear;
                    mOffset = SubRoot.WorldMatrix;
                    break;
                case Window.RearLeft:
                    id = 3690638190u;
                    vOffset = OffsetBreakWindowSound.RearLeft;
                    mOffset = SubRoot.WorldMatrix;
                    break;
                case Window.RearRight:
                    id = 320803516u;
                    vOffset = OffsetBreakWindowSound.RearRight;
                    mOffset = SubRoot.WorldMatrix;
                    break;
            }

            // SEを鳴らす
            vec3 pos = MathEx.multiply(mOffset, vOffset);
            // pos is the window's offset carried into world space by the chosen matrix, so the
            // OffsetBreakWindowSound values are local to SubRoot or to the relevant door joint.
            Wwise.trigger(id, pos);
        }
        #endregion

        #region 本体破壊
        /// <summary>前本体を破壊する</summary>
        private void breakFrontBody()
        {
            // The cap stops the counter from growing without limit. Since only exact counts switch
            // parts, anything past the break thresholds does nothing.
            if (CrashCountForFrontBody > 10000)
            {
                return;
            }

            // The count rises before the parts are switched, so the first crash makes it 1 and is
            // checked against the thresholds right away.
            CrashCountForFrontBody++;
            changeFrontBodyParts();
        }

        /// <summary>後本体を破壊する</summary>
        private void breakRearBody()
        {
            if (CrashCountForRearBody > 10000)
            {
                return;
            }

            // The rear body has only a heavy-damage stage, checked in changeRearBodyParts.
            CrashCountForRearBody++;
            changeRearBodyParts();
        }

        /// <summary>前本体パーツを切り替える</summary>
        private void changeFrontBodyParts()
        {
            // 前ボディの小破状態
            if (CrashCountForFrontBody == CountFrontBodyLittleBreak)
            {
                // Each stage applies only when the count equals its threshold exactly, so it fires
                // once. Example: with CountFrontBodyLittleBreak 2 and CountFrontBodyBreak 5,
                // crashes 2 and 5 switch parts and every other crash changes nothing.
                setPartsEnable(Parts.FrontBody, false);
                setPartsEnable(Parts.FrontLeftLightGlass, false);
                setPartsEnable(Parts.FrontLeftWinkerGlass, false);
                setPartsEnable(Parts.FrontRightLightGlass, false);
                setPartsEnable(Parts.FrontRightWinkerGlass, false);

                setPartsEnable(Parts.FrontBodyLittleBreak, true);
            }
            // 前ボディの大破状態
            else if (CrashCountForFrontBody == CountFrontBodyBreak)
            {
                // The heavy stage repeats the minor stage's hides and also hides
                // FrontBodyLittleBreak. The result is the same whether or not the minor stage ran
                // first.
                setPartsEnable(Parts.FrontBody, false);
                setPartsEnable(Parts.FrontLeftLightGlass, false);
                setPartsEnable(Parts.FrontLeftWinkerGlass, false);
                setPartsEnable(Parts.FrontRightLightGlass, false);
                setPartsEnable(Parts.FrontRightWinkerGlass, false);

                setPartsEnable(Parts.FrontBodyLittleBreak, false);
                setPartsEnable(Parts.FrontBodyBreak, true);
            }
        }

        /// <summary>後本体パーツを切り替える</summary>
        private void changeRearBodyParts()
        {
            // 後ボディの大破状態
            if (CrashCountForRearBody == CountRearBodyBreak)
            {
                // In one step, hides the rear body and both rear winker glasses and shows
                // RearBodyBreak.
                setPartsEnable(Parts.RearBody, false);
                setPartsEnable(Parts.RearLeftWinkerGlass, false);
                setPartsEnable(Parts.RearRightWinkerGlass, false);

                setPartsEnable(Parts.RearBodyBreak, true);
            }
        }

        /// <summary>全てを破壊</summary>
        private void breakAll()
        {
            // Windows break through the same guarded path as gameplay hits, so any that are
            // already broken are skipped.
            breakAllFrontWindows();
            breakAllRearWindows();
            // The counters are set directly to the heavy-damage threshold, so the minor-damage
            // front stage is never applied here.
            CrashCountForFrontBody = CountFrontBodyBreak;
            CrashCountForRearBody = CountRearBodyBreak;
            // The counters now equal their thresholds, so the front switch takes its heavy-damage
            // branch. A later breakFrontBody moves the count past it and changes nothing more.
            changeFrontBodyParts();
            changeRearBodyParts();
        }
        #endregion

        #region 汎用関数
        /// <summary>パーツの有効/無効を設定</summary>
        private void setPartsEnable(Parts no, bool isEnable)
        {
            // With no Mesh the request is dropped, not queued, so part switches made before Mesh
            // exists are lost.
            if (Mesh == null)
            {
                return;
            }

            // The Parts value is used directly as the PartsEnable index, so the enum order must
            // match the mesh's part order.
            int index = (int)no;
            // A negative index, such as one Parts.None might map to, is ignored instead of
            // indexing PartsEnable.
            if (index < 0)
            {
                return;
            }

            Mesh.PartsEnable[index] = isEnable;
        }
        #endregion

        #region 車のタイヤパンク
        /// <summary>左前をパンクさせる</summary>
        [Description("左前をパンクさせる")]
        [Action]
        private void blowOutFrontLeft()
        {
            // The flag is set before updateBlowoutParameter, which reads all four flags to pick
            // the new pose and handling. These actions don't check the flag themselves, so calling
            // one again replays the effect; updateBlowOut is what prevents repeats from hits.
            IsFrontLeftBlownOut = true;
            ObjEffMgr.requestEffect(CarEffect.BlowoutFrontLeft);
            updateBlowoutParameter();
        }

        /// <summary>右前をパンクさせる</summary>
        [Description("右前をパンクさせる")]
        [Action]
        private void blowOutFrontRight()
        {
            // Same sequence as the front-left tyre: flag, effect request, then a full recompute.
            IsFrontRightBlownOut = true;
            ObjEffMgr.requestEffect(CarEffect.BlowoutFrontRight);
            updateBlowoutParameter();
        }

        /// <summary>左後をパンクさせる</summary>
        [Description("左後をパンクさせる")]
        [Action]
        private void blowOutRearLeft()
        {
            IsRearLeftBlownOut = true;
            ObjEffMgr.requestEffect(CarEffect.BlowoutRearLeft);
            updateBlowoutParameter();
        }

        /// <summary>右後をパンクさせる</summary>
        [Description("右後をパンクさせる")]
        [Action]
        private void blowOutRearRight()
        {
            IsRearRightBlownOut = true;
            ObjEffMgr.requestEffect(CarEffect.BlowoutRearRight);
            updateBlowoutParameter();
        }

        /// <summary>パンクによるパラメータ更新</summary>
        private void updateBlowoutParameter()
        {
            // 左前がパンク
            if (IsFrontLeftBlownOut)
            {
                // 左前、右前がパンク
                if (IsFrontRightBlownOut)
                {
                    // 左前、右前、左後がパンク
                    if (IsRearLeftBlownOut)
                    {
                        // 左前、右前、左後、右後がパンク
                        if (IsRearRightBlownOut)
                        {
                            // The pose is chosen per combination of the four flags, tested in the
                            // order front-left, front-right, rear-left, rear-right. With all four
                            // burst the body only drops, with identity rotation.
                            SubRootPositionByBlowout = new vec3(0.0f, -0.11f, 0.0f);
                            SubRootRotationByBlowout = Quaternion.Identity;
                        }
                        // 左前、右前、左後がパンク
                        else
                        {
                            SubRootPositionByBlowout = new vec3(-0.0006f, -0.0702f, 0.0003f);
                            // Angles are written in degrees and converted with deg2rad before
                            // being passed in roll, pitch, yaw order.
                            SubRootRotationByBlowout = quaternion.makeRotationRollPitchYaw(math.deg2rad(0.845f), math.deg2rad(-0.012f), math.deg2rad(-1.589f));
                        }
                    }
                    else
                    {
                        // 左前、右前、右後がパンク
                        if (IsRearRightBlownOut)
                        {
                            SubRootPositionByBlowout = new vec3(-0.0006f, -0.0702f, 0.0003f);
                            SubRootRotationByBlowout = quaternion.makeRotationRollPitchYaw(math.deg2rad(0.845f), math.deg2rad(0.012f), math.deg2rad(1.589f));
                        }
                        // 左前、右前がパンク
                        else
                        {
                            // With both fronts burst there is a pure 2.2 degree roll-argument
                            // tilt. The both-rears case uses -2.2, the same tilt the other way.
                            SubRootPositionByBlowout = new vec3(0.0f, -0.0551f, -0.0011f);
                            SubRootRotationByBlowout = quaternion.makeRotationRollPitchYaw(math.deg2rad(2.2f), math.deg2rad(0.0f), math.deg2rad(0.0f));
                        }
                    }
                }
                // 左前がパンク、右前がパンクしていない
                else
                {
                    // 左前、左後がパンク
                    if (IsRearLeftBlownOut)
                    {
                        // 左前、左後、右後がパンク
                        if (IsRearRightBlownOut)
                        {
                            SubRootPositionByBlowout = new vec3(-0.0006f, -0.0702f, 0.0003f);
                            SubRootRotationByBlowout = quaternion.makeRotationRollPitchYaw(math.deg2rad(-0.845f), math.deg2rad(0.012f), math.deg2rad(-1.589f));
                        }
                        // 左前、左後がパンク
                        else
                        {
                            SubRootPositionByBlowout = new vec3(-0.0018f, -0.053f, 0.0f);
                            SubRootRotationByBlowout = quaternion.makeRotationRollPitchYaw(math.deg2rad(0.0f), math.deg2rad(0.0f), math.deg2rad(-3.8f));
                        }
                    }
                    // 左後がパンクしていない
                    else
                    {
                        if (IsRearRightBlownOut)
                        {
                            SubRootPositionByBlowout = new vec3(-0.0006f, -0.0452f, 0.0003f);
                            SubRootRotationByBlowout = quaternion.makeRotationRollPitchYaw(math.deg2rad(0.845f), math.deg2rad(-0.012f), math.deg2rad(-1.589f));
                        }
                        // 左前がパンク
                        else
                        {
                            SubRootPositionByBlowout = new vec3(-0.0006f, -0.0452f, 0.0003f);
                            SubRootRotationByBlowout = quaternion.makeRotationRollPitchYaw(math.deg2rad(0.845f), math.deg2rad(-0.012f), math.deg2rad(-1.589f));
                        }
                    }
                }
            }
            // 左前がパンクしていない、右前がパンク
            else if (IsFrontRightBlownOut)
            {
                // 右前、左後がパンク
                if (IsRearLeftBlownOut)
                {
                    // 右前、左後、右後がパンク
                    if (IsRearRightBlownOut)
                    {
                        SubRootPositionByBlowout = new vec3(-0.0006f, -0.0702f, 0.0003f);
                        SubRootRotationByBlowout = quaternion.makeRotationRollPitchYaw(math.deg2rad(-0.845f), math.deg2rad(-0.012f), math.deg2rad(1.589f));
                    }
                    else
                    {
                        // 右前、左後がパンク
                        SubRootPositionByBlowout = new vec3(-0.0006f, -0.0452f, 0.0003f);
                        SubRootRotationByBlowout = quaternion.makeRotationRollPitchYaw(math.deg2rad(0.845f), math.deg2rad(0.012f), math.deg2rad(1.589f));
                    }
                }
                // 右前、右後がパンク
                else if (IsRearRightBlownOut)
                {
                    SubRootPositionByBlowout = new vec3(-0.0018f, -0.053f, 0.0f);
                    SubRootRotationByBlowout = quaternion.makeRotationRollPitchYaw(math.deg2rad(0.0f), math.deg2rad(0.0f), math.deg2rad(3.8f));
                }
                // 右前がパンク
                else
                {
                    SubRootPositionByBlowout = new vec3(-0.0006f, -0.0452f, 0.0003f);
                    SubRootRotationByBlowout = quaternion.makeRotationRollPitchYaw(math.deg2rad(0.845f), math.deg2rad(0.012f), math.deg2rad(1.589f));
                }
            }
            // 左前、右前がパンクしていない
            else
            {
                // 左後がパンク
                if (IsRearLeftBlownOut)
                {
                    // 左後、右後がパンク
                    if (IsRearRightBlownOut)
                    {
                        SubRootPositionByBlowout = new vec3(0.0f, -0.0602f, 0.0012f);
                        SubRootRotationByBlowout = quaternion.makeRotationRollPitchYaw(math.deg2rad(-2.2f), math.deg2rad(0.0f), math.deg2rad(0.0f));
                    }
                    // 左後がパンク
                    else
                    {
                        // A single rear burst with both fronts intact keeps the default position
                        // and rotation, the same as having no burst at all.
                        SubRootPositionByBlowout = vec3.Zero;
                        SubRootRotationByBlowout = Quaternion.Identity;
                    }
                }
                // 右後がパンク
                else if (IsRearRightBlownOut)
                {
                    SubRootPositionByBlowout = vec3.Zero;
                    SubRootRotationByBlowout = Quaternion.Identity;
                }
                // どこもパンクしていない
                else
                {
                    SubRootPositionByBlowout = vec3.Zero;
                    SubRootRotationByBlowout = Quaternion.Identity;
                }
            }

            //----------------

            bool isLeftBlownOut = IsFrontLeftBlownOut || IsRearLeftBlownOut;
            // Handling depends only on sides: a front or a rear burst counts for its side.
            // Front-left alone and rear-left alone get the same coefficients, though their body
            // poses differ.
            bool isRightBlownOut = IsFrontRightBlownOut || IsRearRightBlownOut;

            if (isLeftBlownOut)
            {
                // 左がパンク、右がパンク
                if (isRightBlownOut)
                {
                    // The both-sides set gives an AngleByBlowout of 0, unlike the one-sided sets,
                    // which supply their own angle.
                    AccelCoefByBlowout = AccelCoefByBothBlowout;
                    BrakeCoefByBlowout = BrakeCoefByBothBlowout;
                    TurnLeftCoefByBlowout = TurnLeftCoefByBothBlowout;
                    TurnRightCoefByBlowout = TurnRightCoefByBothBlowout;
                    AngleByBlowout = 0.0f;
                    VibrationByBlowout = true;
                    SlipSpeedByBlowout = SlipSpeedByBothBlowout;
                }
                // 左がパンク、右がノーパンク
                else
                {
                    AccelCoefByBlowout = AccelCoefByLeftBlowout;
                    BrakeCoefByBlowout = BrakeCoefByLeftBlowout;
                    TurnLeftCoefByBlowout = TurnLeftCoefByLeftBlowout;
                    TurnRightCoefByBlowout = TurnRightCoefByLeftBlowout;
                    AngleByBlowout = AngleByLeftBlowout;
                    VibrationByBlowout = true;
                    SlipSpeedByBlowout = SlipSpeedByLeftBlowout;
                }

                // Returning here keeps the right-only block below from overriding a left or
                // both-sides result.
                return;
            }

            if (isRightBlownOut)
            {
                // 左がノーパンク、右がパンク
                AccelCoefByBlowout = AccelCoefByRightBlowout;
                BrakeCoefByBlowout = BrakeCoefByRightBlowout;
                TurnLeftCoefByBlowout = TurnLeftCoefByRightBlowout;
                TurnRightCoefByBlowout = TurnRightCoefByRightBlowout;
                AngleByBlowout = AngleByRightBlowout;
                VibrationByBlowout = true;
                SlipSpeedByBlowout = SlipSpeedByRightBlowout;

                return;
            }

            // 左右共にノーパンク
            AccelCoefByBlowout = 1.0f;
            BrakeCoefByBlowout = 1.0f;
            TurnLeftCoefByBlowout = 1.0f;
            TurnRightCoefByBlowout = 1.0f;
            AngleByBlowout = 0.0f;
            VibrationByBlowout = false;
            // 1.0 leaves the handling coefficients unchanged, and 100 is the slip speed used when
            // no tyre has burst.
            SlipSpeedByBlowout = 100.0f;
        }
        #endregion

        #region モブの腕の動きを管理するステートトラッカー
        /// <summary>主人公エンジン始動 Enter</summary>
        private void processPlayerStartEngine(FsmStateTracker.TagHandler handler)
        {
            // タグ追加
            handler.Hashes.Add(StateTag.PlayerStartEngine);

            // Enter
            handler.Enter = (arg) =>
            {
                // モブ回収
                gatherEnemyObject();

                // モーション取得
                PlayerMotion = Player.getComponent<Motion>();

                // カウント初期化
                WaitCountForStartEngine = 3;

                // モブが抜けている薄さを戻す
                setEnemyWearingThin(false);

                // キー設定
                GameManager.setFsmGlobalBoolValue(GlobalVariables.c03_1_PlayerStartEngine, true);

                // エネミーオーダーに主人公が乗り込んだことを伝達
                if (EnemyOrder != null)
                {
                    // Enter has already gathered the enemy objects, cached the player's Motion,
                    // set a three-step wait and raised the global FSM flag. EnemyOrder can be
                    // null, so every use of it is guarded.
                    EnemyOrder.setFlagPlayerGetInto(true);
                }
            };

            // Run
            handler.Run = (arg) =>
            {
                // 安定化のためのウェイト
                if (WaitCountForStartEngine > 0)
                {
                    // The wait counts down from 3 and returns each time, so the motion is first
                    // read on the fourth Run call after Enter.
                    WaitCountForStartEngine--;
                    return;
                }

                // エンジンをかけたタイミングでサウンドを再生
                if (PlayerMotion != null)
                {
                    // Only layer 0 is read, and its Frame is compared only while Jacked is true.
                    TreeLayer layer = PlayerMotion.getLayerApp(0);
                    // The sound is gated by IsPlayerStartEngine, which is never cleared here, so
                    // it plays at most once.
                    if (layer.Jacked &&
                      !IsPlayerStartEngine &&
                      layer.Frame >= FrameStartEngine)
                    {
                        // フラグを立てる
                        IsPlayerStartEngine = true;

                        // サウンドを再生
                        Wwise.trigger(3721609036u);
                    }

                    // ループを検知したらモーション解除
                    if (layer.Jacked && layer.Loop)
                    {
                        // Clearing PlayerMotion on loop stops further reads in this state, so the
                        // start sound can't trigger after this point.
                        PlayerMotion = null;
                    }
                }
            };

            // Exit
            handler.Exit = (arg) =>
            {
                // モーション解除
                PlayerMotion = null;

                // エネミーオーダーに主人公が降りたことを伝達
                if (EnemyOrder != null)
                {
                    // Exit reverses the flag that Enter raised, so EnemyOrder's player-in flag
                    // lasts exactly as long as this state.
                    EnemyOrder.setFlagPlayerGetInto(false);
                }
            };
        }

        /// <summary>エンジン始動以外で主人公の運転再開 Enter</summary>
        private void processRestartPlayerDriving(FsmStateTracker.TagHandler handler)
        {
            // タグ追加
            handler.Hashes.Add(StateTag.RestartPlayerDriving);

            // Enter
            handler.Enter = (arg) =>
            {
                // モーション取得
                PlayerMotion = Player.getComponent<Motion>();

                // モブが抜けている薄さを戻す
                setEnemyWearingThin(false);
            };

            // Run
            handler.Run = (arg) =>
            {
                // ループを検知したらモーション解除
                if (PlayerMotion != null)
                {
                    // Same loop release as the engine-start state, but with no wait or sound, and
                    // this state sends nothing to EnemyOrder.
                    TreeLayer layer = PlayerMotion.getLayerApp(0);
                    if (layer.Jacked && layer.Loop)
                    {
                        PlayerMotion = null;
                    }
                }
            };

            // Exit
            handler.Exit = (arg) =>
            {
                // モーション解除
                PlayerMotion = null;
            };
        }

        //主人公運転中 Enter
        private void processPlayerDrive(FsmStateTracker.TagHandler handler)
        {
            // タグ追加
            handler.Hashes.Add(StateTag.PlayerDrive);

            // Enter
            handler.Enter = (arg) =>
            {
                // 次の行動を設定
                NextAction = new DrivedByPlayer();

                // エネミーオーダーに主人公が乗り込んだことを伝達
                if (EnemyOrder != null)
                {
                    // NextAction is replaced with a new DrivedByPlayer on Enter. Exit leaves it as
                    // is and only clears the EnemyOrder flag.
                    EnemyOrder.setFlagPlayerGetInto(true);
                }
            };

            // Exit
            handler.Exit = (arg) =>
            {
                // エネミーオーダーに主人公が降りたことを伝達
                if (EnemyOrder != null)
                {
                    EnemyOrder.setFlagPlayerGetInto(false);
                }
            };
        }

        // エネミーが主人公を外に出すのを待つ Enter
        private void processWaitEnemyGetPlayerOut(FsmStateTracker.TagHandler handler)
        {
            // タグ追加
            handler.Hashes.Add(StateTag.WaitEnemyGetPlayerOut);

            // Enter
            handler.Enter = (arg) =>
            {
                // モブを薄くする
                setEnemyWearingThin(true);

                // エネミーオーダーに主人公が乗り込んだことを伝達
                if (EnemyOrder != null)
                {
                    // This is the only handler here that turns the thin look on. Its own Exit and
                    // the enemy-get-out Exit turn it back off.
                    EnemyOrder.setFlagPlayerGetInto(true);
                }
            };

            // Exit
            handler.Exit = (arg) =>
            {
                // モブを濃くする
                setEnemyWearingThin(false);

                // エネミーオーダーに主人公が降りたことを伝達
                if (EnemyOrder != null)
                {
                    EnemyOrder.setFlagPlayerGetInto(false);
                }
            };
        }

        //エネミーが主人公を外に出す Enter
        private void processEnemyGetPlayerOut(FsmStateTracker.TagHandler handler)
        {
            // タグ追加
            handler.Hashes.Add(StateTag.EnemyGetPlayerOut);

            // Enter
            handler.Enter = (arg) =>
            {
                // 行動中
                if (CurrentAction != null)
                {
                    // 次の行動を設定
                    NextAction = new Idle();

                    // 移動不可に
                    setMovable(false);
                }

                // モブ回収
                gatherEnemyObject();

                // モーション取得
                EnemyMotion = Enemy.getComponent<Motion>();

                // 主人公オーダーに仰向けを予約
                IPlayerOrder playerOrder = Util.getCharacterOrder<IPlayerOrder>(Player);
                // Idle and setMovable(false) apply only when CurrentAction is not null. The enemy
                // objects and the enemy Motion are gathered either way, and the player order
                // lookup may return nothing.
                if (playerOrder != null)
                {
                    playerOrder.setReserveSupine();
                }
            };

            // Run
            handler.Run = (arg) =>
            {
                // イベントを読む
                processBreakCarWindowTrack(EnemySequence);

                // まだメッセージを出していない
                if (!IsShowMsgOnEnemyGetPlayerOut)
                {
                    // モーションのフレームを取得
                    TreeLayer layer = EnemyMotion.getLayerApp(0);

                    // モーションのフレームが一定値をこえた
                    if (layer.Jacked &&
                      layer.Frame >= FrameForMsgOnEnemyGetPlayerOut)
                    {
                        // 情報メッセージを出す
                        DrawMessageParam msgParam = new DrawMessageParam(GameObject, null);
                        // Each Run first applies window breaks from EnemySequence, then checks the
                        // frame. IsShowMsgOnEnemyGetPlayerOut is not cleared by this state's Enter
                        // or Exit, so the message shows at most once while that flag stays set.
                        MessageSystem.Instance.drawMessage(MsgID.c31_em3050_6170, msgParam, true);

                        // 出し済みの設定
                        IsShowMsgOnEnemyGetPlayerOut = true;
                    }
                }
            };

            // Exit
            handler.Exit = (arg) =>
            {
                // モブを濃くする
                setEnemyWearingThin(false);

                // モーション解除
                EnemyMotion = null;
            };
        }

        // 主人公車内待機 Enter
        private void processPlayerWaitInCar(FsmStateTracker.TagHandler handler)
        {
            // タグ追加
            handler.Hashes.Add(StateTag.PlayerWaitInCar);

            // Enter
            handler.Enter = (arg) =>
            {
                // Gathers the enemy objects before EnemyOrder is read, the same order used by the
                // other Enter handlers that touch it.
                gatherEnemyObject();

                // エネミーオーダーに主人公が乗り込んだことを伝達
                if (EnemyOrder != null)
                {
                    EnemyOrder.setFlagPlayerGetInto(true);
                }
            };

            // Exit
            handler.Exit = (arg) =>
            {
                // エネミーオーダーに主人公が降りたことを伝達
                if (EnemyOrder != null)
                {
                    EnemyOrder.setFlagPlayerGetInto(false);
                }
            };
        }

        // 主人公乗降中 Enter
        private void processPlayerInOutCar(FsmStateTracker.TagHandler handler)
        {
            // タグ追加
            handler.Hashes.Add(StateTag.PlayerInOutCar);

            // Enter
            handler.Enter = (arg) =>
            {
                // This state uses setFlagPlayerInOutCar rather than setFlagPlayerGetInto, and its
                // Exit clears it, so the flag covers only the time spent getting in or out.
                gatherEnemyObject();

                // エネミーオーダーに主人公が乗降中であることを伝達
                if (EnemyOrder != null)
                {
                    EnemyOrder.setFlagPlayerInOutCar(true);
                }

                // モブの薄さを戻す
                setEnemyWearingThin(false);
            };

            // Exit
            handler.Exit = (arg) =>
            {
                // エネミーオーダーに主人公が乗降中でないことを伝える
                if (EnemyOrder != null)
                {
                    EnemyOrder.setFlagPlayerInOutCar(false);
                }
            };
        }

        /// <summary>エネミーが被弾した Enter</summary>
        private void processEnemyHit(FsmStateTracker.TagHandler handler)
        {
            // タグ追加
            handler.Hashes.Add(StateTag.EnemyHit);

            // Enter
            handler.Enter = (arg) =>
            {
                // 当たり判定を無効に
                EnemyCollider.Enabled = false;

                // モーション取得
                EnemyMotion = Enemy.getComponent<Motion>();
            };

            // Run
            handler.Run = (arg) =>
            {
                // Enter has disabled EnemyCollider and cached the enemy Motion. Once frame 60 is
                // reached on a jacked layer 0, Run hides the enemy and sets the global key.
                // Clearing EnemyMotion stops this from repeating, and no Exit is set.
                if (EnemyMotion != null)
                {
                    // フレーム取得
                    TreeLayer layer = EnemyMotion.getLayerApp(0);

                    // 一定値を超えた
                    if (layer.Jacked &&
                       layer.Frame >= 60.0f)
                    {
                        // エネミー消す
                        Util.setActive(Enemy, false);

                        // モーション解除
                        EnemyMotion = null;

                        // キー設定
                        GameManager.setFsmGlobalBoolValue(GlobalVariables.c03_1_JackDissapearInGarage, true);
                    }
                }
            };
        }

        /// <summary>エネミーハイジャックの予兆演出 Enter</summary>
        private void processSignOfEnemyHijack(FsmStateTracker.TagHandler handler)
        {
            // タグ追加
            handler.Hashes.Add(StateTag.SignOfEnemyHijack);

            // Enter
            handler.Enter = (arg) =>
            {
                // 次の行動を設定
                NextAction = new NotWorkOnDrivedByPlayer();
            };
        }

        /// <summary>ルーフからの音演出 Enter</summary>
        private void processSoundFromRoof(FsmStateTracker.TagHandler handler)
        {
            // タグ追加
            handler.Hashes.Add(StateTag.SoundFromRoof);

            // Enter
            handler.Enter = (arg) =>
            {
                // Plays one fixed sound event on entering the state. It has no Run or Exit.
                Wwise.trigger(3732796567u);
            };
        }
        #endregion
    }
}
