/*
 * Components that drive Havok rigid bodies through request-style modifier objects. One keeps a
 * proxy body aligned with its joint. One re-requests a world-collidable modifier every update
 * while the body is valid. One fires a Wwise trigger on the first Havok contact after a short
 * delay. The largest splits a destructible body's sub-bodies into groups by name, then on break
 * swaps their activation, layer and body type, pushes fragments with impulses and erases pieces
 * over time. Each modifier is bound with setupRigidBody, optionally given target IDs, configured,
 * and only takes effect when request() is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using via;
using via.render;
using via.attribute;
using static via.math;
using via.motion;
using via.physics;
using via.hid;
using via.navigation;
using app;
using via.effect;
using via.wwise;
using via.havok;


namespace app.Havok
{
	//----------------------------------------------------
	//ボーンと同期したプロキシを移動させる用途
	[UpdateOrderAttribute( -120 )]
	[MenuCategoryAttribute("Behavior/Havok/")]
	public class RigidBodyCharacter : RigidBodyController
	{
		/// <summary>
		/// Null until doStart, so warp called earlier does nothing.
		/// </summary>
		BodyTransformModifier ModTransform;

		//----------------------------------------------------
		//初期化
		//開始時に呼ばれる
		protected override void doStart()
		{
			base.doStart();

			// The modifier is created and bound before warp, so the body snaps to its joint once
			// at start.
			ModTransform = new BodyTransformModifier();

			ModTransform.setupRigidBody( RigidBody );

			warp();
		}

		//ボディをジョイントの位置に合わせる
		public void warp()
		{
			if( ModTransform == null ) return;

			// setToJoint only configures the modifier; nothing reaches the body until request()
			// submits it.
			ModTransform.setToJoint();
			ModTransform.request();
		}
	}

	[MenuCategoryAttribute("Behavior/Havok/")]
	public class RigidBodyCollideWorldCollidableController : DoomsUpdater
	{
		/// <summary>
		/// Created lazily on the first update where the body is valid and physics-valid, then kept
		/// bound to that same RigidBody.
		/// </summary>
		WorldCollidableBodyModifier _mod;
		protected override void doUpdate()
		{
			var rb = GameObject.getComponent< RigidBody >();
			if( rb != null && rb.Valid && rb.PhysicsValid )
			{
				if( _mod == null )
				{
					_mod = new WorldCollidableBodyModifier();
					_mod.setupRigidBody( rb );
				}
				// Requested again on every update while the body stays valid, not just once.
				_mod.request();
			}
		}

	}

    //最初の接触でSEを鳴らす
    public class RigidBodyContactCall : HavokController
    {
		public WwiseSe FirstSe = new WwiseSe();

		//最初の一回！
		bool IsFirstCall = false;
		/// <summary>
		/// Contacts are ignored while this is true; it clears once WaitTimer goes below zero.
		/// </summary>
		bool IsWait = true;
		public float WaitTime = 0.1f;
		/// <summary>
		/// Countdown seeded from WaitTime in doAwake, so later edits to WaitTime have no effect.
		/// With WaitTime 0.1 and 1/60 s frames it expires after about six or seven updates.
		/// </summary>
		float WaitTimer;

        protected override void doAwake()
        {
            base.doAwake();
			// Looks up the container at awake; play retries the lookup if this found nothing.
			FirstSe.init( GameObject );
			WaitTimer = WaitTime;
		}

		public override void update()
		{
			base.update();

			//タイマー
			if( IsWait )
			{
				WaitTimer -= via.Application.ElapsedSecond;
				// Strictly below zero, so a WaitTime of 0 still ends the wait on the first update
				// rather than before it.
				if( WaitTimer < 0.0f )
				{
					IsWait = false;
				}

			}
		}

		public override void doOnHavokContact( HavokContactEvent ev )
		{
			if( IsWait ) return;

			// Latched after the first attempt, even if no container was found, so the sound is
			// tried at most once.
			if( IsFirstCall ) return;

			FirstSe.play( GameObject );

			IsFirstCall = true;
		}

		/// <summary>
		/// Pairs a trigger ID with a container lookup; an empty TriggerId makes both init and play
		/// do nothing.
		/// </summary>
		[Serializable]
		public class WwiseSe
		{
			[Description("トリガID")]
			public string TriggerId = "";

			[HideAttribute]  //コンポネントなのでinspectorからは操作できない
			public WwiseContainerApp _WwiseContainer;

			/// <summary>
			/// Optional explicit container reference, checked before the own and parent game
			/// objects.
			/// </summary>
			public GameObjectRef WwiseContainerObj;

			/// <summary>
			/// Search order is the referenced object, then this game object, then its direct
			/// parent; each later step runs only while nothing has been found.
			/// </summary>
			public void init( GameObject gameObject )
			{
				if( TriggerId != "" )
				{
					if( WwiseContainerObj.IsEmpty == false && WwiseContainerObj.Target != null )
					{
						_WwiseContainer = WwiseContainerObj.Target.getComponent<WwiseContainerApp>();
					}
					if( _WwiseContainer == null )
					{
						_WwiseContainer = gameObject.getComponent<WwiseContainerApp>();
					}
					if( _WwiseContainer == null && gameObject.Transform.Parent != null )
					{
						_WwiseContainer = gameObject.Transform.Parent.GameObject.getComponent<WwiseContainerApp>();
					}
				}
			}

			/// <summary>
			/// Lazily calls init if no container is cached, and stays silent if none can be found.
			/// </summary>
			public void play( GameObject gameObject )
			{
				if( TriggerId != "" )
				{
					if( _WwiseContainer == null )
					{
						init( gameObject );
					}

					if( _WwiseContainer != null )
					{
						_WwiseContainer.trigger( TriggerId );
					}
				}
			}

		}

    }


    /// <summary>
    /// Destructible object: intact bodies are shown and simulated until a hit or flagged contact
    /// breaks it, then fragments take over and pieces are erased by EraseMode.
    /// </summary>
    [MenuCategoryAttribute("Behavior/Havok/")]
    public class RigidBodyDestruct : RigidBodyController
    {
		/// <summary>
		/// When true, a qualifying ray hit makes the intact bodies dynamic and pushes the struck
		/// body instead of breaking.
		/// </summary>
		public bool IsSkipRayBreak = false;

		public bool IsDebugBreak = false;

		//----------------------------------------------------
		//パーツを消すまでの共通秒数
		//各インスタンスの EraseSec が負の場合に参照される
		[IgnoreDataMember]
		[Description("パーツを消すまでの秒数（クラス共通）")]
		public static float EraseSecCommon = 3.0f;

		//----------------------------------------------------
		//パーツを消すまでの秒数（個別指定、負の値なら共通値が使われる）
		[Description("パーツを消すまでの秒数（個別指定、負の値なら共通値が使われる）")]
		public float EraseSec = -1.0f;

		//----------------------------------------------------
		//壊れ後に小パーツを消すかどうか
		[Description("壊れ後にパーツを消すモード")]
		EraseModeEnum EraseMode = EraseModeEnum.Partial;

		/// <summary>
		/// Only Partial fills the Erase and Remain lists in initErase. All destroys the whole game
		/// object once the timer passes EraseSec. None stops updateErase before the timer runs.
		/// </summary>
		public enum EraseModeEnum
		{
			//----------------------------------------------------
			//壊れ後に小パーツを消さない
			None,

			//----------------------------------------------------
			//壊れ後に小パーツを消す
			Partial,


			//----------------------------------------------------
			//壊れ後に小パーツも全部消す
			All,
		}

		/// <summary>
		/// In Partial mode this lets on-screen pieces be erased too. Together with EraseSec exactly
		/// 0, setBreak erases the Erase group at the moment of breaking.
		/// </summary>
		[Description( "視界内でも時間経過で消す" )]
		public bool IsEraseInView = false;

		//***********************************************************
		//ハブ

		private ActivationModifier ModActivateBefore;
		/// <summary>
		/// Before toggles the intact bodies, After the fragments, Item the item bodies, and Erase
		/// is retargeted to whatever pieces are being erased.
		/// </summary>
		private ActivationModifier ModActivateAfter;
		private ActivationModifier ModActivateItem;
		private ActivationModifier ModActivateErase;

		/// <summary>
		/// The After layer and type modifiers split fragments by mass: zero-mass ones go to the
		/// Keyframe pair, the rest to the Dynamics pair.
		/// </summary>
		private LayerModifier ModLayerBefore;
		private LayerModifier ModLayerAfterKeyframe;
		private LayerModifier ModLayerAfterDynamics;
		private LayerModifier ModLayerItem;

		private BodyTypeModifier ModTypeBefore;
		private BodyTypeModifier ModTypeAfterKeyframe;
		private BodyTypeModifier ModTypeAfterDynamics;
		private BodyTypeModifier ModTypeItem;

		/// <summary>
		/// Both target every After body; the velocity one carries the first fragment's velocity
		/// over to all fragments.
		/// </summary>
		private BodyTransformModifier ModTransformAfter;
		private BodyVelocityModifier ModVelocityAfter;

		private BodyImpulseModifier ModImpulse;
		/// <summary>
		/// Retargeted to a single body by setVector; setVelocity reuses it without setting targets,
		/// so it acts on whatever targets were last assigned.
		/// </summary>
		private BodyVelocityModifier ModVelocity;

		//***********************************************************
		//リスト

		private List<int> Before = new List<int>();
		/// <summary>
		/// Body indices into RigidBody. Before holds names containing "_before" or "_nonbreak",
		/// Item holds "_item", After holds everything else.
		/// </summary>
		private List<int> After = new List<int>();
		private List<int> Item = new List<int>();
		/// <summary>
		/// Erase and Remain split After in initErase and are filled only in Partial mode.
		/// </summary>
		private List<int> Erase = new List<int>();
		private List<int> Remain = new List<int>();

		//***********************************************************
		//セーブ

#region SaveData
		[Serializable]
		public class SaveData : ICloneable
		{
			public Guid SaveGUID;
			public string FolderName = "";
			//
			public bool IsBreak;

			//----------------------------------------------------
			//SaveDataをコピーして使うならここでcloneする
			public SaveData Clone()
			{
				// A shallow copy is enough because every field is a value type or an immutable
				// string.
				return (SaveData)(MemberwiseClone());
			}
			object ICloneable.Clone()
			{
				return Clone();
			}

		}

		[InstanceGuid]
		public Guid SaveGUID;

		//セーブデータ
		private SaveData RigidBodyDestructSaveData;

		/// <summary>
		/// Returns one cached object, refreshing GUID, folder and IsBreak on each call, so callers
		/// share the same reference.
		/// </summary>
		public SaveData getSaveData()
		{
			if( RigidBodyDestructSaveData == null )
			{
				RigidBodyDestructSaveData = new SaveData();
			}
			RigidBodyDestructSaveData.SaveGUID = SaveGUID;
			// With no folder, the path from an earlier call or from doAwake is kept.
			if( GameObject.Folder != null )
			{
				RigidBodyDestructSaveData.FolderName = GameObject.Folder.Path;
			}
			RigidBodyDestructSaveData.IsBreak = IsBreak;

			return RigidBodyDestructSaveData;
		}
		/// <summary>
		/// Only IsBreak is restored. If this runs before doStart, doStart takes the already-broken
		/// shortcut.
		/// </summary>
		public void setSaveData( SaveData saveData )
		{
			if( saveData == null ) return;

			IsBreak = saveData.IsBreak;
		}
#endregion

		//----------------------------------------------------
		//別の物体との接触で壊れるか
		private bool OnContactBreak;

		//----------------------------------------------------
		//壊れた後にパーツを消すまでのタイマー
		float EraseTimer;

		//***********************************************************
		//初期化

		// ゲーム開始時entity構築後に呼ばれる
		protected override void doAwake()
		{
			base.doAwake();

			IsEnableRemove = true;

			//セーブデータ
			RigidBodyDestructSaveData = new SaveData();
			if( GameObject.Folder != null )
			{
				RigidBodyDestructSaveData.FolderName = GameObject.Folder.Path;
			}

			// Registration with both managers here is matched by the calls in doOnDestroy.
			SingletonBehavior< SaveDataManager >.Instance.setSaveDataRigidBodyDestruct( this );
			SingletonBehavior< ObjectManager >.Instance.addBehaviorList( ObjectManager.ListType.RigidBodyDestruct, this );

			//メッシュをここで取得
			Mesh = GameObject.getComponent< Mesh >();

			// 個別の EraseSec が負（未指定）のとき、静的な共通値をコピーする
			if( EraseSec < 0.0f )
			{
				// Copied once at awake, so EraseSec -1 becomes 3.0, and later changes to
				// EraseSecCommon do not reach awake instances.
				EraseSec = EraseSecCommon;
			}
		}

		// ゲーム終了時entity削除直前に呼ばれる
		protected override void doOnDestroy()
		{
			base.doOnDestroy();

			// Manager instances are null-checked here but not in doAwake.
			if( SingletonBehavior<SaveDataManager>.Instance != null )
			{
				SingletonBehavior<SaveDataManager>.Instance.getSaveDataRigidBodyDestruct( this );
			}
			if( SingletonBehavior<ObjectManager>.Instance != null )
			{
				SingletonBehavior<ObjectManager>.Instance.delBehaviorList( ObjectManager.ListType.RigidBodyDestruct, this );
			}
		}

		/// <summary>
		/// Hashed once per instance at construction and used by triggerBrokenSound.
		/// </summary>
		private uint TriggerBreak = str.makeHash( "SND_DF_SM_SE_BREAK" );

		//----------------------------------------------------
		//メッシュ操作用。パーツを消去するために使う。
		Mesh Mesh;

		//----------------------------------------------------
		//破壊後に消去するパーツが残っているか
		private bool IsErase = true;
		/// <summary>
		/// One After body in every ErasePartsDiv stays; with 2, roughly half the fragments remain.
		/// </summary>
		private int ErasePartsDiv = 2;

		//----------------------------------------------------
		//破壊方向
		public vec3 BreakDir = vec3.Zero;

		//----------------------------------------------------
		//少し浮き上がるインパルス
		public float UpImpulse = 0.1f;

		//----------------------------------------------------
		//破壊インパルス爆散、強さ
		public float ExplodeImpulse = 0.001f;

		//----------------------------------------------------
		//破壊インパルス爆散、鉛直比率
		public float YImpulseGain;

		//ステージ彫刻用。動的ではあるが、壊すタイミングが無い静的な奴
		public bool IsStatic = false;

		//----------------------------------------------------
		[DataMember][WwiseProperty]
		private float BreakForce;


		// ----------------------------------------------------
		// 開始時に呼ばれる
		protected override void doStart()
		{
			base.doStart();

			// An already broken object (e.g. restored from save) turns physics off, hides the mesh
			// and disables collider layers 0 to 2. It returns before any list or modifier is
			// built, so those fields stay null or empty.
			if( IsBreak )
			{
				RigidBody.PhysicsActive = false;

				Mesh mesh = GameObject.getComponent<Mesh>();
				if( mesh )
				{
					mesh.Enabled = false;
				}
				CollidersAccessor.setLayerEnable( 0, false );
				CollidersAccessor.setLayerEnable( 1, false );
				CollidersAccessor.setLayerEnable( 2, false );

				return;
			}

			//-------------------------------------------------
			//リスト化

			List<int>Static = new List<int>();
			List<int>Dynamic = new List<int>();
			// "_before"/"_nonbreak" is tested first, so a name that also contains "_item" lands in
			// Before. Example: bodies a_before, p0 (mass 1), p1 (mass 0), a_item give Before [0],
			// After [1,2], Dynamic [1], Static [2], Item [3].
			for( int i = 0 ; i < RigidBody.BodyNum ; i ++ )
			{
				string name = RigidBody.BodyName[ i ];

				if( name.Contains( "_before" ) || name.Contains( "_nonbreak" ) )
				{
					Before.Add( i );
				}
				else if( name.Contains( "_item" ) )
				{
					Item.Add( i );
				}
				else
				{
					After.Add( i );

					if( RigidBody.getMass((uint)i) == 0.0f )
					{
						Static.Add( i );
					}
					else
					{
						Dynamic.Add( i );
					}
				}
			}

			//-------------------------------------------------
			//反応

			ModActivateBefore = new ActivationModifier();
			// Intact and item bodies start active; the After group is deactivated further down, so
			// fragments stay out of the simulation until setBreak.
			ModActivateBefore.setupRigidBody( RigidBody );
			ModActivateBefore.setTargetIdCount( (uint)Before.Count );
			for( uint i = 0 ; i < Before.Count; i ++ )
			{
				int index = Before[ (int)i ];
				ModActivateBefore.TargetId[ (int)i ] = index;
			}
			ModActivateBefore.Activate = true;
			ModActivateBefore.request();

			ModActivateItem = new ActivationModifier();
			ModActivateItem.setupRigidBody( RigidBody );
			ModActivateItem.setTargetIdCount( (uint)Item.Count );
			for( uint i = 0 ; i < Item.Count; i ++ )
			{
				int index = Item[ (int)i ];
				ModActivateItem.TargetId[ (int)i ] = index;
			}
			ModActivateItem.Activate = true;
			ModActivateItem.request();

			// The three After modifiers share one target order, so slot i refers to the same body
			// in each.
			ModActivateAfter = new ActivationModifier();
			ModTransformAfter = new BodyTransformModifier();
			ModVelocityAfter = new BodyVelocityModifier();
			ModActivateAfter.setupRigidBody( RigidBody );
			ModTransformAfter.setupRigidBody( RigidBody );
			ModVelocityAfter.setupRigidBody( RigidBody );
			ModActivateAfter.setTargetIdCount( (uint)After.Count );
			ModTransformAfter.setTargetIdCount( (uint)After.Count );
			ModVelocityAfter.setTargetIdCount( (uint)After.Count );
			for( int i = 0 ; i < After.Count; i ++ )
			{
				int index = After[ i ];
				ModActivateAfter.TargetId[ i ] = index;
				ModTransformAfter.TargetId[ i ] = index;
				ModVelocityAfter.TargetId[ i ] = index;
			}
			ModActivateAfter.Activate = false;
			ModActivateAfter.request();

			//壊れた後に消す奴
			ModActivateErase = new ActivationModifier();
			// No targets are set yet; setBreak and updateErase assign them when pieces are erased.
			ModActivateErase.setupRigidBody( RigidBody );

			//-------------------------------------------------
			//接触、レイ

			ModLayerBefore = new LayerModifier();
			ModTypeBefore = new BodyTypeModifier();
			ModLayerBefore.setupRigidBody( RigidBody );
			ModTypeBefore.setupRigidBody( RigidBody );
			ModLayerBefore.setTargetIdCount( (uint)Before.Count );
			ModTypeBefore.setTargetIdCount( (uint)Before.Count );
			for( int i = 0 ; i < Before.Count; i ++ )
			{
				int index = Before[ i ];
				ModLayerBefore.TargetId[ i ] = index;
				ModTypeBefore.TargetId[ i ] = index;
			}

			// IsStatic puts the intact bodies on the Background layer, and doOnContact also
			// returns early for it.
			if( IsStatic )
			{
				ModLayerBefore.LayerId = HavokSystem.Layer.Background;
			}
			else
			{
				ModLayerBefore.LayerId = HavokSystem.Layer.Rigidbody;
			}


			ModLayerBefore.request();

			//bodyの静的動的変更
			ModTypeBefore.setBodyType( BodyTypeModifier.BodyType.Static );
			// Intact bodies start Static; startActivate later reuses this modifier to switch them
			// to Dynamic.
			ModTypeBefore.request();

			ModLayerItem = new LayerModifier();
			ModTypeItem = new BodyTypeModifier();
			ModLayerItem.setupRigidBody( RigidBody );
			ModTypeItem.setupRigidBody( RigidBody );
			ModLayerItem.setTargetIdCount( (uint)Item.Count );
			ModTypeItem.setTargetIdCount( (uint)Item.Count );
			for( int i = 0 ; i < Item.Count; i ++ )
			{
				int index = Item[ i ];
				ModLayerItem.TargetId[ i ] = index;
				ModTypeItem.TargetId[ i ] = index;
			}
			// Items are made Static on the Background layer, and dispBreakAfter hides their mesh
			// parts in both states.
			ModLayerItem.LayerId = HavokSystem.Layer.Background;
			ModLayerItem.request();
			ModTypeItem.setBodyType( BodyTypeModifier.BodyType.Static );
			ModTypeItem.request();

			ModTypeAfterKeyframe = new BodyTypeModifier();
			ModTypeAfterDynamics = new BodyTypeModifier();
			ModLayerAfterKeyframe = new LayerModifier();
			ModLayerAfterDynamics = new LayerModifier();
			ModTypeAfterKeyframe.setupRigidBody( RigidBody );
			ModTypeAfterDynamics.setupRigidBody( RigidBody );
			ModLayerAfterKeyframe.setupRigidBody( RigidBody );
			ModLayerAfterDynamics.setupRigidBody( RigidBody );
			// Only targets are assigned here; their layer and body type values are set when
			// setBreak runs.
			ModTypeAfterKeyframe.setTargetIdCount( (uint)Static.Count );
			ModLayerAfterKeyframe.setTargetIdCount( (uint)Static.Count );
			for( int i = 0 ; i < Static.Count; i ++ )
			{
				int index = Static[ i ];
				ModTypeAfterKeyframe.TargetId[ i ] = index;
				ModLayerAfterKeyframe.TargetId[ i ] = index;
			}
			ModTypeAfterDynamics.setTargetIdCount( (uint)Dynamic.Count );
			ModLayerAfterDynamics.setTargetIdCount( (uint)Dynamic.Count );
			for( int i = 0 ; i < Dynamic.Count; i ++ )
			{
				int index = Dynamic[ i ];
				ModTypeAfterDynamics.TargetId[ i ] = index;
				ModLayerAfterDynamics.TargetId[ i ] = index;
			}

			//-------------------------------------------------
			//撃たれた方向に破壊される演出
			ModImpulse = new BodyImpulseModifier();
			ModImpulse.setupRigidBody( RigidBody );

			ModVelocity = new BodyVelocityModifier();
			// Both modifiers get their targets per call in setVector; the mesh is then set to its
			// intact look and the erase split is chosen.
			ModVelocity.setupRigidBody( RigidBody );

			//-------------------------------------------------
			//壊れたあとの制御
			dispBreakAfter( false );

			//-------------------------------------------------
			// 壊れた後すぐに消すものの取捨選択
			initErase();
		}

		public override void update()
		{
			base.update();

			// updateErase runs every update but returns at once until the object is broken.
			updateErase();
		}

		public override void doHitRay( Hit hit )
		{
			base.doHitRay( hit );

			if( IsBreak == false )
			{
				if( IsSkipHitRay == false && isHitStartCommon( hit ) )
				{
					if( IsSkipRayBreak == false )
					{
						// Example: a hit vector of (0,0,10) becomes (0,0,7) for a shot and
						// (0,0,12) for any other break type.
						vec3 dir = hit.Vector * typeGain( hit.BreakType );

						setBreak( dir, hit.Position, hit.Normal, hit.AttackGameObject, hit.BreakType );

						triggerBrokenSound( hit.Position, hit.Vector );
						return;
					}

					// Skip-break path: the intact bodies become dynamic and the struck body is
					// pushed.
					startActivate( );

					setVector( hit );
				}
			}
			else
			{
				// After breaking, every ray hit pushes the struck fragment.
				setVector( hit );
			}
		}

		/// <summary>
		/// Unlike rays, sphere hits have no push-without-break option; IsSkipHitSphere blocks them
		/// entirely while intact.
		/// </summary>
		public override void doHitSphere( Hit hit )
		{
			base.doHitSphere( hit );

			if( IsBreak == false )
			{
				if( IsSkipHitSphere == false )
				{
					if( isHitStartCommon( hit ) )
					{
						vec3 dir = hit.Vector * typeGain( hit.BreakType );

						setBreak( dir, hit.Position, hit.Normal, hit.AttackGameObject, hit.BreakType );

						triggerBrokenSound( hit.Position, hit.Vector );
					}

				}
			}
			else
			{
				setVector( hit );
			}
		}

		/// <summary>
		/// Breaks only if doOnHavokContact flagged OnContactBreak earlier; the flag is cleared
		/// afterwards so the break runs once.
		/// </summary>
		public override void doOnContact()
		{
			if( IsStatic ) return;

			if( IsSkipOnContact == false )
			{
				startActivate();
			}

			//接触した物体による破壊
			if( OnContactBreak )
			{
				// The own game object is passed as attacker, so setBreak's weapon lookup searches
				// this object.
				setBreak( vec3.AxisY, GameObject.Transform.Position, vec3.AxisY, GameObject, 0 );

				triggerBrokenSound( GameObject.Transform.Position, vec3.AxisY );

				OnContactBreak = false;
			}
		}

		/// <summary>
		/// Only the component at index 1 of the event is checked, and only while the object is
		/// intact.
		/// </summary>
		public override void doOnHavokContact( HavokContactEvent ev )
		{
			OnContact = true;

			//破壊される前の接触物体が重要
			if( IsBreak == false )
			{
				PhysicsBase bodyCom = ev.getComponent( 1 );
				if( bodyCom )
				{
					RigidBodyController rbObj = bodyCom.GameObject.getComponent<RigidBodyController>();
					if( rbObj && rbObj.IsBreakOnContact )
					{
						OnContactBreak = true;
					}
				}
			}
		}

		/// <summary>
		/// Shoot scales the hit vector by 0.7 and every other type by 1.2; the initial 1.0 is
		/// always overwritten.
		/// </summary>
		private float typeGain( uint type )
		{
			float gain = 1.0f;
			if( type == BreakType.Shoot )
			{
				gain = 0.7f;
			}
			else
			{
				gain = 1.2f;
			}

			return gain;
		}

		/// <summary>
		/// Guarded by IsDynamic, so only the first call switches the Before bodies to Dynamic.
		/// </summary>
		public override void startActivate()
		{
			if( IsDynamic == true ) return;

			//### bodyの静的動的変更

			if( ModTypeBefore != null )
			{
				ModTypeBefore.setBodyType( BodyTypeModifier.BodyType.Dynamic );
				ModTypeBefore.request();
			}

			IsDynamic = true;
		}

		//----------------------------------------------------
		public void setAlreadyBreak()
		{
			// Sets only the flag: no mesh, layer or physics change happens here, and a later
			// setBreak returns at once.
			IsBreak = true;
		}

		//----------------------------------------------------
		//破壊
		public void setBreak ( vec3 dir, vec3 pos, vec3 normal, GameObject attackGameObj, uint type )
		{
			// Repeated calls after the first break return here.
			if( IsBreak ) return;

			// With collider layer 1 disabled, the weapon is taken from the attacker or from the
			// bullet's owner, and its landing component receives the hit data.
			if( CollidersAccessor.isLayerEnable( 1 ) == false )
			{
				Weapon weapon = attackGameObj.getComponent<Weapon>();
				if( weapon == null )
				{
					BulletBase bullet = attackGameObj.getComponent<BulletBase>();
					if( bullet != null )
					{
						weapon = bullet.ownerWeapon;
					}
				}

				if( weapon != null )
				{
					EPVExpertObjectLanding bullet = weapon.GameObject.getComponent<EPVExpertObjectLanding>();
					if( bullet != null )
					{
						bullet.request( attackGameObj, GameObject, pos, dir, normal, MaterialId.Index );
					}
				}
			}

			// Disabling collider layers 0 to 2 stops further ray and sphere hits from reaching the
			// intact shape.
			CollidersAccessor.setLayerEnable( 0, false );
			CollidersAccessor.setLayerEnable( 1, false );
			CollidersAccessor.setLayerEnable( 2, false );

			//bodyの位置の"0"は先頭ボディの意味
			uint firstBody = ( uint )Before[ 0 ];
			// Before[0] requires at least one before body; the game object is snapped to it before
			// the fragments are placed.
			GameObject.Transform.Position = RigidBody.getBodyPosition( firstBody );
			GameObject.Transform.Rotation = RigidBody.getBodyRotation( firstBody );

			//後処理0：破片の速度を引き継ぐ
			if( After.Count > 0 )
			{
				// The first fragment's velocity is copied to all fragments, submitted after the
				// transform request below.
				vec3 linearVeloVec = RigidBody.getBodyLinearVelocity( ( uint )After[ 0 ] );
				ModVelocityAfter.setLinearVelocity( linearVeloVec );
			}

			//前の形状を消す
			ModActivateBefore.Activate = false;
			ModActivateBefore.request();

			//後処理1
			if( IsEraseInView && EraseSec == 0.0f )
			{
				// Instant-erase path: the Erase group is deactivated, and ModActivateAfter is
				// retargeted to Remain only, so erased pieces never become active.
				ModActivateErase.setTargetIdCount( (uint)Erase.Count );
				for( int i = 0 ; i < Erase.Count; i ++ )
				{
					int index = Erase[ i ];
					ModActivateErase.TargetId[ i ] = index;
				}
				ModActivateErase.Activate = false;
				ModActivateErase.request();

				ModActivateAfter.setTargetIdCount( (uint)Remain.Count );
				for( int i = 0 ; i < Remain.Count; i ++ )
				{
					int index = Remain[ i ];
					ModActivateAfter.TargetId[ i ] = index;
				}
				ModActivateAfter.Activate = true;
				ModActivateAfter.request();
			}
			else
			{
				// Otherwise every After body is activated.
				ModActivateAfter.Activate = true;
				ModActivateAfter.request();
			}

			//後処理1 end
			//後処理2
			ModLayerAfterKeyframe.LayerId = HavokSystem.Layer.Background;
			ModLayerAfterDynamics.LayerId = HavokSystem.Layer.Rigidbody;
			ModLayerAfterKeyframe.request();
			ModLayerAfterDynamics.request();

			ModTypeAfterKeyframe.setBodyType( BodyTypeModifier.BodyType.Static );
			ModTypeAfterDynamics.setBodyType( BodyTypeModifier.BodyType.Dynamic );
			ModTypeAfterKeyframe.request();
			ModTypeAfterDynamics.request();

			//破片のbodyをjointと同じ位置にセットする
			ModTransformAfter.setToJoint();
			// Fragments are placed at their joints before the carried velocity is requested.
			ModTransformAfter.request();
			ModVelocityAfter.request();

			// A new modifier set up without target IDs carries the scaled hit direction.
			BodyImpulseModifier impulse = new BodyImpulseModifier();
			impulse.setupRigidBody( RigidBody );
			impulse.setLinearImpulse( dir );
			impulse.request();

			//X,Zを弾けさせる
			if( type != BreakType.Fire )
			{
				// For non-fire breaks, an explode impulse scaled by ExplodeImpulse and
				// YImpulseGain (default 0) is added, plus an upward push of UpImpulse.
				BodyImpulseModifier ExplodeModImpulse = new BodyImpulseModifier();
				ExplodeModImpulse.setupRigidBody( RigidBody );
				ExplodeModImpulse.setExplodeImpulse( ExplodeImpulse, 1.0f, YImpulseGain, 1.0f );
				ExplodeModImpulse.request();

				//少し上に浮かせる
				BodyImpulseModifier ModUpImpulse = new BodyImpulseModifier();
				ModUpImpulse.setupRigidBody( RigidBody );
				ModUpImpulse.setLinearImpulse( new vec3( 0, UpImpulse, 0 ) );
				ModUpImpulse.request();
			}

			//破壊時のエフェクト
			EPVExpertDestruction effect = GameObject.getComponent<EPVExpertDestruction>();
			if( effect != null ) effect.play();

			//壊れたあとの制御
			dispBreakAfter( true );

			// Deactivation is disabled for the whole body, then cleared again for each Item body.
			RigidBody.DeactivationDisable = true;

			foreach( int index in Item )
			{
				RigidBody.setDeactivationDisable( ( uint )index, false );
			}

			// Hides the Erase pieces' mesh parts. Clearing both lists and IsErase means
			// updateErase never runs its timer for this object.
			if( IsEraseInView && EraseSec == 0.0f )
			{
				for( int i = 0 ; i < Erase.Count; i ++ )
				{
					int index = Erase[ i ];
					int meshIndex = RigidBody.getBodyMeshParts( ( uint )index );
					Mesh.PartsEnable[ meshIndex ] = false;
				}

				//一回限りだ
				Erase.Clear();
				Remain.Clear();

				IsErase = false;
			}

			//最後に宣言！破壊完了
			IsBreak = true;

			// IsBreak is set last, and EraseTimer restarts so the erase countdown is measured from
			// this break.
			EraseTimer = 0.0f;
		}


		//----------------------------------------------------
		public void removeItem()
		{
			// Null before doStart, or when doStart took the already-broken path.
			if( ModActivateItem == null ) return;
			ModActivateItem.Activate = false;
			ModActivateItem.request();
		}

		//----------------------------------------------------
		public void setVelocity( vec3 lvel )
		{
			// The intact bodies are made dynamic first, so the velocity acts on simulated bodies.
			startActivate();
			ModVelocity.setLinearVelocity( lvel );
			ModVelocity.request();
		}

		public void setVelocity( vec3 lvel, vec3 avel )
		{
			startActivate();
			ModVelocity.setVelocity( lvel, avel );
			ModVelocity.request();
		}

		//--------------------------------------------------------
		private void setVector( Hit hit )
		{
			// Mode 0 pushes the hit body with an impulse and mode 1 sets its velocity. Any other
			// mode changes no physics, but callEffect still runs.
			switch( hit.Mode )
			{
				case 0 :
					ModImpulse.setTargetIdCount( 1 );
					ModImpulse.TargetId[ 0 ] = hit.RigidBodyIndex;
					ModImpulse.setLinearImpulse( hit.Vector );
					ModImpulse.request();
					break;
				case 1 :
					ModVelocity.setTargetIdCount( 1 );
					ModVelocity.TargetId[ 0 ] = hit.RigidBodyIndex;
					ModVelocity.setLinearVelocity( hit.Vector );
					ModVelocity.request();
					break;
			}

			callEffect( hit.AttackGameObject, hit.Position, hit.Vector, hit.Normal );
		}

		//--------------------------------------------------------
		// 壊れた後すぐに消すものを決める
		private void initErase()
		{
			// Positions in After, not body indices, decide the split. Example: ErasePartsDiv 2,
			// RemainIndex 1, After [4,5,6,7] gives Remain [5,7] and Erase [4,6].
			if( EraseMode != EraseModeEnum.Partial ) return;

			int RemainIndex = Util.getRandI( 0, ErasePartsDiv - 1 );
			for( int i = 0 ; i < After.Count; i ++ )
			{
				int index = After[ i ];
				if( i % ErasePartsDiv == RemainIndex )
				{
					Remain.Add( index );
				}
				else
				{
					Erase.Add( index );
				}
			}
		}

		//--------------------------------------------------------
		// 破壊後のパーツ消去
		private void updateErase()
		{
			if( IsBreak == false ) return;
			if( IsErase == false ) return;

			if( EraseMode == EraseModeEnum.None )
			{
				return;
			}

			EraseTimer += via.Application.ElapsedSecond;
			// Strictly greater: with EraseSec 3, erasing starts on the first update after three
			// seconds.
			if( EraseTimer <= EraseSec ) return;

			switch( EraseMode )
			{
				case EraseModeEnum.All: //全消し
                    // All mode removes the entire game object, intact parts included.
                    via.GameObject.destroy( GameObject );
					break;

				case EraseModeEnum.Partial: //部分消し
					List<int> TargetErase = new List<int>();
					for( int j = 0 ; j < Erase.Count; j ++ )
					{
						vec3 pos = RigidBody.getBodyPosition( ( uint )Erase[ j ] );
						// Pieces in camera view are kept unless IsEraseInView, and are checked
						// again on every later update.
						if( IsEraseInView || SingletonBehavior< CameraManager >.Instance.isInCameraView( pos, 1.0f, 1.0f, false ) == false )
						{
							TargetErase.Add( Erase[ j ] );
						}
					}

					//-------------------------------
					if( TargetErase.Count > 0 )
					{
						ModActivateErase.setTargetIdCount( (uint)TargetErase.Count );
						for( int i = 0 ; i < TargetErase.Count; i ++ )
						{
							int index = TargetErase[ i ];

							ModActivateErase.TargetId[ i ] = index;

							int meshIndex = RigidBody.getBodyMeshParts( ( uint )index );
							Mesh.PartsEnable[ meshIndex ] = false;

							// Removing from Erase while iterating the separate TargetErase list
							// leaves the loop's own list untouched.
							Erase.Remove( index );
						}
						ModActivateErase.Activate = false;
						ModActivateErase.request();
					}
					break;
			}

			// Once nothing is left to erase, IsErase stops all later updates.
			if( Erase.Count <= 0 )
			{
				IsErase = false;
			}
		}

		//--------------------------------------------------------
		private void dispBreakAfter( bool isBreak )
		{
			// Intact parts are shown and fragments hidden when isBreak is false; it is the reverse
			// when true. Item parts are hidden either way.
			foreach( int index in Before )
			{
				int meshIndex = RigidBody.getBodyMeshParts( ( uint )index );
				Mesh.PartsEnable[ meshIndex ] = !isBreak;

			}

			foreach( int index in After )
			{
				int meshIndex = RigidBody.getBodyMeshParts( ( uint )index );
				Mesh.PartsEnable[ meshIndex ] = isBreak;
			}

			foreach( int index in Item )
			{
				int meshIndex = RigidBody.getBodyMeshParts( ( uint )index );
				Mesh.PartsEnable[ meshIndex ] = false;
			}
		}

		//--------------------------------------------------------
		private void triggerBrokenSound( vec3 position, vec3 impulse )
		{
			// The sound plays only if a WwiseContainer is present. BreakForce is set only then, as
			// the impulse length, e.g. (3,4,0) gives 5.
			WwiseContainer wwisecontainer = GameObject.getComponent<WwiseContainer>();
			if( wwisecontainer )
			{
				wwisecontainer.trigger( TriggerBreak, position );
				BreakForce = MathEx.length( impulse );
			}
		}
	}

}
