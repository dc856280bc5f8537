/*
 * Applies a one-shot batch of orders to the player in start: speed rates, an optional item put
 * into the player's inventory, a set of request flags forwarded to the player's IPlayerOrder, and
 * a forced close of the inventory menu. Each setting is applied only when its flag is checked, in
 * the order of the code. If the player object is missing, nothing happens and start doesn't end
 * the action; if only the order interface is missing, the action still ends without applying
 * anything.
 */
using System;
using via;
using via.fsm;
using via.attribute;


namespace app.fsm
{
    [DisplayName("appFsm.PlayerAction")]
	public class PlayerAction : via.fsm.Action
	{
		#region 列挙型
		public enum PlayerActionType
		{
			None,
			ForceCrawl,
			LeftArmCut,
			ForceSupine,
		}
		#endregion

		#region フィールド

		/// <summary>
		/// The DynamicBrowsable attribute names the isSetMoveSpeedRate property, which mirrors the
		/// flag below; each rate field is paired with a flag and such a getter in the same way.
		/// </summary>
		[DataMember]
		[DynamicBrowsable("isSetMoveSpeedRate", true)]
		private float MoveSpeedRate = 1.0f;

		/// <summary>
		/// Its attributes exclude it from data and browsing; it only exposes the flag by name for
		/// DynamicBrowsable.
		/// </summary>
		[IgnoreDataMember]
		[Browsable(false)]
		private bool isSetMoveSpeedRate {
			get {
				return this.IsSetMoveSpeedRate;
			}
		}

		[DataMember]
		[Description("歩き/走り速度の両方変更")]
		private bool IsSetMoveSpeedRate = false;

		[DataMember]
		[DynamicBrowsable("isSetWalkSpeedRate", true)]
		private float WalkSpeedRate = 1.0f;
		[IgnoreDataMember]
		[Browsable(false)]
		private bool isSetWalkSpeedRate {
			get {
				return this.IsSetWalkSpeedRate;
			}
		}

		[DataMember]
		[Description("歩き速度の変更")]
		private bool IsSetWalkSpeedRate = false;

		[DataMember]
		[DynamicBrowsable("isSetJogSpeedRate", true)]
		private float JogSpeedRate = 1.0f;
		[IgnoreDataMember]
		[Browsable(false)]
		private bool isSetJogSpeedRate {
			get {
				return this.IsSetJogSpeedRate;
			}
		}

		[DataMember]
		[Description("走り速度の変更")]
		private bool IsSetJogSpeedRate = false;

		[DataMember]
		[DynamicBrowsable( "isSetDyingWalkSpeedRate", true )]
		private float DyingWalkSpeedRate = 1.0f;
		[IgnoreDataMember]
		[Browsable(false)]
		private bool isSetDyingWalkSpeedRate {
			get {
				return this.IsSetDyingWalkSpeedRate;
			}
		}

		[DataMember]
		[Description( "瀕死時の歩き速度の変更" )]
		private bool IsSetDyingWalkSpeedRate = false;

		[DataMember]
		[DynamicBrowsable( "isSetDyingJogSpeedRate", true )]
		private float DyingJogSpeedRate = 1.0f;
		[IgnoreDataMember]
		[Browsable(false)]
		private bool isSetDyingJogSpeedRate {
			get {
				return this.IsSetDyingJogSpeedRate;
			}
		}

		[DataMember]
		[Description( "瀕死時の走り速度の変更" )]
		private bool IsSetDyingJogSpeedRate = false;

		[Description("アイテムをインベントリに入れる")]
		public bool IsItemInventryIn = false;

		/// <summary>
		/// Fallback lookup used only when ItemGameObject resolves to nothing: this ID and the
		/// container below are passed to GameManager.getCharacter.
		/// </summary>
		[DataMember]
		private ObjectID ItemGameObjectID = new ObjectID();

		[DataMember]
		private ObjectManager.SelectableContainerObjectName ItemGameObjContainer = new ObjectManager.SelectableContainerObjectName();

		/// <summary>
		/// Tried first when IsItemInventryIn is set; the result goes into ItemGameObjectObj.
		/// </summary>
		public GameObjectRef ItemGameObject;
		protected GameObject ItemGameObjectObj = null;

		/// <summary>
		/// Each request flag below maps to one IPlayerOrder call in start, sent in field order;
		/// e.g. setting both the start and the finish flag of a pair sends both calls in one run.
		/// </summary>
		[DisplayName("コデックスを見るアクションを開始する")]
		[DataMember]
		private bool RequestStartLookingAtCodexAction;

		[DisplayName("コデックスを見るアクションを終了する")]
		[DataMember]
		private bool RequestFinishLookingAtCodexAction;

		[DisplayName("コデックスにトラッカーをインストールするアクションをリクエストする")]
		[DataMember]
		private bool RequestCodexInstallAction;

		[DisplayName("コデックスの通話機能を操作するアクションをリクエストする")]
		[DataMember]
		private bool RequestCodexOperationAction;

		[DisplayName("コデックスのレーダーをリセットするアクションをリクエストする")]
		[DataMember]
		private bool RequestCodexResetAction;

		[DisplayName("刺青を見るアクションを開始する")]
		[DataMember]
		private bool RequestStartLookAtTattooAction;

		[DisplayName("刺青を見るアクションを終了する")]
		[DataMember]
		private bool RequestFinishLookAtTattooAction;

