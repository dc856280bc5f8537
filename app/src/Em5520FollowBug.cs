/*
 * Controls one member of a swarm that hovers around an Em5520, through a state machine in each
 * instance. The group updater calls updateProcess every frame with the owning Em5520Think, its
 * current directive and a base position, and updateProcess branches on MyState; lateUpdateProcess
 * then copies joint matrices from another object. In Normal and Return the bug chases an orbit
 * point built from random spherical angles and a distance around the base position. Attack flies
 * to the target's head, Gather and Suspend follow a Hermite curve stored through
 * setHermiteCurveParam, and Dead sinks and hides. setupFollowParamater randomizes the orbit and
 * resets the state.
 */
using System;
using via;
using via.motion;
using via.render;

namespace app
{
	public class Em5520FollowBug : DoomsBehavior
	{
		public enum State
		{
			Normal,		//通常		追従してくる
			Attack,		//攻撃		突っ込む
			Return,		//帰り		戻る
			Damage,		//ダメージ	跳ねて去り
			Dead,		//死	消えちゃう
			Born,		//出現			下から出てくる演出用
			Gather,		//集合			その場に集まる用
			Leave,		//離脱					帰っていくときに使用
			Suspend,	//暴走時用		遠い位置に行こうとする。
		};

		public static readonly float FollowSpeedBase = 1.5f;

		/// <summary>
		/// Units per second along TargetDir in FollowMove; updateFollowPos eases it every frame,
		/// and resetAll restores FollowSpeedBase.
		/// </summary>
		public float FollowSpeed = FollowSpeedBase;
		public State MyState;
		/// <summary>
		/// The point the bug heads for. It is recomputed every Normal, Return and Leave frame from
		/// the orbit, stays fixed during Born, and is set near the target's head during Attack.
		/// </summary>
		public vec3 MyFollowPos;
		public Quaternion MyFollowRot;
		public vec3 TargetDir;

		/// <summary>
		/// Started in doStart to count up VanishTime (0.1 s); DeadMove hides the bug once
		/// checkUpdate returns true.
		/// </summary>
		TinyTimer VanishTimer = new TinyTimer();

		float VanishTime = 0.1f;

		float LarpRate;
		bool IsAttack;
		bool IsFollow;

		via.motion.Motion Motion;
		MotionManager MotManager;

		/// <summary>
		/// When this is null, FollowCurveMove reports completion at once without moving the bug.
		/// </summary>
		Em5520FollowBug.HermiteCurveParam CurveParam;

		//使用制御用のパラメータ-------------
		public float CurrentDist;
		/// <summary>
		/// CurrentDist eases toward TargetDist; once they are within 0.05 of each other, the parent
		/// supplies a new TargetDist.
		/// </summary>
		public float TargetDist;

		/// <summary>
		/// Spherical angles of the orbit point. Only XAngleRad advances, by AngleRotSpeed radians
		/// per second.
		/// </summary>
		public float YAngleRad;
		public float XAngleRad;
		public float AngleRotSpeed;

		public vec3 CenterOffsetPos;
		public vec3 AttackOffset;
		//-----------------------------------

		protected override void doAwake()
		{
			base.doAwake();
		}

		protected override void doStart()
		{
			base.doStart();

			Motion = GameObject.getComponent<via.motion.Motion>();
			MotManager = GameObject.getComponent<MotionManager>();

			setBasicMotion();

			//ゆらゆら大量に居るゴミは0f~ 10fまでのランダムにしておく
			LarpRate = Util.getRandI( 0, 10 );

			VanishTimer.set( VanishTime, false, TinyTimer.Mode.Up );
		}

