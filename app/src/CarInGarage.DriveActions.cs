/*
 * Drives a car object frame by frame. A DriveAction subclass queues techniques in onSetup.
 * DriveAction.update then runs them one at a time, ending each finished technique and starting the
 * next queued one. Action supplies a start/update/end lifecycle and collision-layer requests. Its
 * updatePosition moves the car along a straight line or an arc, clips the move with a sphere sweep
 * and corner rays against terrain, and turns the car along a grazed wall; updateDrift yaws the car
 * about a pivot while the rear wheels spin. DrivedByPlayer reads stick and button commands into
 * Car.DriveSpeed and Car.SteeringAngle, calls updatePosition, then reacts to its result with
 * camera shake, effects, vibration and per-frame collision-layer requests.
 */
using System.Collections.Generic;
using System;
using via;
using app.Command;
using app.Collision;

namespace app
{
    /// <summary>
    /// プレイヤーの操縦、移動処理
    /// </summary>
	public partial class CarInGarage : DoomsBehavior
    {
        /// <summary>
        /// 移動アクションの派生先
        /// </summary>
        partial class DriveAction
		{
			/// <summary>
			/// 初期化
			/// </summary>
			public void setup( GameObject carObj, CarInGarage car )
			{
				// onSetup runs before the loop so that the techniques a subclass queues with
				// addTechnique are already in the list when their owners are assigned.
				onSetup( carObj, car );

				// Only techniques still queued at this point get an owner; update removes entries
				// from the list as it consumes them.
				foreach( var tech in TechniqueList )
				{
					tech.setOwner( carObj, car );
				}
			}

			/// <summary>
			/// 更新
			/// </summary>
			public void update()
			{
				// A new technique is pulled only when none is active or the active one reports
				// isFinished; the finished one is ended before it is dropped.
				if( CurrentTechnique == null || CurrentTechnique.isFinished )
				{
					if( CurrentTechnique != null ) CurrentTechnique.end();

					CurrentTechnique = null;

					// The queue is first in, first out. WheelSpinToMoveFront, for example, runs
					// WheelSpinStart to completion and only then NormalMoveWithAimPlayer. Once the
					// list is empty and the last technique finishes, CurrentTechnique stays null
					// and later updates do nothing.
					if( TechniqueList.Count > 0 ) 
					{
						CurrentTechnique = TechniqueList[ 0 ];
						TechniqueList.RemoveAt( 0 );
					}

					// A technique is started on the same frame it is taken from the queue and is
					// then updated on that same frame below.
					if( CurrentTechnique != null )
						CurrentTechnique.start();
				}

				if( CurrentTechnique != null )
					CurrentTechnique.update();
			}

			/// <summary>
			/// 終了処理
			/// </summary>
			public void end()
			{
				// Only the active technique is ended; techniques still waiting in TechniqueList
				// are never started or ended.
				if( CurrentTechnique != null )
					CurrentTechnique.end();
			}

			/// <summary>
			/// Hook for subclasses to queue their techniques; the default queues nothing, so update
			/// then has nothing to run.
			/// </summary>
			protected virtual void onSetup( GameObject carObj, CarInGarage car ) {}
			protected void addTechnique( Technique tech )
			{
				TechniqueList.Add( tech );
			}

			/// <summary>
			/// Pending techniques in run order; update removes index 0, so each queued technique
			/// runs at most once.
			/// </summary>
			protected List< Technique >			TechniqueList    = new List< Technique >();
		}

        /// <summary>
        /// ホイールスピン開始からの前進
        /// </summary>
        class WheelSpinToMoveFront : DriveAction
        {
            protected override void onSetup( GameObject carObj, CarInGarage car )
            {
                addTechnique( new WheelSpinStart() );
                // Runs after WheelSpinStart finishes, with the car's post-wheel-spin acceleration.
                addTechnique( new NormalMoveWithAimPlayer( car.AccelAfterWheelSpinStart ) );
            }
        }

        /// <summary>
        /// 前進
        /// </summary>
        class MoveFront : DriveAction
        {
            protected override void onSetup( GameObject carObj, CarInGarage car )
            {
                // Steering setup is queued ahead of the movement technique, so the car only starts
                // to move after it finishes.
                addTechnique( new SteerOnIdle( true ) );
                addTechnique( new NormalMove( car.AccelFromEnemy ) );
            }
        }

        /// <summary>
        /// 後退
        /// </summary>
        class MoveReverse : DriveAction
		{
            protected override void onSetup( GameObject carObj, CarInGarage car )
			{
                addTechnique( new SteerOnIdle( false ) );
                // Reverse uses the same NormalMove as MoveFront with the acceleration negated.
                addTechnique( new NormalMove( -car.AccelFromEnemy ) );
            }
        }

        /// <summary>
        /// 被ダメージの前進
        /// </summary>
        class MoveFrontOnDamage : DriveAction
        {
            protected override void onSetup( GameObject carObj, CarInGarage car )
                { addTechnique( new NormalMove( car.AccelOnEnemyDamage ) ); }
        }

        /// <summary>
        /// ザ前進用のハンドル設定
        /// </summary>
        class SteerForMoveFront : DriveAction
        {
            protected override void onSetup( GameObject carObj, CarInGarage car )
                { addTechnique( new SteerOnIdle( true ) ); }
        }

        /// <summary>
        /// ザ後退用のハンドル設定
        /// </summary>
        class SteerForMoveReverse : DriveAction
        {
            protected override void onSetup( GameObject carObj, CarInGarage car )
                { addTechnique( new SteerOnIdle( false ) ); }
        }

        /// <summary>
        /// ドーナツから前進
        /// </summary>
        class DonutToMoveFront : DriveAction
        {
            protected override void onSetup( GameObject carObj, CarInGarage car )
            {
                // The donut technique must finish before the car moves toward the target with
                // AccelFromEnemy.
                addTechnique( new Donut() );
                addTechnique( new NormalMoveWithAimPlayer( car.AccelFromEnemy ) );
            }
        }

        /// <summary>
        /// ドーナツから座標自動調整
        /// </summary>
        class DonutToAdjustCoord : DriveAction
        {
            protected override void onSetup( GameObject carObj, CarInGarage car )
            {
                addTechnique( new Donut() );
                // The coordinate adjustment is queued after the donut, so it starts only once the
                // donut reports finished.
                addTechnique( new AdjustCoord( true ) );
            }
        }

        /// <summary>
        /// 前進から座標自動調整
        /// </summary>
        class MoveFrontAndAdjustCoord : DriveAction
        {
            protected override void onSetup( GameObject carObj, CarInGarage car )
                { addTechnique( new AdjustCoord( true ) ); }
        }

        /// <summary>
        /// 後退から座標自動調整
        /// </summary>
        class MoveReverseAndAdjustCoord : DriveAction
        {
            protected override void onSetup( GameObject carObj, CarInGarage car )
                { addTechnique( new AdjustCoord( false ) ); }
        }

        /// <summary>
        /// 移動方法
        /// </summary>
        class Action
		{
			/// <summary>
			/// 初期化
			/// </summary>
			public void setOwner( GameObject owner, CarInGarage driver )
			{
				// setOwner caches the owner object, its RequestSetCollider and the car;
				// requestCollision and every movement helper read these fields, so setOwner has to
				// be called before start.
				CarObj     = owner;
				RequestSet = CarObj.getComponent< via.physics.RequestSetCollider >();
				Car        = driver;
			}