		[DisplayName("咳をするアクションを開始する")]
		[DataMember]
		private bool RequestStartCoughAction;

		[DisplayName("咳をするアクションを終了する")]
		[DataMember]
		private bool RequestFinishCoughAction;

		[DisplayName("船の揺れを開始する")]
		[DataMember]
		private bool RequestStartShipShake;

		[DisplayName("船の揺れを終了する")]
		[DataMember]
		private bool RequestFinishShipShake;

		[DisplayName("ガードを禁止する")]
		[DataMember]
		private bool RequestForbidGuard;

		[DisplayName("ガードを許可する")]
		[DataMember]
		private bool RequestAcceptGuard;

		/// <summary>
		/// Goes through MenuManager rather than the player order, yet is still reached only when
		/// the player and its order interface were found.
		/// </summary>
		[DisplayName("インベントリを強制的に閉じる")]
		[DataMember]
		private bool ForceCloseInventory;

		#endregion
		#region アクションに必要な関数
		public override void start(ActionArg arg)
		{
			GameObject playerObj = GameManager.getPlayer();
			if (playerObj != null)
			{
				IPlayerOrder setup = Util.getCharacterOrder<IPlayerOrder>(playerObj);
				if (setup != null)
				{
					if (IsSetMoveSpeedRate == true)
					{
						setup.setMoveSpeedRate(MoveSpeedRate);
					}

					if( IsSetWalkSpeedRate == true ){
						setup.setWalkSpeedRate( WalkSpeedRate );
					}

					if (IsSetJogSpeedRate  == true ){
						setup.setJogSpeedRate( JogSpeedRate );
					}

					if ( IsSetDyingWalkSpeedRate == true ){
						setup.setDyingWalkSpeedRate( DyingWalkSpeedRate );
					}

					if ( IsSetDyingJogSpeedRate == true ){
						setup.setDyingJogSpeedRate( DyingJogSpeedRate );
					}

					if ( IsItemInventryIn == true )
					{
						// The ref argument fills ItemGameObjectObj; if the GameObjectRef gives
						// nothing, the ID and container lookup writes into the same field.
						GameManager.getGameObject( ItemGameObject, ref ItemGameObjectObj );
						if (ItemGameObjectObj == null) {
							GameManager.getCharacter( ItemGameObjectID, ItemGameObjContainer, ref ItemGameObjectObj );
						}
						
						// インベントリインするアイテムが見つかった。
						if ( ItemGameObjectObj != null ) {
							insertInventry( playerObj );
						}
					}

					if ( this.RequestStartLookingAtCodexAction ) {
						setup.requestStartCodexAction();
					}

					if ( this.RequestFinishLookingAtCodexAction ) {
						setup.requestFinishCodexAction();
					}

					if ( this.RequestCodexInstallAction ) {
						setup.requestCodexInstallAction();
					}

					if ( this.RequestCodexOperationAction ) {
						setup.requestCodexOperationAction();
					}

					if ( this.RequestCodexResetAction ) {
						setup.requestCodexResetAction();
					}

					if ( this.RequestStartLookAtTattooAction ) {
						setup.requestStartLookAtTattooAction();
					}

					if ( this.RequestFinishLookAtTattooAction ) {
						setup.requestFinishLookAtTattooAction();
					}

					if ( this.RequestStartCoughAction ) {
						setup.requestStartCoughAction();
					}

					if ( this.RequestFinishCoughAction ) {
						setup.requestFinishCoughAction();
					}

					if ( this.RequestStartShipShake ) {
						setup.requestStartShipShake();
					}

					if ( this.RequestFinishShipShake ) {
						setup.requestFinishShipShake();
					}

					if ( this.RequestForbidGuard ) {
						setup.requestForbidGuard();
					}

					if ( this.RequestAcceptGuard ) {
						setup.requestAcceptGuard();
					}

					if ( this.ForceCloseInventory ) {
						MenuManager.Instance.forceCloseInventoryMenu();
					}
				}
				arg.notifyActionEnd();
			}
		}
		#endregion
		#region 自作関数

		/// <summary>
		/// Adds the Item of ItemGameObjectObj to the user's Inventory and returns the item case
		/// object that addItem reports through out, or null when the user has no Inventory. If the
		/// object has a parent, the object's own Item is used when present, otherwise the parent's;
		/// e.g. a child without an Item under an object that has one yields the parent's Item.
		/// </summary>
		public virtual GameObject insertInventry( GameObject userObject )
		{
			Inventory userInventory = userObject.getComponent<Inventory>();

			// インベントリを所持していない
			if (userInventory == null)
			{
				debug.errorLine("ユーザー：" + userObject.Name + "はインベントリを所持していません");
				return null;
			}

			// 取得アイテムオブジェクト
			GameObject nakamiObject = ItemGameObjectObj;

			// アイテムを抽出
			Item nakamiItem = nakamiObject.getComponent<Item>();
			if (nakamiObject.Transform.Parent != null)
			{
				nakamiObject = nakamiObject.Transform.Parent.GameObject;
				if (nakamiItem == null) { nakamiItem = nakamiObject.getComponent<Item>(); }
			}

			// アイテムケース（入れたアイテムケース内の場所を戻す）
			GameObject retItemCaseObj;

			// インベントリに入れる
			userInventory.addItem(nakamiItem, out retItemCaseObj);

			return retItemCaseObj;
		}

		#endregion
	}

}
