/*
 * Drives every follow-bug swarm once per frame and gives the AI commands that act on a whole
 * group. The updater keeps a list of GroupParam entries: doUpdate calls each group's update, and
 * doLateUpdate calls each group's lateUpdate, so all movement runs before any joint copying. A
 * GroupParam ties one Em5520Think to its list of Em5520FollowBug. Its update reads the parent's
 * history position picked by UseHistoryNum and passes it to the updateProcess of every visible
 * bug. The state commands only rewrite MyState and, where needed, start positions, curves and
 * speeds; each bug acts on them at its next update.
 */
using System.Collections.Generic;
using via;

namespace app
{
	[via.attribute.UpdateOrder( 0 )]
	public class Em5520FollowGroupUpdater : DoomsUpdater
	{
		/// <summary>所属リスト</summary>
		private List<GroupParam> UpdateGroupList = new List<GroupParam>();

		/// <summary>
		/// Nothing in this class removes a group, and there is no duplicate check, so a group added
		/// twice updates twice per frame.
		/// </summary>
		public void addGroup( GroupParam group )
		{
			UpdateGroupList.Add( group );
		}

		private void updateGroupList()
		{
			foreach( var group in UpdateGroupList )
			{
				group.update();
			}
		}

		private void lateUpdateGroup()
		{
			foreach( var group in UpdateGroupList )
			{
				group.lateUpdate();
			}
		}

		protected override void doUpdate()
		{
			base.doUpdate();

			//グループアップデート
			updateGroupList();
		}

		protected override void doLateUpdate()
		{
			base.doLateUpdate();

			lateUpdateGroup();
		}

		/// <summary>データ部分</summary>
		public class GroupParam
		{
			/// <summary>詳細先</summary>
			public Em5520Think ParentThink;

			/// <summary>トランスフォームをコピーするオブジェクト</summary>
			public GameObject CopyTransformObj;

			/// <summary>現在どの位置情報を使用するか</summary>
			public int UseHistoryNum;

			public List<Em5520FollowBug> FollowList = new List<Em5520FollowBug>();

			object LockObject = new object();

			/// <summary>
			/// The directive and the base position are read once and shared by every bug this
			/// frame. Bugs with DrawSelf off, such as those hidden by DeadMove, are skipped.
			/// </summary>
			public void update()
			{
				//使用している位置情報から取得
				Em5520Directive directive = ParentThink.CurrentDirective;
				vec3 basePos = ParentThink.getHistoryPos( UseHistoryNum );

				foreach( var follow in FollowList )
				{
					if( follow.GameObject.DrawSelf )
					{
						follow.updateProcess( ParentThink, directive, basePos );
					}
				}
			}

			public void lateUpdate()
			{
				// Without a copy source, no bug gets its joints copied.
				if( CopyTransformObj != null )
				{
					foreach( var follow in FollowList )
					{
						if( follow.GameObject.DrawSelf )
						{
							follow.lateUpdateProcess( CopyTransformObj );
						}
					}
				}
			}

			//-------------------------------------
			// setステート系

			/// <summary>全ての個体をNormalステートに</summary>
			public void allNormal()
			{
				// Visibility here is tested with Draw, not with DrawSelf as in update. Dead, Born
				// and Gather keep their state so those sequences can finish.
				foreach( var follow in FollowList )
				{
					if( follow.GameObject.Draw )
					{
						if( follow.MyState != Em5520FollowBug.State.Dead
							&& follow.MyState != Em5520FollowBug.State.Born
							&& follow.MyState != Em5520FollowBug.State.Gather )
						{
							follow.MyState = Em5520FollowBug.State.Normal;
						}
					}
				}
			}

			/// <summary>全ての生存中の個体をDeadに</summary>
			public void allDead()
			{
				foreach( var follow in FollowList )
				{
					//センサーリストが追加されてまだ行動していないものは考慮しない
					if( follow.GameObject.Draw )
					{
						// Every visible bug not already Dead switches to Dead and starts sinking
						// through DeadMove.
						if( follow.MyState != Em5520FollowBug.State.Dead )
						{
							follow.MyState = Em5520FollowBug.State.Dead;
						}
					}
				}
			}

			/// <summary>生存中から少しの数だけ消滅させる。そのままゲームオーバーではなく味方発射の方する使用</summary>
			public int dead( int deadNum = 1 )
			{
				// Kills visible living bugs in list order and returns -1 once deadNum of them are
				// gone; otherwise it returns how many it could not kill. For example, deadNum 3
				// with two living bugs returns 1.
				int currentDead = 0;

				foreach( var follow in FollowList )
				{
					//センサーリストが追加されてまだ行動していないものは考慮しない
					if( follow.GameObject.Draw )
					{
						if( follow.MyState != Em5520FollowBug.State.Dead )
						{
							follow.MyState = Em5520FollowBug.State.Dead;
							currentDead++;

							//指定した数消滅させた
							if( currentDead >= deadNum ){ return -1; }
						}
					}
				}

				//仕様数消滅できなかった
				return deadNum - currentDead;
			}