			/// <summary>
			/// 開始
			/// </summary>
			public void start()
			{
				// The wall-side flags are reset on every start, so side contact remembered from an
				// earlier run cannot lock the steering of this one.
				IsStarted     = true;
				IsLeftSideHit = false;
				IsRightSideHit = false;

				onStart();
			}

			/// <summary>
			/// 移動方法の更新
			/// </summary>
			public void update()
			{
				// 初めて使われた場合の保険の開始処理
				if( !IsStarted ) start();

				// update calls start first if needed, so onStart always runs before the first
				// onUpdate.
				onUpdate();
			}

			// 終了処理
			public void end()
			{
				// 初めて使われた場合の保険の開始処理
				if( !IsStarted ) start();

				// end also starts the action if needed, so onEnd always follows an onStart.
				onEnd();

				// Clearing IsStarted makes the next update call start again, which runs onStart
				// and resets the side flags.
				IsStarted = false;
			}

			protected virtual void onStart () {}
			protected virtual void onUpdate() {}
			protected virtual void onEnd   () {}

			/// <summary>
			/// コリジョンレイヤー設定の適用
			/// </summary>
			protected void requestCollision( CollisionID id )
			{
				// The CollisionID value is passed as a uint to the RequestSetCollider;
				// DrivedByPlayer calls this every frame to pick the active layers.
				RequestSet.registerRequestSet( (uint)id );
			}

            //　壁接触ステータス
            protected enum WallHitStatus
            {
                /// <summary>
                /// Crash outranks Hit: updatePosition returns Crash whenever wallHit is set, even
                /// if a side ray also touched a wall.
                /// </summary>
                None,
                Hit,
                Crash,
            }