		/// <summary>
		/// Undoes what DeadMove and the Attack state leave behind: visibility, updating, the attack
		/// and follow latches, the state and the speed.
		/// </summary>
		public void resetAll()
		{
			setBasicMotion();

			IsAttack = false;
			IsFollow = false;

			//ゆらゆら大量に居るゴミは0f~ 10fまでのランダムにしておく
			LarpRate = Util.getRandI( 0, 10 );

			MyState = State.Normal;

			GameObject.DrawSelf = true;
			GameObject.UpdateSelf = true;

			FollowSpeed = FollowSpeedBase;
		}


		//消えるまで下降
		public void DeadMove()
		{
			float vanishSpeed = 1.0f;
			// Sinks at 1 unit per second, about 0.017 per frame at 60 fps.
			GameObject.Transform.Position += -vec3.AxisY * Application.ElapsedSecond * vanishSpeed;

			// Once drawing is off, the group's update skips this bug, because it tests DrawSelf.
			if( VanishTimer.checkUpdate( true ) )
			{
				GameObject.DrawSelf = false;
				GameObject.UpdateSelf = false;
			}
		}


		/// <summary>アタック時の動き</summary>
		public void AttackMove()
		{
			// Position and rotation each close 5 × elapsed of the remaining gap, about 8% per
			// frame at 1/60 s. From 0.2 s upward the rate clamps to 1 and the bug snaps to the
			// target.
			float attackLerpRate = MathEx.clamp01( Application.ElapsedSecond * 5.0f );

			GameObject.Transform.Position = vector.lerp( GameObject.Transform.Position, MyFollowPos, attackLerpRate );
			GameObject.Transform.Rotation = quaternion.slerp( GameObject.Transform.Rotation, MyFollowRot, attackLerpRate );

			//ある程度標的位置に近づいたら攻撃に変更する
			if( MathEx.distanceSq( GameObject.Transform.Position, MyFollowPos ) < MathEx.sq( 0.1f ) )
			{
				// Inside 0.1 units, the first frame starts the attack motion. Later frames wait
				// for motion layer 0 to end before switching to Return; without a MotionManager
				// the switch happens on the next close frame.
				if( !IsAttack )
				{
					IsAttack = true;
					//モーションの切り替え
					setAttackMotion();
				}
				else if( MotManager )
				{
					if( MotManager.isMotionEnd( 0 ) )
					{
						MyState = State.Return;
						IsAttack = false;
						//モーションの切り替え
						setBasicMotion();
					}
				}
				else
				{
					IsAttack = false;
					MyState = State.Return;
				}
			}
		}

		/// <summary>
		/// IsFollow latches so the basic motion is set only once per return. Within 0.5 units of
		/// MyFollowPos the bug goes back to Normal and the latch clears for the next return.
		/// </summary>
		public void FollowReturnMove()
		{
			if( !IsFollow )
			{
				IsFollow = true;
				//モーションの切り替え
				setBasicMotion();
			}

			FollowMove();

			//自分の基点位置から多少離れたら終わり
			if( MathEx.distanceSq( GameObject.Transform.Position, MyFollowPos ) < MathEx.sq( 0.5f ) )
			{
				MyState = State.Normal;
				IsFollow = false;
			}
		}

		public void FollowMoveNormal()
		{
			FollowMove();
		}


		public void setHermiteCurveParam( HermiteCurveParam param )
		{
			CurveParam = param;
		}

		/// <summary>
		/// Places the bug directly on the curve point, turns it toward that point, and returns true
		/// on the call where the curve time reaches its end.
		/// </summary>
		public bool FollowCurveMove()
		{
			bool isComplete = false;
			if( CurveParam != null )
			{
				//ベジェ曲線の動き
				vec3 curveTargetPos = CurveParam.updateCurvePos(ref isComplete);
				vec3 curveTargetDir = MathEx.normalize( curveTargetPos - GameObject.Transform.Position );

				//方向の転換
				updateRotate( curveTargetDir );

				GameObject.Transform.Position = curveTargetPos;
			}
			else
			{
				isComplete = true;
			}
			return isComplete;
		}