			/// <summary>全ての生存中の個体をDamageに</summary>
			public void allDamage()
			{
				foreach( var follow in FollowList )
				{
					//センサーリストが追加されてまだ行動していないものは考慮しない
					if( follow.GameObject.Draw )
					{
						// processDamage turns Damage back into Normal on the next update, so this
						// gives a one-frame burst.
						if( follow.MyState != Em5520FollowBug.State.Dead )
						{
							follow.MyState = Em5520FollowBug.State.Damage;
						}
					}
				}
			}

			/// <summary>一匹だけ突っ込ませる</summary>
			public void attack( GameObject target )
			{
				//最初に見つけた奴だけ変更
				foreach( var follow in FollowList )
				{
					// Only the first Normal bug in list order dives, whether or not it is drawn;
					// if no bug is Normal, nothing happens.
					if( follow.MyState == Em5520FollowBug.State.Normal )
					{
						vec3 offset = new vec3();
						// The offset spreads dives up to ±0.1 along the target's X axis and ±0.05
						// along its Y axis.
						offset = target.Transform.AxisX * Util.getRandF( -0.1f, 0.1f ) + target.Transform.AxisY * Util.getRandF( -0.05f, 0.05f );
						follow.AttackOffset = offset;

						follow.MyState = Em5520FollowBug.State.Attack;
						break;
					}
				}
			}

			public void allBorn()
			{
				// The position history is cleared before any bug is placed.
				ParentThink.resetPosHistory();

				// All bugs share one random speed from 1.5 to 2.5. Each starts at the parent's
				// position and heads for its own orbit point at radius 1.
				float randomDist = 1.0f;
				//最初素早く移動する測定なので先に行く
				float speed = Util.getRandF( 1.5f, 2.5f );
				foreach( var follow in FollowList )
				{
					if( follow.GameObject.Draw )
					{
						if( follow.MyState != Em5520FollowBug.State.Dead )
						{
							//生成場所を中心に生成する
							follow.MyFollowPos = MathEx.makeOrthogonalCoord( randomDist, follow.YAngleRad, follow.XAngleRad ) + ParentThink.GameObject.Transform.Position + follow.CenterOffsetPos;

							//基礎位置より下に設定する
							follow.GameObject.Transform.Position = ParentThink.GameObject.Transform.Position;

							//state切り替えで下から上に出てくる動きにする
							follow.MyState = Em5520FollowBug.State.Born;

							//最初素早く移動する測定なのでスピードアップ
							follow.FollowSpeed = speed;
						}
					}
				}
			}

			public void allGather()
			{
				foreach( var follow in FollowList )
				{
					if( follow.GameObject.Draw )
					{
						if( follow.MyState != Em5520FollowBug.State.Dead )
						{
							//発射後、中心軸から出発して轍に描かれるゴミのパーティクル位置に集まる用
							float angleX = math.deg2rad( Util.getRandF( 0, 360f ) );
							float angleY = math.deg2rad( Util.getRandF( 0, 360f ) );

							// Start and end use the same angles, so each curve runs between two
							// distances along one random direction from the parent: it starts at
							// GatherStartPosDist.x–y and ends at GatherEndPosDist.x–y. Angles span
							// 0 to 2π.
							vec3 startPos = MathEx.makeOrthogonalCoord( 
								Util.getRandF( ParentThink.CurrentDirective.MyAppearParam.GatherStartPosDist.x, ParentThink.CurrentDirective.MyAppearParam.GatherStartPosDist.y ),
								angleY, angleX ) + ParentThink.GameObject.Transform.Position;
							vec3 endPos = MathEx.makeOrthogonalCoord( 
								Util.getRandF( ParentThink.CurrentDirective.MyAppearParam.GatherEndPosDist.x, ParentThink.CurrentDirective.MyAppearParam.GatherEndPosDist.y ), 
								angleY, angleX ) + ParentThink.GameObject.Transform.Position;

							follow.GameObject.Transform.Position = startPos;
							follow.MyState = Em5520FollowBug.State.Gather;

							//ベジェ曲線の準備
							vec3 startVec = MathEx.normalize( new vec3( Util.getRandF( -1f, 1f ), Util.getRandF( -1f, 1f ), Util.getRandF( -1f, 1f ) ) );
							vec3 endVec = MathEx.normalize( new vec3( Util.getRandF( -1f, 1f ), Util.getRandF( -1f, 1f ), Util.getRandF( -1f, 1f ) ) );
							// Tangents are random unit vectors scaled by 20, and the duration is
							// drawn from MoveTimeRange.
							Em5520FollowBug.HermiteCurveParam param = new Em5520FollowBug.HermiteCurveParam( startPos, endPos, startVec * 20f, endVec * 20f, Util.getRandF( ParentThink.CurrentDirective.MyAppearParam.MoveTimeRange.x, ParentThink.CurrentDirective.MyAppearParam.MoveTimeRange.y ) );
							follow.setHermiteCurveParam( param );
						}
					}
				}
			}