            /// <summary>
            /// 位置情報の更新
            /// </summary>
            /// <returns>
            /// None  : 接触なし
            /// Hit   : 接触あり
            /// Crash : 進行不可能な量の接触あり
            /// </returns>
            protected WallHitStatus updatePosition()
			{
                // At zero speed nothing moves or rotates, and the side-hit flags keep their values
                // from earlier frames.
                if( Car.DriveSpeed == 0.0f ) { return WallHitStatus.None; }

				// While a technique updates the coordinates itself, this method leaves the
				// transform untouched.
				if( Car.IsUpdateCoordOnTechnique )
					{ return WallHitStatus.None; }

				// The corner offsets stay in local space and are turned into world points with
				// WorldMatrix later. The side offsets are only rotated, because they serve as
				// short ray directions starting at a corner.
				var hitPos_FL      = LeftFrontOffset;
				var hitPos_FR      = RightFrontOffset;
				
				var hitPos_S_L     = MathEx.multiplyNormal( CarObj.Transform.Rotation, LeftSideOffset );
				var hitPos_S_R     = MathEx.multiplyNormal( CarObj.Transform.Rotation, RightSideOffset );

				/*********** 前後の移動で分ける処理はここから ***********/

				var isMoveFront = Car.DriveSpeed >= 0.0f;

				// Zero speed returned earlier, so here a negative speed means reversing and the
				// rear corners become the leading probes.
				if( !isMoveFront )
				{
					hitPos_FL  = LeftBackOffset;
					hitPos_FR  = RightBackOffset;
				}

				/*********** 前後の移動で分ける処理はここまで ***********/

				// 回転動作の座標を求めて次の座標を求める
				var moveVecDelta = 0.0f;
				vec3 moveVecDir;

				// プレイヤー操作の場合は曲がる曲がらないの判定はもう判定されている
				// なので、この判定に入っていた場合は問答無用で曲がらせる
				var steeringAngle = Car.SteeringAngle;
				// For the player, steering is scaled by the blowout coefficient chosen by sign,
				// then offset. For example, angle 20, TurnLeftCoefByBlowout 0.5 and AngleByBlowout
				// 2 give 20 × 0.5 + 2 = 12.
				if( Car.IsPlayerDriving )
				{
					steeringAngle = steeringAngle * ( 0.0f < steeringAngle ?
						Car.TurnLeftCoefByBlowout : Car.TurnRightCoefByBlowout ) +
						Car.AngleByBlowout;
				}

				// While a side flag from an earlier frame is set, steering toward that side is
				// zeroed, so the car runs straight along the wall instead of turning into it.
				if( IsLeftSideHit  && 0.0f < steeringAngle ) { steeringAngle = 0.0f; }
				if( IsRightSideHit && 0.0f > steeringAngle ) { steeringAngle = 0.0f; }

				// 回転
				if( MathEx.approximate( steeringAngle, 0.0f, 0.0001f ) ||
					MathEx.approximate( steeringAngle, 180.0f, 0.0001f ) )
				{
					// Straight motion is the forward axis times speed times frame time; speed 10
					// over 0.016 s gives 0.16 units. Angles near 180 are handled here too, because
					// the sine used for the radius is near zero there.
					moveVecDir = CarObj.Transform.AxisZ * Car.DriveSpeed * Application.ElapsedSecond;
				}
				else
				{
					// The turn centre lies sideways from a front wheel: along the left wheel's
					// negative X by default, and along the right wheel's X axis when the angle is
					// positive.
					var targetWheel      = Car.WheelFrontLeft;
					var targetWheelLocal = -targetWheel.AxisX;
					if( steeringAngle > 0.0f )
					{
						//右方へ行く場合は右ホイールの右側が内輪
						targetWheel      = Car.WheelFrontRight;
						targetWheelLocal = targetWheel.AxisX;
					}

					// 旋回の半径
					var radius = via.math.abs(
						Car.WheelBase / via.math.sin( via.math.deg2rad( steeringAngle ) ) );

					// 旋回中心の座標を割り出す
					var ciycle = targetWheel.Position +
									( targetWheelLocal ) * radius;

					// 旋回する角度
					moveVecDelta =
						Car.DriveSpeed * Application.ElapsedSecond /
						( 2.0f * (float)Math.PI * radius ) * 360.0f;

					// moveVecDelta is the arc length over the circumference times 360. For
					// WheelBase 2.5 and angle 30 the radius is 2.5 / 0.5 = 5; speed 10 over 0.1 s
					// gives an arc of 1, so 1 / (2π × 5) × 360 ≈ 11.46°, negated for negative
					// angles.
					if( steeringAngle < 0.0f )
						{ moveVecDelta = -moveVecDelta; }

					// The car position is moved so the centre is the origin, rotated about world Y
					// and moved back. Only the displacement is kept here; orientation is changed
					// near the end, scaled by how much of the move survives clipping.
					var rot  = quaternion.makeRotationAxis(
						vec3.AxisY, via.math.deg2rad( moveVecDelta ) );
					var m1   = matrix.makeTranslate( -ciycle );
					var m2   = matrix.makeRotateQuaternion( rot );
					var m3   = matrix.makeTranslate( ciycle );

					var v1   = MathEx.multiply( m1, CarObj.Transform.Position ); // 自分を原点に移動
					var v2   = MathEx.multiply( m2, v1 );                       // 回転
					var v3   = MathEx.multiply( m3, v2 );                       // 移転座標に戻す

					moveVecDir = v3 - CarObj.Transform.Position;
				}

				// oldMoveVec and oldLength keep the unclipped move for the angle tests and ratios
				// below, while moveVecDir and moveVecLength get shortened by each clip.
				var oldMoveVec           = moveVecDir;
				var moveVecLength        = MathEx.length( moveVecDir );
				var redesireMoveVecDelta = moveVecDir;

				// 移動先が進みたい距離の2乗より近い場合は適切な距離にする
				var isInvalidMoveVec = false;
				// A move shorter than MinDesiredMoveSpace gets a probe lengthened by that margin;
				// a 0.02 move with a margin of 0.1 is probed over 0.12. isInvalidMoveVec makes
				// adjustMoveVec subtract the margin again.
				if( MathEx.lengthSq( redesireMoveVecDelta ) < ( MinDesiredMoveSpace * MinDesiredMoveSpace ) )
				{
					var n              = MathEx.normalize( redesireMoveVecDelta );
					redesireMoveVecDelta = n * ( MathEx.length( moveVecDir ) + MinDesiredMoveSpace );
					isInvalidMoveVec   = true;
				}

				// 車の centerの位置からレイで判定するとエベレスト事件が発生してしまうので、
				// 少し隙間を開けて位置を調整して判定をする
				var hitResult = new CollisionSystem.HitResult();
				// Left and right rays keep separate results, because both are needed when both
				// corners touch walls.
				var rhitResult = new CollisionSystem.HitResult();

				var leftFrontWorldPos  = MathEx.multiply( CarObj.Transform.WorldMatrix, hitPos_FL );
				var rightFrontWorldPos = MathEx.multiply( CarObj.Transform.WorldMatrix, hitPos_FR );

				var moveVecNormal = MathEx.normalize( redesireMoveVecDelta );

				// Each corner ray starts 0.01 behind the corner along the move, so a surface lying
				// exactly at the corner is still hit.
				var holeHitLPos = leftFrontWorldPos  - moveVecNormal * 0.01f;
				var holeHitRPos = rightFrontWorldPos - moveVecNormal * 0.01f;

				var wallHit = false;

				var oldLength = moveVecLength;

				// 当たる可能性のある距離を割り出す
				// レイを使ったときにこのデカさの円柱で空中の見えない穴に落ちないようになる
				var hitRad     = Car.CharaControllerRadius / 2.0f;
				// The sweep uses a sphere of half the controller radius, placed at the leading
				// capsule offset and pushed outward by radius − hitRad. Forward motion uses offset
				// 1 with +z, reverse uses offset 0 with −z. With radius 1 the sphere has radius
				// 0.5 and is shifted 0.5, so its leading edge matches the capsule's.
				var forthRange = Car.CharaControllerOffsets[ 0 ];
				forthRange.z -= Car.CharaControllerRadius - hitRad;

				if( isMoveFront )
				{
					forthRange     = Car.CharaControllerOffsets[ 1 ];
					forthRange.z  += Car.CharaControllerRadius - hitRad;
				}

				forthRange  = MathEx.multiply( CarObj.Transform.WorldMatrix, forthRange );

				var hitResult2 = new CollisionSystem.HitResult();
				// A sphere hit always counts as a crash, and both corner rays are then skipped.
				// adjustLength = hitRad stops the sphere's centre hitRad short of the hit point.
				if( SingletonBehavior< CollisionSystem >.Instance.castSphere(
					hitRad, forthRange,
					forthRange + redesireMoveVecDelta,
					ref hitResult2,
					CollisionSystem.Filter.TerrainCheckDefault, false ) )
				{
					wallHit = true;
					adjustMoveVec(
						hitResult2.Position, redesireMoveVecDelta, isInvalidMoveVec, forthRange,
						ref moveVecDir, ref moveVecLength, hitRad );
				}

				// 壁接触方向
				var isHitLeftWall  = false;
				var isHitRightWall = false;

				if( !wallHit )
				{
					// A right-corner hit is a crash only when isObtuseAngleHit accepts the wall
					// normal; otherwise it is a graze that only sets the side flags.
					if( SingletonBehavior< CollisionSystem >.Instance.castRay(
						holeHitRPos, rightFrontWorldPos + redesireMoveVecDelta,
						ref rhitResult, CollisionSystem.Filter.TerrainCheckDefault, false ) )
                    {
						// 右側が内輪なら
						if( isObtuseAngleHit( rhitResult.Normal, oldMoveVec, oldLength, false, isMoveFront ) ) { wallHit = true; }
						if( wallHit )
						{
							// めり込んでいるので座標の補正をする
							adjustMoveVec(
								rhitResult.Position, redesireMoveVecDelta, isInvalidMoveVec,
								rightFrontWorldPos, ref moveVecDir, ref moveVecLength );
                        }

						isHitRightWall = true;
						// IsRightSideHit persists across frames and blocks negative steering until
						// a side ray stops finding the wall or a crash clears it.
						IsRightSideHit = true;
					}
					else if( IsRightSideHit )
					{
						// While the flag is set, a 0.1-long ray from the right corner toward its
						// side tests whether the wall is still there; if not, the flag is cleared.
						var inRightSideHit = SingletonBehavior< CollisionSystem >.Instance.castRay(
							rightFrontWorldPos, rightFrontWorldPos + hitPos_S_R,
							CollisionSystem.Filter.TerrainCheckDefault, false );

						if( !inRightSideHit ) { IsRightSideHit = false; }
					}

					if( SingletonBehavior< CollisionSystem >.Instance.castRay(
						holeHitLPos, leftFrontWorldPos + redesireMoveVecDelta,
						ref hitResult, CollisionSystem.Filter.TerrainCheckDefault, false ) )
					{
						// 既に右側で接触しているかどうかの判定と、
						// 左側が内輪であれば接触してると判定する
						if( isHitRightWall || isObtuseAngleHit( hitResult.Normal, oldMoveVec, oldLength, true, isMoveFront ) ) { wallHit = true; }

						if( wallHit )
						{
							// The right clip runs first; adjustMoveVec only ever shortens, so the
							// final length is the smaller of the two clips.
							if( isHitRightWall ) 
							{
								// 左側と右側で接触した場合を先に右側の座標補正をかける
								// ( こっちは補正し続けてるとだんだん移動量がなくなるため
								//   先に補正をかける)
								adjustMoveVec(
									rhitResult.Position, redesireMoveVecDelta, isInvalidMoveVec,
									rightFrontWorldPos, ref moveVecDir, ref moveVecLength );
							}

							// めり込んでいるので座標の補正をする
							adjustMoveVec(
								hitResult.Position, redesireMoveVecDelta, isInvalidMoveVec,
								leftFrontWorldPos, ref moveVecDir, ref moveVecLength );
                        }

						// The left-side flag mirrors the right one and blocks positive steering on
						// later frames.
						isHitLeftWall = true;
						IsLeftSideHit = true;
					}
					else if( IsLeftSideHit )
					{
						var inLeftSideHit = SingletonBehavior< CollisionSystem >.Instance.castRay(
							leftFrontWorldPos, leftFrontWorldPos + hitPos_S_L,
							CollisionSystem.Filter.TerrainCheckDefault, false );

						if( !inLeftSideHit ) { IsLeftSideHit = false; }
					}
				}

				// レイで判定してめり込んでいたら左右判定を行う
				
				// 角度の調整量
				var angleAdjust = 0.0f;
				var localOffset = vec3.Zero;

				// Exactly one corner grazing a wall, with no crash, turns the car along the wall
				// and slides the move off it.
				if( !wallHit && isHitLeftWall != isHitRightWall )
				{
					// めり込んで判定した接触場所の壁の法線、接触位置を取得する
					var normal       = hitResult.Normal;
					var hitPos       = hitResult.Position;
					var worldOffset  = leftFrontWorldPos;
					     localOffset = hitPos_FL;

					var hitStartPos  = holeHitLPos;

					if( isHitRightWall )
					{
						normal       = rhitResult.Normal;
						hitPos       = rhitResult.Position;
						worldOffset  = rightFrontWorldPos;
						localOffset  = hitPos_FR;
						hitStartPos  = holeHitRPos;
					}

					// 下方向への法線を使うと上を向いた地面との判定になるので、
					// 水平方向の値にしておく
					normal.y = 0.0f;
					// n2 is the horizontal wall normal (y was zeroed above); n1 is the unclipped
					// move direction.
					var n2   = MathEx.normalize( normal );
					var n1   = MathEx.normalize( oldMoveVec );

					// The turn is AngleAdjustRotationOnHitWall degrees per second times frame
					// time. Its sign follows the normalised difference between the XZ headings of
					// the normal and the move.
					angleAdjust = Car.AngleAdjustRotationOnHitWall * Application.ElapsedSecond;

					// 法線の指してる方向からみて、進行方向からみて左右どっちにいるかで
					// 補正する角度の向きが違う
					var n1v2Angle = MathEx.xzAngleDeg( n2 ) - MathEx.xzAngleDeg( n1 );
					n1v2Angle     = MathEx.normalizeDeg( n1v2Angle );

					if( n1v2Angle < 0.0f ) { angleAdjust = -angleAdjust; }

					var toHitPosVec = hitPos - worldOffset;

					// If the hit lies nearer than the full move, part of the move along the normal
					// is removed in proportion to the penetration. With oldLength 1 and the hit at
					// 0.25 the ratio is 0.75, so 0.75 × dot along n2 is subtracted.
					if( MathEx.lengthSq( toHitPosVec ) < ( oldLength * oldLength ) )
					{
						// 法線と反対ベクトルとの角度にめり込む距離を乗算して移動
						// 即時位置調整の処理を入れる
						var dot = via.vector.dot( n2, oldMoveVec );

						moveVecLength    = MathEx.length( toHitPosVec );
						var allContRatio = moveVecLength / oldLength;
						var sumRatio     = MathEx.clamp01( 1.0f - allContRatio );

						moveVecDir -= ( n2 * ( dot * sumRatio ) );

						// 位置を調整して補正した結果法線方向が逆向きになってないかどうかを判定する
						var checkResult = new CollisionSystem.HitResult();
						// The slid move is checked again from the same ray start. If the new hit
						// passes isObtuseAngleHit, it becomes a crash, the turn is cancelled and
						// the move is clipped.
						if( SingletonBehavior< CollisionSystem >.Instance.castRay(
							hitStartPos, worldOffset + moveVecDir,
							ref checkResult, CollisionSystem.Filter.TerrainCheckDefault, false ) )
                        {
							if( isObtuseAngleHit( checkResult.Normal, moveVecDir, MathEx.length( moveVecDir ), isHitLeftWall, isMoveFront ) )
							{
								// 法線が逆向きであれば最初の判定は何かと他のものと渾然一体してたと判定して終了
								wallHit = true;

								angleAdjust = 0.0f;
								adjustMoveVec(
									checkResult.Position, moveVecDir, isInvalidMoveVec,
									worldOffset, ref moveVecDir, ref moveVecLength );
							}
						}
					}
				}

				// Position is applied before any rotation; Car.MoveVec receives the final,
				// possibly clipped, displacement.
				CarObj.Transform.Position += moveVecDir;

				Car.MoveVec = moveVecDir;

				/*----------- 以下角度の計算をする -----------*/

				// 回転軸を決める
				var rotPos  = MathEx.multiply( CarObj.Transform.WorldMatrix, localOffset );

				// 車のCharacterControllerうち進行方向より後ろにある４つのCapsuleの
				// 距離が一番少ない
				// 値の割合にする
				// めり込みを連続して判定してるいなら、車のオフセットの回転で判定する
				if( !MathEx.approximate( via.math.abs( angleAdjust ), 0.0f, 0.01f ) )
				{
					// 通常回転のために方向転換をする
					var rot  = quaternion.makeRotationAxis(
						vec3.AxisY, via.math.deg2rad( angleAdjust ) );

					// 微調整で移動することによって、四点の中の一個が一番数値が多い
					// となった時にHIT判定が起こってしまう
					// そのための補正になる
					float ratio = 1.0f;
					// For each capsule offset, a sphere is swept from its world point to where the
					// planned turn about rotPos would carry it. ratio becomes the smallest value
					// of (distance along the sweep to the hit − radius) / sweep length.
					foreach( var offset in Car.CharaControllerOffsets )
					{
						var localPos = MathEx.multiply( CarObj.Transform.WorldMatrix, offset );
						var local    = localPos - rotPos;

						var rot_l    = MathEx.multiplyNormal( rot, local );
						var rLocal_l = rotPos + rot_l;

						var dist     = MathEx.length( rLocal_l - localPos );

						var sphereResult = new CollisionSystem.HitResult();
						if( SingletonBehavior< CollisionSystem >.Instance.castSphere(
							Car.CharaControllerRadius, localPos, rLocal_l,
							ref sphereResult, CollisionSystem.Filter.TerrainCheckDefault, false ) )
                        {
							var v           = rLocal_l - localPos;
							var dir         = MathEx.normalize( v );

							var startToHit  = sphereResult.Position - localPos;

							var dot         = via.vector.dot( startToHit, dir );

							// With dot 1.2, radius 1 and dist 0.5 the value is 0.4, so only 40% of
							// the turn is applied; a negative value clamps to 0 and cancels the
							// turn.
							var diff        = ( dot - Car.CharaControllerRadius ) / dist;

							ratio           = Math.Min( diff, ratio );
						}
					}

					// A ratio of 1 means no capsule hit anything, so the full turn is kept and rot
					// needs no rebuild.
					ratio = MathEx.clamp01( ratio );
					if( ratio < 1.0f )
					{
						angleAdjust *= ratio;

						// もう一度方向転換
						rot  = quaternion.makeRotationAxis(
							vec3.AxisY, via.math.deg2rad( angleAdjust ) );
					}

					// The rotation is pre-multiplied, so it turns the car about the world Y axis.
					CarObj.Transform.Rotation =
						rot * CarObj.Transform.Rotation;

					// 回転後のローカル座標を求める
					// 計算後の座標がずれてるので回転後のずれ量をめり込んだ時の距離から
					// 引いて調整する
					var rotLocalFrontPos  = MathEx.multiply( CarObj.Transform.WorldMatrix,
						localOffset );

					// frontOffset is the grazing corner's world position after the turn minus its
					// position before. Subtracting it from the car position keeps that corner
					// still, so the car pivots about the corner instead of its origin.
					var frontOffset       = rotLocalFrontPos - rotPos;

					// Ｚ方向後方のCapsuleとのめり込みが時間がたつにつれ大きくなり、
					// 数秒後に停止する現象修正のために
					// めり込んでた時のＸ、Ｚの座標情報と回転した後の座標情報を足しこんで修正をする
					CarObj.Transform.Position =
						CarObj.Transform.Position - frontOffset;
				}
				else if( oldLength > 0.0f )
				{
					// Without a wall turn, the heading follows the arc, scaled by the share of the
					// move that survived clipping; an 11.46° arc with half the length kept turns
					// 5.73°. A straight move has moveVecDelta 0 and does not rotate.
					var rate    = moveVecLength / oldLength;
					var rot     = quaternion.makeRotationAxis(
						vec3.AxisY, via.math.deg2rad( moveVecDelta * rate ) );
					CarObj.Transform.Rotation =
						rot * CarObj.Transform.Rotation;
				}

				if( wallHit )
				{
					// A crash clears both side flags, so steering is not blocked on the next
					// frame.
					IsLeftSideHit  = false;
					IsRightSideHit = false;
				}

				if( wallHit )
					{ return WallHitStatus.Crash; }

				if( isHitLeftWall || isHitRightWall )
					{ return WallHitStatus.Hit; }

                return WallHitStatus.None;
			}