		/// <summary>
		/// A straight step: TargetDir (1,0,0) at speed 2 over 0.5 s moves the bug 1 unit along X.
		/// Callers normalize TargetDir, so FollowSpeed is the actual speed.
		/// </summary>
		void FollowMove()
		{
			//positionの更新
			GameObject.Transform.Position += ( TargetDir * FollowSpeed * Application.ElapsedSecond );
			updateRotate( TargetDir );
		}


		/// <summary>
		/// Only yaw is used: the XZ heading angle becomes a rotation about the object's current up
		/// axis, approached at 3 × elapsed per frame, clamped to 1.
		/// </summary>
		void updateRotate( vec3 targetDir )
		{
			//ターゲットを取得して向きを調整
			float radian = MathEx.xzAngleRad( targetDir );
			//全部平面に落とし込む
			Quaternion test = quaternion.makeRotationAxis( GameObject.Transform.AxisY, radian );

			float lerp = MathEx.clamp01( (3 * Application.ElapsedSecond) );

			GameObject.Transform.Rotation = quaternion.lerp( GameObject.Transform.Rotation, test, lerp );
		}

		/// <summary>
		/// Plays on layer 0 from bank Basic (10), motion 1000 unless another id is given;
		/// setAttackMotion differs only in using the Attack bank (20).
		/// </summary>
		void setBasicMotion( uint motionId = 1000u )
		{
			if( Motion )
			{
				MotionExtension.changeMotionApp( Motion, 0, (uint)BankId.Basic, motionId, 0f, 20f, 1f );
			}
		}

		void setAttackMotion( uint motionId = 1000u )
		{
			if( Motion )
			{
				MotionExtension.changeMotionApp( Motion, 0, (uint)BankId.Attack, motionId, 0f, 20f, 1f );
			}
		}

		/// <summary>
		/// The orbit point uses the position from before the move to basePos, and updateFollowPos
		/// recomputes it around the base on the next Normal frame. Angles span a full turn (0 to
		/// 2π) and scale is uniform between 1 and 1.5. resetAll runs last, leaving the bug in
		/// Normal at base speed.
		/// </summary>
		public void setupFollowParamater( Em5520Think.FollowBugParam param, vec3 basePos )
		{
			//ターゲット球体距離のランダム
			TargetDist = Util.getRandF( param.FollowBugDistMin, param.FollowBugDistMax );
			CurrentDist = TargetDist;

			//自転方向は1周分から生成
			XAngleRad	= Util.getRandF( 0, math.PI2 );
			YAngleRad	= Util.getRandF( 0, math.PI2 );

			//中心座標のずれ。この座標を加味して出てくる
			CenterOffsetPos = new vec3(
				Util.getRandF( param.FollowOffsetMin.x, param.FollowOffsetMax.x ),
				Util.getRandF( param.FollowOffsetMin.y, param.FollowOffsetMax.y ),
				Util.getRandF( param.FollowOffsetMin.z, param.FollowOffsetMax.z ) );

			//ゆっくり回転するときのパラメーター
			AngleRotSpeed = Util.getRandF( param.FollowBugMoveSpeedMin, param.FollowBugMoveSpeedMax );

			MyFollowPos = MathEx.makeOrthogonalCoord( TargetDist, YAngleRad, XAngleRad ) + GameObject.Transform.Position + CenterOffsetPos;

			//大きさランダム
			float scaleRate = Util.getRandF( 1f, 1.5f );
			GameObject.Transform.LocalScale = new vec3( scaleRate, scaleRate, scaleRate );

			//基本位置に設定
			GameObject.Transform.Position = basePos;
			GameObject.Transform.Rotation = Quaternion.Identity;

			//全部リセットする
			resetAll();
		}

