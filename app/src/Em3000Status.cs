/*
 * Exposes Em3000 state flags to shared enemy logic by reading the action controller and think
 * components fetched in doAwake. When the action controller's Em8000ActionStatus is null, only
 * Em3000 flags count; otherwise its walk, move, attack and damage flags are OR-ed in. The clamped
 * anger gauge also lives here; strike handling adds to it and the override controller reads
 * IsAnger.
 */
using via;
using via.attribute;
using app.Collision;
using app.Em3000;
using app.Em3000.IK;

namespace app
{
	/// <summary>
	/// Em3000キャラクターステータスクラス.
	/// </summary>
	[MenuCategory( "Behavior/Enemy/Em3000/" )]
	public class Em3000Status : EnemyStatus, IEm3000Status
	{
		private Em3000Think _Em3000Think;
		private app.Em3000.Em3000ActionController _Em3000Action;
		private Em3000Grapple _Grapple;
		private float _AngerRate = 0;
		private Em8000HandIKController MyIKController;
		private Em8000FBIKController MyFBIKController;


		public override bool isSpoutRisotto { get { return false; } }

		/// <summary>
		/// Reports discovery whenever the think component has any target. A null EnemyThink counts
		/// as undiscovered unless the search case applies.
		/// </summary>
		public override bool isDiscovery
		{
			get
			{
				/* 調べているときはプレイヤー発見。 */
				if ( this._Em3000Action.IsSearch && this._Em3000Action.SearchType == 1 ) {
					return true;
				}

				/* 視界、聴覚、Think の順で検知が早い Think 理論での発見とする */
				if ( EnemyThink != null )
				{
					if ( EnemyThink.Target != null )
					{
						return true;
					}
				}

				/* それ以外は未発見 */
				return false;
			}
		}

		/// <summary>
		/// Idle状態かどうか、拡張用のフラグ.
		/// </summary>
		protected override bool IsIdleFromDerived
		{
			get { return this._Em3000Action.IsIdle; }
		}

		/// <summary>
		/// 移動中かどうか.
		/// </summary>
		public override bool IsMove { get { if ( this._Em3000Action.Em8000ActionStatus == null ) return this.IsMoveWalk || this.IsMoveStepIn; return this.IsMoveWalk || this.IsMoveStepIn || this._Em3000Action.Em8000ActionStatus.IsMove; } }

		/// <summary>
		/// 走っているかどうか、拡張用のフラグ.
		/// </summary>
		protected override bool IsMoveWalkFromDerived
		{
			get
			{
				// The getters dereference _Em3000Action without a check, so the action controller
				// must exist on the object by doAwake.
				if ( this._Em3000Action.Em8000ActionStatus == null )
				{
					return this._Em3000Action.IsWalk;
				}
				else
				{
					return this._Em3000Action.IsWalk || this._Em3000Action.Em8000ActionStatus.IsWalkAction;
				}
			}
		}

		/// <summary>
		/// 攻撃中かどうか.
		/// </summary>
		public override bool IsAttack { get { if ( this._Em3000Action.Em8000ActionStatus == null ) return this._Em3000Action.IsAttack || this._Em3000Action.IsAttackBack || this._Em3000Action.IsAttackToGrapple || this._Em3000Action.IsAttackRush || this._Em3000Action.IsAttackKnock; return this._Em3000Action.IsAttack || this._Em3000Action.IsAttackBack || this._Em3000Action.IsAttackToGrapple || this._Em3000Action.IsAttackRush || this._Em3000Action.IsAttackKnock || this._Em3000Action.Em8000ActionStatus.IsAttackAction; } }

		/// <summary>
		/// 被弾中かどうか.
		/// </summary>
		public override bool IsDamage { get { if ( this._Em3000Action.Em8000ActionStatus == null ) return this._Em3000Action.IsDamage; return this._Em3000Action.IsDamage || this._Em3000Action.Em8000ActionStatus.IsDamage; } }

		/// <summary>
		/// 死亡中かどうか.
		/// </summary>
		public override bool IsDead { get { return this._Em3000Action.IsDead; } }

		/// <summary>
		/// 小規模移動中かどうか.
		/// </summary>
		public bool IsMoveStepIn { get { return this._Em3000Action.IsStepIn || this._Em3000Action.IsZigzag; } }

		/// <summary>
		/// 扉を開けているかどうか.
		/// </summary>
		public bool IsOpenDoor { get { return this._Em3000Action.IsOpenDoor; } }

		/// <summary>
		/// 怒り状態かどうか.
		/// </summary>
		public bool IsAnger { get { return this._AngerRate >= 100; } }

		/// <summary>
		/// 怒りゲージ量.
		/// </summary>
		public float AngerRate
		{
			get { return this._AngerRate; }
			set
			{
				// The gauge is clamped to 0 through MaxLimit, or to 0 through 200 without
				// parameters, and IsAnger is true from 100. Example: with no AngerParam, setting
				// 250 stores 200 and IsAnger is true, while setting -5 stores 0. A MaxLimit below
				// 100 means IsAnger can never be true.
				if ( null != this._Em3000Think.AngerParam ) {
					this._AngerRate = via.math.clamp( value, 0, this._Em3000Think.AngerParam.MaxLimit );
				} else {
					this._AngerRate = via.math.clamp( value, 0, 200 );
				}
			}
		}

		/// <summary>
		/// 左腕IK制御.
		/// </summary>
		public bool IsLeftIKConstraint
		{
			get
			{
				// Both IK flags read false when the object has no Em8000HandIKController.
				if ( null == this.MyIKController ) {
					return false;
				}
				return this.MyIKController.isActiveLeft;
			}
		}

		/// <summary>
		/// 右腕IK制御.
		/// </summary>
		public bool IsRightIKConstraint
		{
			get
			{
				if ( null == this.MyIKController ) {
					return false;
				}
				return this.MyIKController.isActiveRight;
			}
		}

		protected override void doAwake()
		{
			base.doAwake();

			this._Em3000Think = this.GameObject.getComponent<Em3000Think>();
			this._Em3000Action = this.GameObject.getComponent<Em3000ActionController>();
			this._Grapple = this.GameObject.getComponent<Em3000Grapple>();
			this.MyIKController = this.GameObject.getComponent<Em8000HandIKController>();
			this.MyFBIKController = this.GameObject.getComponent<Em8000FBIKController>();
		}
	}
}