			/// <summary>
			/// ドリフトの更新
			/// </summary>
			protected void updateDrift()
			{
				// With IsUpdateDriftRotationSpeedOnTechnique set, the stored drift speed is not
				// integrated but is still applied below.
				if( Car.IsUpdateCoordOnTechnique ) return;

				if( !Car.IsUpdateDriftRotationSpeedOnTechnique )
				{
					// ドリフト中の最低速度のスピードがついているか
					if( Car.RearWheels.isSpinning )
					{
						// 曲がっている場合は加速度に旋回する速度を入れる
						float addVelocity = 0.0f;

						// Centrifugal term v² / r × rate takes the sign of the steering. Speed 10,
						// radius 5 and rate 0.1 give 2.
						if( via.math.abs( Car.SteeringAngle ) > 0.0f )
						{
							// 旋回の半径
							var radius = via.math.abs(
								Car.WheelBase / via.math.sin(
								via.math.deg2rad( Car.SteeringAngle ) ) );

							//遠心力の加速度
							addVelocity = Car.DriveSpeed * Car.DriveSpeed
										/ radius * Car.CentrifugalForceRate;

							if( Car.SteeringAngle < 0.0f )
								{ addVelocity = -addVelocity; }
						}

						//回転で横滑りするときの加速度
						var addDriftVelocity =
							-Car.FrictionOnDrift -
							Car.ResistRotationOnDrift *
							via.math.abs( Car.DriftRotationSpeed );

						// The drift term always opposes the current rotation, with magnitude
						// FrictionOnDrift + ResistRotationOnDrift × |DriftRotationSpeed|.
						if( Car.DriftRotationSpeed < 0.0f )
							{ addDriftVelocity = -addDriftVelocity; }

						var imposedVelocity = addVelocity + addDriftVelocity;
						// When the net acceleration points against the steering term, any step
						// that would reach or pass zero stops the rotation and returns without
						// yawing. Speed 5, net −100 and 0.1 s give −5, the product is ≤ 0, so the
						// speed becomes 0.
						if( addVelocity * imposedVelocity < 0.0f )
						{
							// センターを通り越した時
							var result =
								Car.DriftRotationSpeed + imposedVelocity *
								Application.ElapsedSecond;

							if( result * Car.DriftRotationSpeed <= 0.0f )
							{
								// 横向き完了したか
								Car.DriftRotationSpeed = 0.0f;
								return;
							}
							else
							{
								Car.DriftRotationSpeed = result;
							}
						}
						else
						{
							Car.DriftRotationSpeed +=
								imposedVelocity * Application.ElapsedSecond;
						}
						
					}
					else
					{
						// Without rear-wheel spin the drift rotation is cleared and the car is not
						// turned this frame.
						Car.DriftRotationSpeed = 0;
						return;
					}
				}
				
				// rot is in degrees for this frame and is converted to radians when it is added to
				// the yaw.
				var rot = Car.DriftRotationSpeed * Application.ElapsedSecond;

				//車の回転対象のボーンのローカル座標から、ワールド座標に変換する
				var wheelPosFront = Car.WheelFrontLeft.Position;
				if( Car.DriftRotationSpeed < 0.0f )
					{ wheelPosFront = Car.WheelFrontRight.Position; }

				// The pivot is a blend of a front wheel (the right one for negative rotation) and
				// the RotationPointOffset world point, flattened to the car's height.
				var target1 = MathEx.multiply( CarObj.Transform.WorldMatrix, RotationPointOffset );

				//元の座標と、中心を引いてオフセットを求める
				var offset1 = via.vector.lerp(
							  wheelPosFront, target1, Car.RatioRotationOffset ); //補正したい半径分ずらす

				offset1.y = CarObj.Transform.Position.y;

				//車の向きを変え、変わった分の座標を移動する
				var euler = CarObj.Transform.EulerAngle;
				// After the yaw changes, the pivot is rebuilt from the new positions and the car
				// is shifted by the old pivot minus the new one, so the pivot stays in place.
				euler.y += via.math.deg2rad( rot );
				CarObj.Transform.EulerAngle = euler;

				//補正したい位置のワールド座標を求めて、移動量を求める
				var wheelPosFrontLocalPos = Car.WheelFrontLeft.Position;
				if( Car.DriftRotationSpeed < 0.0f )
					{ wheelPosFrontLocalPos = Car.WheelFrontRight.Position; }
				wheelPosFrontLocalPos.y = CarObj.Transform.Position.y;

				var target2 =  MathEx.multiply( CarObj.Transform.WorldMatrix, RotationPointOffset );

				//元の座標と、中心を引いてオフセットを求める
				var offset2 = via.vector.lerp( wheelPosFrontLocalPos, target2, Car.RatioRotationOffset ); //補正したい半径分ずらす

				offset2.y = CarObj.Transform.Position.y;

				//元のかかる位置との座標の差分求める
				var distOffset = offset1 - offset2;
				//位置の補正をかける
				CarObj.Transform.Position += distOffset;

				// Body roll is proportional to drift speed: 100 degrees per second gives 2.
				Car.WheelSpinBodyRoll = Car.DriftRotationSpeed / 50.0f;
			}