		/// <summary>
		/// Every State value has a branch. Damage and Gather hand over to Normal themselves, and
		/// Suspend ends by deactivating the object.
		/// </summary>
		public void updateProcess( Em5520Think parent, Em5520Directive currentDirective, vec3 basePos )
		{
			switch( MyState )
			{
				case Em5520FollowBug.State.Normal:
					processNormal( parent, currentDirective, basePos );
					break;
				case Em5520FollowBug.State.Return:
					processReturn( parent, currentDirective, basePos );
					break;
				case Em5520FollowBug.State.Damage:
					processDamage( parent );
					break;
				case Em5520FollowBug.State.Dead:
					processDead( parent );
					break;
				case Em5520FollowBug.State.Attack:
					processAttack( parent );
					break;
				case Em5520FollowBug.State.Born:
					processBorn( parent );
					break;
				case Em5520FollowBug.State.Gather:
					processGather( parent );
					break;
				case Em5520FollowBug.State.Leave:
					processLeave( parent, currentDirective );
					break;
				case Em5520FollowBug.State.Suspend:
					processSuspend( parent );
					break;
			}
		}

		/// <summary>最終Transform設定</summary>
		public void lateUpdateProcess( GameObject copyTarget )
		{
			// Runs after the per-frame movement, so every bug takes copyTarget's local joint pose.
			GameObject.Transform.copyJointsLocalMatrix( copyTarget.Transform );
		}

		/// <summary>
		/// Shared by Normal, Return and Leave: it moves the orbit point, then steers TargetDir
		/// toward it and eases FollowSpeed.
		/// </summary>
		void updateFollowPos( Em5520Think parent, Em5520Directive currentDirective, vec3 basePos )
		{
			// Once the current distance is within 0.05 of the goal, the parent supplies a new
			// random radius, so the orbit keeps widening and narrowing.
			float tergetDiff = Math.Abs( CurrentDist - TargetDist );
			//目的距離まで近づいたら更新
			if( tergetDiff < 0.05f )
			{
				//現在距離を更新してやる
				TargetDist = parent.getRandomDist();
			}

			// Advances the orbit angle by AngleRotSpeed per second and wraps it.
			float xRotRad = XAngleRad + AngleRotSpeed * Application.ElapsedSecond;
			//absに収める
			XAngleRad = MathEx.normalizeRad( xRotRad );

			//距離も補間してよい感じにする
			float larpRateDist = MathEx.clamp01( (3 * Application.ElapsedSecond) );
			// CurrentDist 1.0 with TargetDist 1.5 at 0.1 s uses a rate of 0.3, giving 1.15.
			CurrentDist = math.lerp( CurrentDist, TargetDist, larpRateDist );

			vec3 currentPos = MathEx.makeOrthogonalCoord( CurrentDist, YAngleRad, XAngleRad ) + basePos + CenterOffsetPos;
			MyFollowPos = currentPos;

			vec3 currentTarget = MathEx.normalizeFast( currentPos - GameObject.Transform.Position);

			// Steering gets faster as the directive gets faster: DefaultSpeed 2 at 1/60 s blends
			// 5/60, about 8%, toward the new heading.
			larpRateDist = MathEx.clamp01( (currentDirective.MyMoveParam.DefaultSpeed * 2 + 1) * Application.ElapsedSecond );
			TargetDir = MathEx.normalizeFast( vector.lerp( TargetDir, currentTarget, larpRateDist ) );

			//追従速度を最大以内でラープする
			float targetPosDist = MathEx.distanceSq( MyFollowPos, GameObject.Transform.Position );
			float minDist = 2.0f;
			float followLatch = targetPosDist;
			followLatch = math.clamp( followLatch, minDist, currentDirective.MyMoveParam.DefaultSpeed + minDist );
			FollowSpeed = math.lerp( FollowSpeed, followLatch, MathEx.clamp01( 2f * Application.ElapsedSecond ) );
		}

		void processNormal( Em5520Think parent, Em5520Directive currentDirective, vec3 basePos )
		{
			updateFollowPos( parent, currentDirective, basePos );
			FollowMoveNormal();
		}