			/// <summary>
			/// Curves every living visible bug from where it is now to one shared targetPos, with
			/// tangents of length curveVecDist and a duration between moveTime.x and moveTime.y.
			/// </summary>
			public void allGather( vec3 targetPos, Float2 moveTime, float curveVecDist = 1f )
			{
				foreach( var follow in FollowList )
				{
					if( follow.GameObject.Draw )
					{
						if( follow.MyState != Em5520FollowBug.State.Dead )
						{
							// With both distances at zero, the first Normal frame after the curve
							// finds them within 0.05 of each other. It takes a fresh radius from
							// the parent and grows the orbit from 0.
							follow.CurrentDist = 0;
							follow.TargetDist = 0f;


							vec3 startPos = follow.GameObject.Transform.Position;
							vec3 endPos = targetPos;

							//ベジェ曲線の準備
							vec3 startVec = MathEx.normalize( new vec3( Util.getRandF( -1f, 1f ), Util.getRandF( -1f, 1f ), Util.getRandF( -1f, 1f ) ) );
							vec3 endVec = MathEx.normalize( new vec3( Util.getRandF( -1f, 1f ), Util.getRandF( -1f, 1f ), Util.getRandF( -1f, 1f ) ) );
							Em5520FollowBug.HermiteCurveParam param = new Em5520FollowBug.HermiteCurveParam( startPos, endPos, startVec * curveVecDist, endVec * curveVecDist, Util.getRandF( moveTime.x, moveTime.y ) );
							follow.setHermiteCurveParam( param );

							follow.MyState = Em5520FollowBug.State.Gather;
						}
					}

				}
			}


			public void allLeave()
			{
				foreach( var follow in FollowList )
				{
					if( follow.GameObject.Draw )
					{
						if( follow.MyState != Em5520FollowBug.State.Dead )
						{
							// processLeave then orbits the parent's own position at 2.5–3 units.
							follow.MyState = Em5520FollowBug.State.Leave;
						}
					}
				}
			}

			public void allSuspend()
			{
				foreach( var follow in FollowList )
				{
					if( follow.GameObject.Draw )
					{
						if( follow.MyState != Em5520FollowBug.State.Dead )
						{
							//発射後、中心軸にから出発して轍に描かれるゴミのパーティクル位置に集まる用
							float angleX = math.deg2rad( Util.getRandF( 0, 360f ) );
							float angleY = math.deg2rad( Util.getRandF( 0, 360f ) );

							// Each bug gets its own end point 5 to 7 units from the parent in a
							// random direction. Its curve starts at the current position, and
							// processSuspend deactivates it on arrival.
							vec3 endPos = MathEx.makeOrthogonalCoord( Util.getRandF( 5f, 7f ), angleY, angleX ) + ParentThink.GameObject.Transform.Position;

							follow.MyState = Em5520FollowBug.State.Suspend;

							//ベジェ曲線の準備
							vec3 startVec = MathEx.normalize( new vec3( Util.getRandF( -1f, 1f ), Util.getRandF( -1f, 1f ), Util.getRandF( -1f, 1f ) ) );
							vec3 endVec = MathEx.normalize( new vec3( Util.getRandF( -1f, 1f ), Util.getRandF( -1f, 1f ), Util.getRandF( -1f, 1f ) ) );
							Em5520FollowBug.HermiteCurveParam param = new Em5520FollowBug.HermiteCurveParam( follow.GameObject.Transform.Position, endPos, startVec * 20f, endVec * 20f, Util.getRandF( ParentThink.CurrentDirective.MySuspendParam.MoveTimeRange.x, ParentThink.CurrentDirective.MySuspendParam.MoveTimeRange.y ) );
							follow.setHermiteCurveParam( param );

						}
					}
				}
			}


			/// <summary>追跡対象の情報を止める</summary>
			public void stop()
			{
				// Deactivates every bug whatever its state. The lock serializes stop and resume
				// with each other; update and lateUpdate do not take it.
				lock( LockObject )
				{
					//プレイヤー側への追跡対象のリストを止めて、プレイヤー側のnullを参照しないようにする
					foreach( var follow in FollowList )
					{
						Util.setActive( follow.GameObject, false );
					}
				}
			}

			/// <summary>
			/// Reactivates every bug in the list, dead or hidden ones included; DrawSelf and
			/// MyState are not changed here.
			/// </summary>
			public void resume()
			{
				lock( LockObject )
				{
					//プレイヤー側への追跡対象のリストを止めて、プレイヤー側のnullを参照しないようにする
					foreach( var follow in FollowList )
					{
						Util.setActive( follow.GameObject, true );
					}
				}
			}
		}
	}
}