			/// <summary>
			/// 壁接触時のエフェクト等を出す
			/// </summary>
			protected void generateWallHitEffect( Boolean isPlayer )
            {
				// Two sound trigger IDs are used, and a different pair is chosen when isPlayer is
				// false.
				uint triggerCrashBackWall = 332071607;
				uint triggerCrashFrontWall = 1008616749;

				if (!isPlayer)
                {
					triggerCrashBackWall = 1607206047;
					triggerCrashFrontWall = 313203614;
				}

				//壁に車が当たったファンクション
				//壁に当たった場所を車が後進してる場合は車の後方
				//車が停止もしくは前進してる場合は車の前方にエフェクトを出す
				if (Car.ObjEffMgr != null)
				{
					var effPos = new vec3();
					var worldHitPos = new vec3();

					// The effect goes at the midpoint of the front corners when moving forward,
					// and at the rear midpoint at zero or negative speed. The local point is
					// passed with CarObj; its world-space version goes to the positioned sound
					// trigger.
					if (Car.DriveSpeed > 0)
					{
						effPos = ( LeftFrontOffset + RightFrontOffset ) * 0.5f;
						worldHitPos = MathEx.multiply( CarObj.Transform.WorldMatrix, effPos );
					}
					else
					{
						effPos = ( LeftBackOffset + RightBackOffset ) * 0.5f;
						worldHitPos = MathEx.multiply( CarObj.Transform.WorldMatrix, effPos );
					}

					Car.ObjEffMgr.requestEffect(
						CarEffect.Crash,
						effPos,
						Quaternion.Identity,
						CarObj, null );

					//壁に当たった際の音
					Car.Wwise.trigger(
						triggerCrashBackWall,
						worldHitPos );

					//壁に当たった際の音
					Car.Wwise.trigger( triggerCrashFrontWall );
				}

				//壁に当たった場合の演出処理
				if( Car.DriveSpeed >= Car.SpeedBreakBody )
				{
					// Body and windows break only at or above SpeedBreakBody in either direction,
					// so the caller has to run this before it zeroes DriveSpeed.
					Car.breakFrontBody();
					Car.breakAllFrontWindows();
				}
				else if( Car.DriveSpeed <= -Car.SpeedBreakBody )
				{
					Car.breakRearBody();
					Car.breakAllRearWindows();
				}
			}