		void processReturn( Em5520Think parent, Em5520Directive currentDirective, vec3 basePos )
		{
			updateFollowPos( parent, currentDirective, basePos );
			FollowReturnMove();
		}

		/// <summary>
		/// Lasts one frame: it tightens the orbit to 1–1.3 units, raises speed to 5 and returns to
		/// Normal, where updateFollowPos eases the speed back down.
		/// </summary>
		void processDamage( Em5520Think parent )
		{
			//解散まではnormalの設定を使用する
			TargetDist = Util.getRandF( 1f, 1.3f );
			FollowSpeed = 5f;
			MyState = State.Normal;
		}

		void processDead( Em5520Think parent )
		{
			DeadMove();
		}

		void processAttack( Em5520Think parent )
		{
			//短時間、プレイヤーに向かっていく
			GameObject targetObj = parent.Target;
			// The dive ends in Return when there is no target or the status no longer reports an
			// attack hit.
			if( targetObj == null || !parent.myStatus.IsAttackHit )
			{
				//攻撃対象が死んだら終わり
				MyState = State.Return;
				return;
			}

			vec3 headPos = targetObj.Transform.getJointByHash(  HumanJoint.Hash.Head   ).Position;
			// The aim point sits 0.05 below the head and 0.2 along the target's Z axis, plus the
			// per-bug AttackOffset set by the group's attack.
			MyFollowPos = headPos + new vec3( 0f, -0.05f, 0f ) + targetObj.Transform.AxisZ * 0.2f + AttackOffset;

			vec3 targetDir = MathEx.normalize( headPos - GameObject.Transform.Position);
			// Flattened to the horizontal so the look rotation keeps Y as up.
			targetDir.y = 0f;
			mat4 lookMat = MathEx.makeMatrixZY( targetDir, vec3.AxisY, new vec3() );

			MyFollowRot = MathEx.getRotation( lookMat );

			AttackMove();
		}

		/// <summary>
		/// Heads straight for the MyFollowPos set by allBorn, which does not move during Born, and
		/// goes to Normal inside 0.3 units.
		/// </summary>
		void processBorn( Em5520Think parent )
		{
			//生成時、中心軸に集まってくる

			//移動方向の設定
			TargetDir = MathEx.normalize( MyFollowPos - GameObject.Transform.Position );

			float dist = MathEx.distanceSq( MyFollowPos, GameObject.Transform.Position );

			// ある程度自分の位置へ行ったら状態遷移する
			if( dist < MathEx.sq( 0.3f ) )
			{
				MyState = State.Normal;
			}

			FollowMoveNormal();
		}

		void processGather( Em5520Think parent )
		{
			//曲線を移動する
			bool isComplete;
			{
				isComplete = FollowCurveMove();

				if( isComplete )
				{
					//設定されている基本位置に移動したので通常状態に復帰する
					MyState = State.Normal;
				}
			}
		}

		/// <summary>
		/// Orbits the parent's own position instead of the base position, at a radius of 2.5–3.
		/// Speed is reset to 5 every frame before updateFollowPos eases it.
		/// </summary>
		void processLeave( Em5520Think parent, Em5520Directive currentDirective )
		{
			TargetDist = Util.getRandF( 2.5f, 3f );
			FollowSpeed = 5f;
			updateFollowPos( parent, currentDirective, parent.GameObject.Transform.Position);
			FollowMoveNormal();
		}

		/// <summary>
		/// When the curve finishes, the object is deactivated and MyState stays Suspend.
		/// </summary>
		void processSuspend( Em5520Think parent )
		{
			//曲線を移動する
			bool isComplete;
			{
				isComplete = FollowCurveMove();

				//最終は止める
				if( isComplete )
				{
					Util.setActive( GameObject, false );
				}
			}
		}

		//モーションの始まりID
		private enum BankId
		{
			Basic = 10,
			Attack = 20,
			Damage = 30,
		}

