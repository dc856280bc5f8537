/*
 * Runs a wall or ceiling attack as a chain of motion tags. `request` picks a wall type from the
 * controller's queue and starts `WallAttackStart`. While airborne, `Run` casts rays along the
 * type's direction to find a wall point. It then slides the character there over about 0.1 s and,
 * from the averaged movement, picks a wall-to-wall jump, a drop to ground or an end motion.
 * Alongside this it handles a guarded hit, a grapple, landing and cancels. `completed` restores
 * the strike marker, vertical alignment and gravity that `Enter` and the ceiling type change.
 */
using System;
using via;
using via.motion;
using app.Collision;
using EnemySlipParameter = app.EnemySlipParameter;


namespace app.Em4100.Action
{
  /// <summary>
  /// 壁攻撃.
  /// 壁攻撃終了モーションを喰らうと位置補正が入り、背拘束などが入りにくくなる.
  /// </summary>
  public class WallAttack : Base
  {
    // Surroundings.
    private readonly via.vec3 rayOffset = new via.vec3(0f, 1f, 0f);
    /// <summary>
    /// The target of the slide and of sticking, set when a wall is found and kept afterwards.
    /// </summary>
    private via.vec3 wallPoint = new via.vec3(0f, 0f, 0f);

    // Member.
    private Em4100ActionController.WallAttackQueType currentType;
    /// <summary>
    /// True from a successful wall ray until a wall-to-wall switch clears it. While true, no new
    /// rays are cast.
    /// </summary>
    private bool foundWallPoint;
    /// <summary>
    /// Slide progress from 0 to 1, reset on each request and on each wall found.
    /// </summary>
    private float interpolateTime;

    /// <summary>
    /// アクションID.
    /// </summary>
    public override int ID { get { return 11;} }

    /// <summary>
    /// カテゴリ.
    /// </summary>
    public override int Category { get { return 2;} }

    /// <summary>
    /// 次のコードが許可されているか.
    /// </summary>
    public override bool isPermitToNext(ActionCode next)
    {
      if (next.No == 10) {
        return true;
      }
      return base.isPermitToNext(next);
    }

    /// <summary>
    /// 終了.
    /// </summary>
    public override void end()
    {
      base.end();
      this.completed(false);
    }

    /// <summary>
    /// リクエスト.
    /// </summary>
    public override bool request(ActionCode actionCode)
    {
      // Resetting these fields matters because the same instance is reused for each request.
      this.IsAutoActionEnd = false;
      this.enemyActionController.clearStrikeMarked();
      this.foundWallPoint = false;
      this.interpolateTime = 0f;
      // The queued type is written to `iWallAttackType` before the start motion is requested.
      this.currentType = this.myActionController.nextWallAttackQue();

      // 制御に必要な変数を設定.
      this.MotionMgr.setIntegerToMotionVariable(Em4100MotionHash.iWallAttackType, (int)this.currentType);

      // モーションリクエスト.
      return this.requestEasyAction(Em4100ActionTag.WallAttackStart);
    }