			private void adjustMoveVec(
				vec3 hitPos, vec3 collisionCheckVec, bool isNeedSpace, vec3 startPos,
				ref vec3 moveVec, ref float moveVecLength,
				float adjustLength = 0.0f )
            {
				// Clip length is the distance from start to hit, minus adjustLength, minus the
				// margin when isNeedSpace, floored at 0. A hit at 0.8 with adjustLength 0.5 clips
				// a 0.6 move to 0.3. A shorter move keeps its own direction and length.
				var n = MathEx.normalize( collisionCheckVec );
				var l = MathEx.length( hitPos - startPos );
				l -= adjustLength;
				if( isNeedSpace ) { l -= MinDesiredMoveSpace; }
				l = via.math.max( l, 0.0f );

				if( moveVecLength > l )
				{
					moveVec       = n * l;
					moveVecLength = l;
				}
			}

			/// <summary>
			/// normalを参照して、moveVecの方向と比較して鈍角かを判定する
			///
			/// 真下か真上の場合は左右の判定ができないので必ず true が返る
			/// normalが鈍角か直角かの場合はmoveVecの方向が鈍角から直角かを判定する
			///
			/// isLeftSide が true の場合は左側で接触、
			/// false で右側で接触してるという指定になる
			/// 移動方向で左右判定のベクトルを外積で取るので、回転は逆になる
			/// </summary>
			private bool isObtuseAngleHit(
				vec3 normal, vec3 moveVec, float moveVecLength, bool isLeftSide, bool isMoveFront )
            {
				// Only the horizontal part of the normal matters; a vertical normal or a
				// zero-length move always counts as a crash.
				normal.y = 0.0f;
				if( MathEx.lengthSq( normal ) <= 0.0f || moveVecLength <= 0.0f )
					{ return true; }

				var n = MathEx.normalize( normal );
				var v = MathEx.normalize( moveVec );

				var dot = via.vector.dot( n, v );

				// The wall is treated as head-on when the move points into it within 45°, which is
				// a dot below about −0.707.
				if( dot < -via.math.cos( via.math.deg2rad( 45.0f ) ) )
					{ return true; }

				// Otherwise the sign of the cross product's y decides. The expected sign flips
				// between left and right contact, and again when reversing.
				var cross = via.vector.cross( v, n );
				if( isLeftSide && isMoveFront ||
					!isLeftSide && !isMoveFront )
				{
					return ( cross.y > 0.0f );
				}

				return ( cross.y < 0.0f );
			}

			/// <summary>
			/// Corner probes in car-local space: front probes at z 2.4, rear probes at about −2.53,
			/// left probes at positive x.
			/// </summary>
			protected static readonly vec3	LeftFrontOffset  = new vec3(  0.87019258546829f, 0.8601710200309753f, 2.4f );		//左前の座標オフセット
			protected static readonly vec3	RightFrontOffset = new vec3( -0.8701925873756409f, 0.8601710200309753f, 2.4f );		//右前の座標オフセット
			protected static readonly vec3	LeftBackOffset   = new vec3(  0.8701927065849304f, 0.8601710200309753f, -2.525728225708008f );		//左後の座標オフセット
			protected static readonly vec3	RightBackOffset  = new vec3( -0.8701927065849304f, 0.8601710200309753f, -2.525728225708008f );		//右後の座標オフセット
			/// <summary>
			/// Side probes are 0.1 long and are used only as directions from a corner to test
			/// whether a grazed wall is still there.
			/// </summary>
			protected static readonly vec3	LeftSideOffset   = new vec3(  0.1f, 0.0f,  0.0f );
			protected static readonly vec3	RightSideOffset  = new vec3( -0.1f, 0.0f,  0.0f );

			protected via.GameObject			CarObj     = null;
			protected CarInGarage								Car        = null;
			protected via.physics.RequestSetCollider    RequestSet = null;

			private bool								IsStarted      = false;
			/// <summary>
			/// The side flags survive between updatePosition calls and are reset only by start, a
			/// crash, or a side ray that finds nothing.
			/// </summary>
			private bool								IsLeftSideHit  = false;
			private bool								IsRightSideHit = false;
			/// <summary>
			/// Safety margin used when a move is shorter than this value and again when clipping
			/// that move.
			/// </summary>
			protected float								MinDesiredMoveSpace;
		}

        /// <summary>
        /// 静止
        /// </summary>
        class Idle : Action { }

        /// <summary>
        /// 一部共通となるプレイヤーが運転する処理
        /// </summary>
        class DrivedByPlayerBase : Action
        {
            /// <summary>
            /// 開始
            /// </summary>
            protected override void onStart()
            {
                base.onStart();
                // Commander is fetched only in onStart, so updateSteering relies on start having
                // run; Action.update guarantees that.
                Commander = CarObj.getComponent< CommandUpdater >();
            }