		/// <summary>
		/// 飛翔体を動作させるためのパラメータ。
		/// ベジェ曲線
		/// </summary>
		public class HermiteCurveParam
		{
			/// <summary>
			/// Inputs of a cubic Hermite curve: the two end points and the tangent vector at each.
			/// </summary>
			vec3 Start;
			vec3 Target;
			vec3 StartVec;
			vec3 TargetVec;

			/// <summary>
			/// Seconds needed to run the whole curve; TimeCnt divided by MoveTime gives t.
			/// </summary>
			float MoveTime;

			float TimeCnt;

			//計算用
			/// <summary>X座標</summary>
			float[] MX;
			float[] MY;
			float[] MZ;

			/// <summary>エルミート曲線を作るためのパラメーターを作る</summary>
			public HermiteCurveParam( vec3 start, vec3 target, vec3 startVec, vec3 targetVec, float moveTime )
			{
				Start = start;
				Target = target;
				StartVec = startVec;
				TargetVec = targetVec;
				MoveTime = moveTime;
				TimeCnt = 0f;

				// Each axis array holds [start, start tangent, target, target tangent], the layout
				// the formulas in updateCurvePos index.
				MX = new float[] { Start.x, StartVec.x, Target.x, TargetVec.x };
				MY = new float[] { Start.y, StartVec.y, Target.y, TargetVec.y };
				MZ = new float[] { Start.z, StartVec.z, Target.z, TargetVec.z }; 
			}

			/// <summary>曲線の位置を更新し取得する</summary>
			public vec3 updateCurvePos( ref bool isComplete )
			{
				vec3 bezier = new vec3();

				//0-1の値を作る
				float t = TimeCnt / MoveTime;

				//終了チェック
				if( t >= 1f ){ isComplete = true; }

				// Completion is flagged before clamping, so the call that completes still returns
				// exactly Target.
				t = MathEx.clamp01( t );

				//ベジェ曲線を作る <始点 始点から伸びる傾きの点 終点 終点から伸びる傾きの点>    
				//x,y,z Equation  
				//2t^3-3t^2+1, -2t+3t^2, t-2t^2+t^3, t^3-t^2  
				//x = (2xp0 + mp0 - 2xp1 + mp1)t^3 + (-3xp0 - 2mp0 + 3xp1 - mp1)t^2 + mp0t + xp0  
				//y = (2yp0 + np0 - 2yp1 + np1)t^3 + (-3yp0 - 2np0 + 3yp1 - np1)t^2 + np0t + yp0  
				//z = (2zp0 + op0 - 2zp1 + op1)t^3 + (-3zp0 - 2op0 + 3zp1 - op1)t^2 + op0t + zp0  
				bezier.x = (2f * MX[0] + MX[1] - 2 * MX[2] + MX[3]) * ( t * t * t ) + ( -3 * MX[0] - 2 * MX[1] + 3 * MX[2] - MX[3] ) * ( t * t ) + MX[1] * t + MX[0];
				// In one axis, start 0 and target 1 with zero tangents at t = 0.5 give -2·0.125 +
				// 3·0.25 = 0.5, the midpoint.
				bezier.y = (2f * MY[0] + MY[1] - 2 * MY[2] + MY[3]) * ( t * t * t ) + ( -3 * MY[0] - 2 * MY[1] + 3 * MY[2] - MY[3] ) * ( t * t ) + MY[1] * t + MY[0];
				bezier.z = (2f * MZ[0] + MZ[1] - 2 * MZ[2] + MZ[3]) * ( t * t * t ) + ( -3 * MZ[0] - 2 * MZ[1] + 3 * MZ[2] - MZ[3] ) * ( t * t ) + MZ[1] * t + MZ[0];

				//タイマーアップ
				TimeCnt += Application.ElapsedSecond;

				// Time advances after the evaluation, so the first call returns exactly Start.
				return bezier;
			}
		}
	}

}
