/*
 * Answers status queries for the Em2000 enemy by reading the sibling components it finds on its
 * GameObject, such as think, action, damage, grapple and order. Some flags instead come from the
 * highest-weight Em2000 sequence track that has IsSet. doAwake must run before any query, because
 * it resolves those component references. doStart then uses the think target to cache the player
 * status that isPlayerSticking reads.
 */
using via;
using via.attribute;

namespace app
{
	/// <summary>
	/// Em2000 status: answers mode, attack, death, pinch and sequence-driven queries from sibling
	/// components.
	/// </summary>
	[MenuCategoryAttribute("Behavior/Enemy/Em2000/")]
	public class Em2000Status : EnemyStatus, IEm2000Status
	{
		//==================================================================
		// フィールド
		//==================================================================
		// 参照クラス
		Em2000Think				Em2000Think;
		/// <summary>
		/// These references are filled by getComponent in doAwake, so a component missing from the
		/// GameObject leaves its field null.
		/// </summary>
		app.Em2000.Em2000ActionController Em2000Action;
		app.Em2000.Em2000DamageController Em2000DamageController;
		Em2000Grapple			Em2000Grapple;
		Em2000Order				Em2000Order;
		/// <summary>
		/// PLStatus is assigned only in doStart and stays null when the think component has no
		/// target at that point.
		/// </summary>
		IPlayerStatus			PLStatus;
		
		// シーケンス指定
		SequenceTrackObject.Em2000Track Em2000Track = new SequenceTrackObject.Em2000Track();

		//==================================================================
		// プロパティ
		//==================================================================
		// MEMO : IEnemyStatus
		public override CharacterDefine.Type charType				{ get { return CharacterDefine.Type.Enemy; } }

		// 移動フラグ
		public override bool IsMove			{ get { return IsMoveWalk || IsMoveRun; } }
		
		// 攻撃フラグ
		public override bool				IsAttack			{ get { return Em2000Action != null ? Em2000Action.isAttack : false; } }
		
		// 攻撃を受けたフラグ
		public override bool				IsDamage			{ get { return Em2000Action != null ? Em2000Action.hasDamage : false; } }
		
		// 死亡フラグ
		public override bool				IsDead				{ get { return base.IsDead || Em2000DamageController.isDead; } }
		
		// リゾット吐血状態
		public override bool			isSpoutRisotto		{ get { return false; } }
		
		public override bool isBattleMode()
		{
			// Battle mode needs self-update, enemy mode, a target and not dead.
			if (GameObject.UpdateSelf && this.isEnemyMode && null != Em2000Think.Target && false == this.IsDead)
			{
				return true;
			}
			
			return false;
		}

		/// <summary>
		/// Without an action controller, both cancel flags fall back to the base class values
		/// instead of false.
		/// </summary>
		public override bool				IsCancelToAttack	{ get { return Em2000Action != null ? Em2000Action.cancelToAttack : base.IsCancelToAttack; } }

		public override bool				IsCancelToMove		{ get { return Em2000Action != null ? Em2000Action.cancelToMove : base.IsCancelToMove; } }

		/// <summary>
		/// isNpc reports the Order component's flag, so it is false whenever no Order component was
		/// found.
		/// </summary>
		public override bool				isNpc				{ get { return isNpcMode; } }


		/// <summary>
		/// Discovery means the think component has sensed a target, which is not the same test as
		/// isTargetInsight below.
		/// </summary>
		public override bool isDiscovery
		{
			get
			{
				return (Em2000Think != null && Em2000Think.isSensedTarget);
			}
		}

		// MEMO : app.IEm2000Status
		public bool isEnemyMode { get { return isNpcMode == false; } }
		
		/// <summary>
		/// Reports false, and so enemy mode, until the Order component is found.
		/// </summary>
		public bool isNpcMode
		{
			get
			{
				if(Em2000Order == null)
				{
					return false;
				}
				
				return Em2000Order.isNpc;
			}
		}
		
		/// <summary>
		/// Without a grapple component, this and isGrappleEnableDie both report false.
		/// </summary>
		public bool isGrappleSucceed{ get { return Em2000Grapple != null && Em2000Grapple.isSucceed; } }

		// 投げ処理が行われると必ず死ぬかどうか
		public bool isGrappleEnableDie { get { return Em2000Grapple != null && Em2000Grapple.isGrappleEnableDie; } }
		public virtual bool isDetectSticking
		{
			get
			{
				bool detect  = false;
				// The highest-weight Em2000 track with IsSet decides the value; it is false when
				// no track is set.
				_SequenceController.doSomethingFromHighestWeightTrackObjAtAllLayers<SequenceTrackObject.Em2000Track>(Em2000Track, (obj)=>{
					if(obj.IsSet == true) { detect = obj.DetectSticking;}
				});
				return detect;
			}
		}
		public bool isPlayerSticking { get { if (PLStatus == null){return false;}return PLStatus.isStick;  } }

		/// <summary>
		/// Health at or below 1.0 counts as pinch, so a health of 1.0 gives true and 1.5 gives
		/// false.
		/// </summary>
		public bool isChapter1Battle2Pinch
		{
			get
			{
				// 第一章のバトル2は体力が1になると瀕死
				return (Em2000DamageController.health <= 1.0f);
			}
		}

		public bool isChapter1Battle4Pinch
		{
			get
			{
				// 第一章のバトル4は体力が1になると瀕死
				return (Em2000DamageController.health <= 1.0f);
			}
		}


		public bool isDropWeapon
		{
			get
			{
				bool drop = false;
				// As with isDetectSticking, the callback only overwrites drop when the track has
				// IsSet, so the result is false unless a set track asks for the drop.
				_SequenceController.doSomethingFromHighestWeightTrackObjAtAllLayers<SequenceTrackObject.Em2000Track>(Em2000Track, (obj)=>{
					if(obj.IsSet == true) { drop =  obj.DropWeapon;};
				});
				return drop;
			}
		}

		public bool isTargetInsight { get { return Em2000Think != null && Em2000Think.isTargetInsight; } }
		
		
		
		/// <summary>
		/// These three speed flags are always false for Em2000, so only IsMoveWalk and IsMoveRun
		/// can make IsMove true.
		/// </summary>
		public bool IsMoveJog		{ get { return false; } }
		public bool IsMoveSlow		{ get { return false; } }
		public bool IsMoveFast		{ get { return false; } }

		
		
		//==================================================================
		// 内部メソッド
		//==================================================================
		protected override void doAwake()
		{
			// The base class is awakened first, and references are resolved after it.
			base.doAwake();
			
			// 参照解決
			Em2000Think = GameObject.getComponent<Em2000Think>();
			Em2000DamageController = GameObject.getComponent<app.Em2000.Em2000DamageController>();
			Em2000Action = GameObject.getComponent<app.Em2000.Em2000ActionController>();
			Em2000Grapple = GameObject.getComponent<Em2000Grapple>();
			Em2000Order = GameObject.getComponent<Em2000Order>();
		}

		protected override void doStart()
		{
			base.doStart();
			// The player status is cached once at start, so a target acquired later leaves
			// isPlayerSticking false.
			if(this.Em2000Think?.Target != null)
			{
				PLStatus = Util.getCharacterStatus<IPlayerStatus>( this.Em2000Think.Target );
			}
		}

		
	}
}