            /// <summary>
            /// ハンドル操作の更新する処理
            /// </summary>
            protected void updateSteering()
            {
                var steering  = Commander.getStickValue( CarCommand.Steering );
                // Target angle is the stick value times −MaxRotSpeedWithPl, so a stick value of 1
                // with a maximum of 30 aims for −30.
                var rotSpeed  = -steering * Car.MaxRotSpeedWithPl;

                var angleDist = rotSpeed - Car.SteeringAngle;
                var driveRate = Math.Abs(
                    Car.DriveSpeed ) / Car.DriveSpeedForSpeedMaxPlayerSteeringOnMove;
                // At or above DriveSpeedForSpeedMaxPlayerSteeringOnMove the moving steering speed
                // applies in full; at rest the idle one does. At half that speed, idle 60 and
                // moving 120 give 90.
                driveRate     = MathEx.clamp01( driveRate );

                var maxSteeringSpeed = via.math.lerp(
                    Car.SpeedMaxPlayerSteeringOnIdle,
                    Car.SpeedMaxPlayerSteeringOnMove, driveRate );

                var steeringRate =
                    via.math.abs( angleDist / Car.MaxRotSpeedWithPl );
                // steeringRate is the remaining gap as a share of the full range, clamped to 0..1;
                // it eases the steering speed between SpeedMinPlayerSteering and maxSteeringSpeed.
                steeringRate     = MathEx.clamp01( steeringRate );

                var addSteeringVel = via.curve.easeInOutSine(
                    Car.SpeedMinPlayerSteering,
                    maxSteeringSpeed, steeringRate );

                var adjustVel      = addSteeringVel * Application.ElapsedSecond;
                if( angleDist < 0.0f ) { adjustVel = -adjustVel; }

                // The step snaps to the target when it would overshoot, so the angle settles
                // exactly on the stick target.
                if( via.math.abs( angleDist ) < via.math.abs( adjustVel ) )
                {
                    // 角度の差がステアリングの回転する値より少ない場合は、ぴったり目標値にするように設定する
                    adjustVel = angleDist;
                }

                Car.SteeringAngle += adjustVel;

                // The final angle is kept within ±MaxRotSpeedWithPl.
                Car.SteeringAngle = via.math.clamp(
                    Car.SteeringAngle, -Car.MaxRotSpeedWithPl, Car.MaxRotSpeedWithPl );
            }

            protected CommandUpdater				Commander = null;
        }

        /// <summary>
        /// プレイヤーが運転する処理
        /// </summary>
        partial class DrivedByPlayer : DrivedByPlayerBase
        {
            /// <summary>
            /// 開始
            /// </summary>
            protected override void onStart()
            {
                base.onStart();

                // Each activation starts from rest with both crash locks cleared.
                Car.DriveSpeed          = 0.0f;

                IsDriveCrashedOnFront = false;
                IsDriveCrashedOnBack  = false;

                // プレイヤーは抜けられないようにしておく
                Car.setMovable( true );

                // カメラがまだ初期化が済んでいないので初期化座標と回転情報をセットする
                var player      = GameManager.getPlayer();

                PlayerOrder = player.getComponent( typeof( IPlayerOrder ) ) as IPlayerOrder;

                ObjEffMgr         = CarObj.getComponent< ObjectEffectManager >();

                // ライトをつける
                Car.setCarLights( true );

                // This flag makes updatePosition apply the blowout steering coefficients.
                Car.IsPlayerDriving = true;

                // Counts up over SecEnemyWearingThin; the onUpdate logic uses it to raise the
                // wearing-thin state.
                TimerEnemyWearingThin.set( Car.SecEnemyWearingThin, false, TinyTimer.Mode.Up );
                Car.setEnemyWearingThin( false );

                IsShakeCameraFromWallHit = false;
            }