    /// <summary>
    /// プロセスを登録.
    /// </summary>
    public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
    {
      // Six tags share the handlers below, so every branch tests `arg.TagHash`.
      param.Hashes.Add(Em4100ActionTag.WallAttackStart);
      param.Hashes.Add(Em4100ActionTag.WallAttackEnd);
      param.Hashes.Add(Em4100ActionTag.WallAttackLanding);
      param.Hashes.Add(Em4100ActionTag.WallToGround);
      param.Hashes.Add(Em4100ActionTag.WallToWall);
      param.Hashes.Add(Em4100ActionTag.WallBackToWall);

      // #Process Flow.

      // モーションを登録.
      param.Enter = (MotionDelegate.HandlerArg arg) => {
        // Each tag entry re-arms the strike marker and turns off vertical-to-ground alignment
        // until landing or `completed`.
        this.enemyActionController.startStrikeMarker();
        this.enemyActionController.setVerticalToGround(false);

        // Push-back normal is false on entry and true only for start, wall-to-wall, wall-to-ground
        // and back-to-wall.
        this.enemyActionController.setPushBackNormal(false);
        if (arg.TagHash == Em4100ActionTag.WallAttackStart || arg.TagHash == Em4100ActionTag.WallToWall
            || arg.TagHash == Em4100ActionTag.WallToGround || arg.TagHash == Em4100ActionTag.WallBackToWall) {
          this.enemyActionController.setPushBackNormal(true);
        }

				// A ceiling attack disables gravity on each entry. It is restored on ground, on
				// landing during the end motion, or in `completed`.
				if (this.currentType == Em4100ActionController.WallAttackQueType.Ceil) {
					this.enemyActionController.movementController.IsUseGravity = false;
				}

        // 終了段階で床ピンを刺す.
        if (arg.TagHash == Em4100ActionTag.WallAttackEnd) {
          // Entering the end motion forces the slip state of the `Fire` type to end.
          this.myActionController.doForceSlipEnd(EnemySlipParameter.Type.Fire);
        }
      };

      // 常時実行するコードを登録.
      param.Run = (MotionDelegate.HandlerArg arg) => {

        //====================================================
        //    Type
        //====================================================

        this.updateHoming(this.myThink.battleDirective.wallAttack.homingSpeed);

				// レイチェックで壁を見つけたら、iXXXXType を更新.
        var owner = this.enemyActionController.GameObject;
        // A wall is searched for only while the ray test is active, no landing check is under way,
        // and no wall point is held.
        if (this.myStatus.isTestRay && !this.myStatus.isCheckLanding && !this.foundWallPoint) {
          // During `WallToWall` the search is skipped while `isIgnoreTerrain` is set.
          if (arg.TagHash != Em4100ActionTag.WallToWall || !this.myActionController.isIgnoreTerrain) {
          
            // The ray starts 1 unit above the feet and is 1 unit long. A ceiling ray therefore
            // reaches up to 2 units above the feet.
            var origin = owner.Transform.Position + this.rayOffset; // 調整.
            var rayDir = via.vec3.Zero;
            float rayLength = 1.0f;

            // `Back` casts along `-AxisZ`, `RightWall` along `-AxisX`, `LeftWall` along `AxisX`
            // and `Ceil` straight up. Any other type keeps a zero direction.
            if (this.currentType == Em4100ActionController.WallAttackQueType.Back) {
              rayDir = -owner.Transform.AxisZ;
            } else if (this.currentType == Em4100ActionController.WallAttackQueType.RightWall) {
              rayDir = -owner.Transform.AxisX;
            } else if (this.currentType == Em4100ActionController.WallAttackQueType.LeftWall) {
              rayDir = owner.Transform.AxisX;
            } else if (this.currentType == Em4100ActionController.WallAttackQueType.Ceil) {
              rayDir = via.vec3.AxisY;
            }

            // レイキャストを実行.
            var result = new CollisionSystem.HitResult();
            // A hit counts only if its normal faces back toward the ray origin, with a dot product
            // of at least `foundWallNormalAngle`.
            if (CollisionSystem.Instance.castRay(origin, rayDir, rayLength, ref result, CollisionSystem.Filter.EffectCheckDefault, false)
                && via.vector.dot(result.Normal, MathEx.normalize(origin - result.Position)) >= Em4100ActionController.foundWallNormalAngle) {

              // ブロックの側面かを調べるために、エフェクトが当たった位置から自機の座標へ地形にレイキャストを撃つ.
              var terrainResult = new CollisionSystem.HitResult();
              // The terrain ray runs from the hit back to the origin. Its terrain hit must lie
              // within `foundWallBetweenTerrainToEffect` of the first hit.
              if (CollisionSystem.Instance.castRay(result.Position, origin, ref terrainResult, CollisionSystem.Filter.TerrainCheckDefault, true)  // オーナ除外のみ.
                  && MathEx.distance(result.Position, terrainResult.Position) <= Em4100ActionController.foundWallBetweenTerrainToEffect) {

                // Restarting at 0 makes each newly found wall begin a fresh slide.
                this.interpolateTime = 0.0f; // 補間開始.

                // 当たった位置がレイキャストで指定した距離よりも短い、つまり設定した検出距離よりも近い壁に命中しているので Type を更新.
                this.foundWallPoint = true;
                // The point sits 0.01 units off the terrain along its normal.
                this.wallPoint = terrainResult.Position + terrainResult.Normal * 0.01f;
                // For a ceiling, the point is lowered 1 unit below the hit. Other walls keep the
                // current height.
                if (this.currentType == Em4100ActionController.WallAttackQueType.Ceil) {
                  // 天井は自機よりも少し上で止めたい.
                  this.wallPoint -= vec3.AxisY;
                } else {
                  // 他は元の高さで止めたい.
                  this.wallPoint.y = owner.Transform.Position.y;
                }
              }
            }
          }
        }

        // The slide runs only in the start and wall-to-wall phases. The `warp` below lerps from
        // the current position toward `wallPoint` by `interpolateTime` each frame and lands
        // exactly on it at 1.
        if (this.foundWallPoint) {
          if (arg.TagHash == Em4100ActionTag.WallAttackStart || arg.TagHash == Em4100ActionTag.WallToWall
              || arg.TagHash == Em4100ActionTag.WallBackToWall) {
            
            // At 60 fps each frame adds about 0.167, so `interpolateTime` reaches 1 after 6
            // frames, about 0.1 s.
            this.interpolateTime += via.Application.ElapsedSecond * 10.0f;
            // Once the slide completes, the phase decision below runs with the clamped value of 1.
            if (this.interpolateTime >= 1.0f) {
              this.interpolateTime = 1.0f;
              
              // The result is compared against squared range bounds below, so it is treated as a
              // squared distance.
              var distance = this.myActionController.calcDistanceAverage(this.myThink.battleDirective.wallAttack.frameLength);
              // The defaults are a 5-frame front fade. A ceiling uses a 20-frame cross fade,
              // though later branches may override the frame count with 3.
              this.RequestParam.InterpolationMode = InterpolationMode.FrontFade;
              this.RequestParam.InterpolationFrame = 5.0f;
              if (this.currentType == Em4100ActionController.WallAttackQueType.Ceil) {
                this.RequestParam.InterpolationMode = InterpolationMode.CrossFade;
                this.RequestParam.InterpolationFrame = 20.0f;
              }

              //====================================================
              //    Judgement
              //====================================================

              if (arg.TagHash == Em4100ActionTag.WallAttackStart) {
                // For example, `wallToWallRange` (3, 6) accepts values from 9 to 36 as a
                // wall-to-wall jump. Otherwise `wallToGroundRange` is tried, and then the end or
                // ground fallback.
                if (MathEx.sq(this.myThink.battleDirective.wallAttack.wallToWallRange.x) <= distance
                    && distance <= MathEx.sq(this.myThink.battleDirective.wallAttack.wallToWallRange.y)) {
                  
                  // A back attack turns into `WallBackToWall` and must choose a side for its next
                  // wall.
                  if (this.currentType == Em4100ActionController.WallAttackQueType.Back) {
                    this.requestEasyAction(Em4100ActionTag.WallBackToWall);

                    // 切り替わった時に、さらにレイチェックによって切り替えが可能かどうかを判定する.
                    this.currentType = Em4100ActionController.WallAttackQueType.LeftWall;
                    // `currentType` was just set to `LeftWall`, so the ray goes along `AxisX`. A
                    // hit there switches the type to `RightWall`.
                    var origin = owner.Transform.Position + this.rayOffset; // 調整.
                    var rayDir = vec3.Zero;
                    var rayLength = 1.0f;
                    if (this.currentType == Em4100ActionController.WallAttackQueType.RightWall) {
                      rayDir = -owner.Transform.AxisX;
                    } else {
                      rayDir = owner.Transform.AxisX;
                    }
                    var result = new CollisionSystem.HitResult();
                    if (CollisionSystem.Instance.castRay(origin, rayDir, rayLength, ref result, CollisionSystem.Filter.EffectCheckDefault, false)) {
                      this.currentType = Em4100ActionController.WallAttackQueType.RightWall;
                    }

                    // The side chosen by the ray is published for the back-to-wall motion.
                    this.MotionMgr.setIntegerToMotionVariable(Em4100MotionHash.iWallAttackType, (int)this.currentType);
                  } else {
                    // Side walls jump across, so `RightWall` and `LeftWall` swap. `Back` and
                    // `Ceil` stay as they are.
                    this.requestEasyAction(Em4100ActionTag.WallToWall);
                    if (this.currentType == Em4100ActionController.WallAttackQueType.RightWall) {
                      this.currentType = Em4100ActionController.WallAttackQueType.LeftWall;
                    } else if (this.currentType == Em4100ActionController.WallAttackQueType.LeftWall) {
                      this.currentType = Em4100ActionController.WallAttackQueType.RightWall;
                    }
                  }
                  // Clearing this lets the ray search run again during the next wall motion, to
                  // find the opposite wall.
                  this.foundWallPoint = false;
                } else if (MathEx.sq(this.myThink.battleDirective.wallAttack.wallToGroundRange.x) <= distance
                           && distance <= MathEx.sq(this.myThink.battleDirective.wallAttack.wallToGroundRange.y)) {

                  // Here `foundWallPoint` stays true, so the slide and the search both stop once
                  // the tag changes to `WallToGround`.
                  this.requestEasyAction(Em4100ActionTag.WallToGround);

                } else {
                  // 調和型のアクションに遷移する.
                  this.RequestParam.InterpolationFrame = 3.0f;
                  // The fallback drops a back attack to the ground. Other types play the end
                  // motion with the current type set.
                  if (this.currentType == Em4100ActionController.WallAttackQueType.Back) {
                    this.requestEasyAction(Em4100ActionTag.WallToGround);
                  } else {
                    this.MotionMgr.setIntegerToMotionVariable(Em4100MotionHash.iWallAttackType, (int)this.currentType);
                    this.requestEasyAction(Em4100ActionTag.WallAttackEnd);
                  }
                }
              } else if (arg.TagHash == Em4100ActionTag.WallToWall) {
                // From `WallToWall`, the choice is between dropping to ground and ending, with the
                // type set first.
                this.RequestParam.InterpolationFrame = 3.0f;
                this.MotionMgr.setIntegerToMotionVariable(Em4100MotionHash.iWallAttackType, (int)this.currentType);
                if (MathEx.sq(this.myThink.battleDirective.wallAttack.wallToGroundRange.x) <= distance
                    && distance <= MathEx.sq(this.myThink.battleDirective.wallAttack.wallToGroundRange.y)) {

                  this.requestEasyAction(Em4100ActionTag.WallToGround);
                } else {
                  this.requestEasyAction(Em4100ActionTag.WallAttackEnd);
                }
              } else if (arg.TagHash == Em4100ActionTag.WallBackToWall) {
                this.RequestParam.InterpolationFrame = 3.0f;
                // `WallBackToWall` uses the same ground range test, but does not rewrite the
                // motion variable.
                if (MathEx.sq(this.myThink.battleDirective.wallAttack.wallToGroundRange.x) <= distance
                    && distance <= MathEx.sq(this.myThink.battleDirective.wallAttack.wallToGroundRange.y)) {

                  this.requestEasyAction(Em4100ActionTag.WallToGround);
                } else {
                  this.requestEasyAction(Em4100ActionTag.WallAttackEnd);
                }
              }

              // Triggered once per phase decision, after any new motion has been requested.
              this.myActionController.wwiseContainerApp.trigger(0xE527286u);
            }


            // モーション補間中にスライドで移動.
            this.myActionController.enemyOrder.warp(
              via.vector.lerp(this.myActionController.GameObject.Transform.Position, this.wallPoint, this.interpolateTime),
              this.myActionController.GameObject.Transform.Rotation
            );

            // While on the ceiling, press adjustment is turned off during the slide.
            if (this.currentType == Em4100ActionController.WallAttackQueType.Ceil) {
              // 天井につかまっている範囲殴りは床ピンを刺さない.
              this.myActionController.setAdjustPress(false);
            }
          }
        }

        // These three phases no longer slide, but keep the character pinned and set press
        // adjustment.
        if (arg.TagHash == Em4100ActionTag.WallAttackEnd || arg.TagHash == Em4100ActionTag.WallToWall
            || arg.TagHash == Em4100ActionTag.WallToGround) {
          
          // While `isSticking` is set, the character is warped to the stored `wallPoint` every
          // frame.
          if (this.myActionController.battleCondition.isSticking) {
            myActionController.enemyOrder.warp(
              wallPoint, // 貼り付いている間は壁にはりつき続ける.
              myActionController.GameObject.Transform.Rotation
            );
          }
          // Press adjustment is on unless terrain is being ignored.
          this.myActionController.setAdjustPress(!this.myActionController.isIgnoreTerrain);
        }

        //====================================================
        //    Other Process
        //====================================================

        // #Head.
        if (this.myStatus.isStrikeDamaged && this.myStatus.isTargetGuarded) {
          // ガードされたら牙を仕込み直す.
          this.myActionController.requestAction(new ActionCode(10));
        } else if (this.myStatus.isStrikeDamaged && this.enemyActionController.isTransitionToGrapple()) {

          // プレイヤーが背後から殴られている場合は拘束行動に移る.
          if (this.myThink.Target != null) {
            // 物理エンティティレイキャスト.
            var result = new CollisionSystem.HitResult();

            // A grapple needs a clear terrain line between the two bodies, both raised by 1 unit,
            // and a `calcUneven` of at most 0.5.
            var offset = new via.vec3(0f, 1f, 0f);
            var hitFlag = CollisionSystem.Instance.castRay(this.enemyActionController.GameObject.Transform.Position + offset,
                          this.myThink.Target.Transform.Position + offset, ref result, CollisionSystem.Filter.TerrainCheckEnemy, true);
            
            var uneven = this.Grapple.calcUneven(this.myThink.Target);
            // For example, an uneven value of 0.3 with no blocking hit grapples and finishes. A
            // value of 0.6, or a blocked ray, leaves the attack running.
            if (uneven <= 0.5f && !hitFlag) {
              this.myActionController.successAttackToGrapple(0);
              this.completed();
            }
          }
        } else if ((arg.TagHash == Em4100ActionTag.WallAttackStart && this.myStatus.isCheckLanding && !this.foundWallPoint)
                   || (arg.TagHash == Em4100ActionTag.WallToWall
                       && this.myStatus.isCheckLanding && !this.foundWallPoint && !this.myActionController.isIgnoreTerrain)
                   || (arg.TagHash == Em4100ActionTag.WallToGround
                       && this.myStatus.isCheckLanding && !this.myActionController.isIgnoreTerrain)
                   || (arg.TagHash == Em4100ActionTag.WallBackToWall
                       && this.myStatus.isCheckLanding && !this.myActionController.isIgnoreTerrain)) {
          
          // #Head.
          // Type と壁との距離が判定条件に見合わなかった時で地面に着地した時は Type を修正して着地行動に変更.
          if (this.myActionController.isFoundGround()) {
            // On real ground the current type is published, upright alignment is restored, and the
            // landing motion plays with a 3-frame blend.
            this.RequestParam.InterpolationFrame = 3.0f;
            this.MotionMgr.setIntegerToMotionVariable(Em4100MotionHash.iWallAttackType, (int)this.currentType);
            this.myActionController.setVerticalToGround(true);
            this.requestEasyAction(Em4100ActionTag.WallAttackLanding);
          }
        }

        // Only `WallAttackEnd`, `WallAttackLanding` and `WallBackToWall` can finish by motion end
        // or cancel timing. The other three always move on to another tag.
        if (!(arg.TagHash == Em4100ActionTag.WallAttackStart
              || arg.TagHash == Em4100ActionTag.WallToWall
              || arg.TagHash == Em4100ActionTag.WallToGround)) {
          // 待機から派生する状態でモーションが終了した際に終了.
          if (this.MotionMgr.isMotionEnd(arg.LayerIndex)) {
            this.completed();
          }

          // `NearPlayer` uses the `wallAttack` directive's `nearPlayerRange`. The attack permit
          // check passes 0.
          if (this.myThink.battleDirective.wallAttack.isUseCancelSequence) {
            if (this.myStatus.isCancelTiming(MoldedActionController.CancelTimingType.NearPlayer,
                  this.myThink.battleDirective.wallAttack.nearPlayerRange) ||
                this.myStatus.isCancelTiming(MoldedActionController.CancelTimingType.HasAttackPermit, 0.0f)) {
              this.completed();
            }
          }
        }

				// 上を攻撃した時は着地した段階で重力を戻す.
				if (this.currentType == Em4100ActionController.WallAttackQueType.Ceil) {
					// Ground found during a ceiling attack restores gravity in any phase.
					if (this.myActionController.isFoundGround()) {
						this.myActionController.movementController.IsUseGravity = true;
					}
				}

				// In the end motion of a ceiling attack, a landing check is also enough to restore
				// gravity.
				if (this.currentType == Em4100ActionController.WallAttackQueType.Ceil && arg.TagHash == Em4100ActionTag.WallAttackEnd) {
					if (this.myStatus.isCheckLanding) {
						this.myActionController.movementController.IsUseGravity = true;
					}
				}
      };
    }

    /// <summary>
    /// 完了.
    /// </summary>
    /// <param name="isSetActionEnd">Is set action end.</param>
    private void completed(bool isSetActionEnd = true)
    {
      // Runs on finish, grapple and `end`, so strike marker, vertical alignment and gravity are
      // restored whichever way the action stops.
      this.enemyActionController.endStrikeMarker();
      this.myActionController.setVerticalToGround(true);
      if (isSetActionEnd) {
        this.isActionEnd = true;
      }
      // Gravity is restored even when `isActionEnd` is not set, so a ceiling attack's gravity-off
      // never outlasts the action.
      this.myActionController.movementController.IsUseGravity = true;
    }

  }
}