            /// <summary>
            /// 移動アクションの更新
            /// </summary>
            protected override void onUpdate()
            {
                base.onUpdate();

                updateSteering();

                var oldDriveSpeed = Car.DriveSpeed;

                var isTriggerStart = false;

                // アクセル、ブレーキの更新
                if( Commander.isRequested( CarCommand.MoveFront ) )
                {
                    // A front crash lock blocks forward input until a move without a crash clears
                    // it.
                    if( !IsDriveCrashedOnFront && !Car.IsDrivingForbidden )
                    {
                        if (Car.IsGearDrive)
                        {
                            Car.DriveSpeed += Car.AccelWithPl * Car.AccelCoefByBlowout * Application.ElapsedSecond;

                            isTriggerStart = true;
                        }
                        else
                        {
                            // In reverse gear, forward input brakes a backward-moving car toward 0
                            // without passing it; at rest it only sets the gear-change FSM flag.
                            if (Car.DriveSpeed < 0.0f)
                            {
                                Car.DriveSpeed += Car.BrakeWithPl * Car.BrakeCoefByBlowout * Application.ElapsedSecond;
                                Car.DriveSpeed = via.math.min(Car.DriveSpeed, 0.0f);

                                isTriggerStart = true;
                            }
                            else
                            {
                                GameManager.setFsmGlobalBoolValue(CarInGarage.GlobalVariables.c03_1_ChangeGear, true);
                            }
                        }
                    }
                }
                else if( Commander.isRequested( CarCommand.MoveReverse ) )
                {
                    if( !IsDriveCrashedOnBack && !Car.IsDrivingForbidden )
                    {
                        if( Car.IsGearDrive )
                        {
                            // In drive gear, reverse input brakes a forward-moving car down to 0;
                            // at rest it sets the gear-change flag instead.
                            if (0.0f < Car.DriveSpeed)
                            {
                                Car.DriveSpeed -= Car.BrakeWithPl * Car.BrakeCoefByBlowout * Application.ElapsedSecond;
                                Car.DriveSpeed = via.math.max(Car.DriveSpeed, 0.0f);

                                isTriggerStart = true;
                            }
                            else
                            {
                                GameManager.setFsmGlobalBoolValue(CarInGarage.GlobalVariables.c03_1_ChangeGear, true);
                            }
                        }
                        else
                        {
                            Car.DriveSpeed -= Car.AccelWithPl * Car.AccelCoefByBlowout * Application.ElapsedSecond;

                            isTriggerStart = true;
                        }
                    }
                }
                else
                {
                    // With no input the speed decays toward 0 at the acceleration rate and is
                    // clamped so it never changes sign; at 0 it stays 0.
                    if( Car.DriveSpeed > 0.0f )
                    {
                        Car.DriveSpeed -= Car.AccelWithPl * Car.AccelCoefByBlowout * Application.ElapsedSecond;
                        Car.DriveSpeed  = via.math.max( 0.0f, Car.DriveSpeed );
                    }
                    else
                    {
                        Car.DriveSpeed += Car.AccelWithPl * Car.AccelCoefByBlowout * Application.ElapsedSecond;
                        Car.DriveSpeed  = via.math.min( 0.0f, Car.DriveSpeed );
                    }
                }

                // Entered when the speed reaches or crosses zero. Starting from rest with input
                // plays one sound; leaving a nonzero speed plays the other, so braking to exactly
                // 0 plays both.
                if( oldDriveSpeed * Car.DriveSpeed <= 0.0f  )
                {
                    // 符号が違ってたら音を入れ替え
                    if( isTriggerStart )
                    {
                        // 初期速度が0で今回の速度が動いてたら
                        Car.Wwise.trigger( 320901153 );
                    }

                    if( oldDriveSpeed != 0.0f )
                    {
                        // 前回動いてる状態から停止もしくは逆向きに移行した
                        Car.Wwise.trigger( 1008616749 );
                    }
                }

                // 車体のしぶきをあげる
                if (Car.SlipSpeedByBlowout < Car.DriveSpeed)
                {
                    // Above SlipSpeedByBlowout and beyond 10° of steering, the car yaws 50 degrees
                    // per second toward the steering side. The RotationPointOffset point is put
                    // back where it was, so the car pivots about it.
                    if( 10.0f < via.math.abs( Car.SteeringAngle ) )
                    {
                        var steeringRad =
                            ( Car.SteeringAngle < 0.0f ?
                                -50.0f : 50.0f ) * Application.ElapsedSecond;

                        // 中心点を求める
                        var localRotPos = MathEx.multiply( CarObj.Transform.WorldMatrix, RotationPointOffset );

                        //車の向きを変える
                        var euler       = CarObj.Transform.EulerAngle;
                        euler.y         += via.math.deg2rad( steeringRad );
                        CarObj.Transform.EulerAngle = euler;

                        //中心点から元の中心点にもどす
                        var rotPos      = MathEx.multiply( CarObj.Transform.WorldMatrix, RotationPointOffset );

                        var diffVec     = localRotPos - rotPos;

                        CarObj.Transform.Position += diffVec;
                    }
                }

                // Only a moving car is moved and collision-tested; a stopped car just clears the
                // wall-contact shake.
                if( Car.DriveSpeed != 0.0f )
                {
                    // 壁にぶつかったかどうかと車がめり込んでるかどうかの判定をして、
                    // 位置の更新をする
                    var crashed = updatePosition();

                    if( crashed == WallHitStatus.Crash )
                    {
						IsShakeCameraFromWallHit = false;

                        // カメラシェイクをかける
                        PlayerOrder.playShakeCamera( PlayerDefine.ExternalShakeType.Large );

                        // 壁に当たったエフェクト等を作成する
                        generateWallHitEffect( true );

                        // The speed sign is read here, and by generateWallHitEffect above, before
                        // it is zeroed. The lock then blocks input in that direction.
                        if( Car.DriveSpeed > 0.0f ) { IsDriveCrashedOnFront = true; }
                        else                        { IsDriveCrashedOnBack  = true; }

                        Car.DriveSpeed = 0.0f;

                        // 壁に衝突した場合のバイブレーション
                        if ( SingletonBehavior< VibrationManager >.Instance != null )
                        {
                            SingletonBehavior< VibrationManager >.Instance.requestVibrationL( Car.SecVibrationOnCrash);
                        }
                    }
                    else
                    {
                        // 反対向いたらぶつかり判定は解除
                        IsDriveCrashedOnBack  = false;
                        // Any move without a crash releases both locks.
                        IsDriveCrashedOnFront = false;

                        if( Car.VibrationByBlowout ||
                            crashed == WallHitStatus.Hit )
                        {
                            // バイブレーションが来ており、壁に当たっていたら何も来ていない状態にしておく
                            if ( SingletonBehavior< VibrationManager >.Instance != null )
                            {
                                SingletonBehavior< VibrationManager >.Instance.requestVibrationS( 0.0f );
                            }
                        }

                        // 壁に接触してたら画面揺れ開始。
                        // 接触してなければ画面揺れを終了する。
                        if( crashed == WallHitStatus.Hit )
						{
							// The looping shake starts once per continuous contact;
							// clearShakeCameraFromWallHit runs when contact ends.
							if( !IsShakeCameraFromWallHit )
							{
								IsShakeCameraFromWallHit = true;
								PlayerOrder.playShakeCamera( PlayerDefine.ExternalShakeType.LargeLoop );
							}
						}
                        else
                        {
							clearShakeCameraFromWallHit();
						}
                    }
                }
                else
                {
					clearShakeCameraFromWallHit();
                }

                //ボスの体当たり判定(攻撃スピードを超えたら当たり判定出来るように作る)

                // 前後の判定はバラバラの処理にする
                if( Car.DriveSpeed >= Car.AttackSpeed )
				{
					Car.IsAimEnemyFront = true;

					if( !Car.IsHitEnemy )
					{
						requestCollision( CollisionID.AttackEnemyInForwardMove );
						requestCollision( CollisionID.PressInForwardMove );
					}
					else
					{
						requestCollision( CollisionID.AttackOnlyPropsInForwardMove );
						requestCollision( CollisionID.PressNormal );
					}
				}
                else if( Car.DriveSpeed <= -Car.AttackSpeed )
                {
					Car.IsAimEnemyFront = false;

					if( !Car.IsHitEnemy )
					{
						requestCollision( CollisionID.AttackEnemyInReverseMove );
						requestCollision( CollisionID.PressInReverseMove );
					}
					else
					{
						requestCollision( CollisionID.AttackOnlyPropsInReverseMove );
						requestCollision( CollisionID.PressNormal );
					}
				}
				else
				{
					// Below AttackSpeed both ways the enemy hit state is dropped and only the
					// normal press layer is requested.
					Car.IsHitEnemy = false;

					requestCollision( CollisionID.PressNormal );
                }

				// 事前にあったてた相手から押されてる状態かどうかを判定する
				// 
				// 攻撃状態も戻し状態も抜けてるかどうか
				// もしくは発生した時に相手が押されてる状態
				if( !Car.IsHitEnemy && via.math.abs( Car.DriveSpeed ) < Car.SpeedForEnemyWearingThin )
                {
					// 攻撃状態が解除されてるのも現在カウントが進んでいて
					// EnemyWearingThinのフラグが立ってなければ
					if( !Car.IsEnemyWearingThin && TimerEnemyWearingThin.checkUpdate( false ) )
                    {
						Car.setEnemyWearingThin( true );
                    }
                }
                else
                {
					TimerEnemyWearingThin.reset();
                    if( Car.IsEnemyWearingThin )
						{ Car.setEnemyWearingThin( false ); }
				}

				// 相手と体当たりした
				if( Car.IsHitEnemy )
				{
					// 争い中の体当たりを解除する処理
					// 起こる場合
					// スピードが減ったときにアタっけんスピードの設定を下回るか
					// ドライブ中に戻りの挙動に移行したら解除する処理
					if( via.math.abs( Car.DriveSpeed ) < Car.AttackSpeed ||
						Car.DriveSpeed * Car.SpeedOnHitEnemy < 0.0f )
					{
						Car.IsHitEnemy = false;
					}
				}
            }

            /// <summary>
            /// 終了
            /// </summary>
            protected override void onEnd()
            {
                // Clearing IsPlayerDriving stops blowout steering in updatePosition, and the
                // gear-change flag is reset so it does not outlive this action.
                base.onEnd();
                Car.IsPlayerDriving     = false;
                GameManager.setFsmGlobalBoolValue(CarInGarage.GlobalVariables.c03_1_ChangeGear, false);

                clearShakeCameraFromWallHit();
            }

            /// <summary>
            /// Set by a crash in the direction of travel; blocks input in that direction until a
            /// move without a crash.
            /// </summary>
            private bool                    IsDriveCrashedOnFront    = false;
            private bool                    IsDriveCrashedOnBack     = false;
            private IPlayerOrder            PlayerOrder              = null;
            private ObjectEffectManager     ObjEffMgr                = null;
            /// <summary>
            /// Tracks whether the looping wall-contact shake is running, so it starts only once per
            /// contact.
            /// </summary>
            private bool                    IsShakeCameraFromWallHit = false;
        }
	}
}
