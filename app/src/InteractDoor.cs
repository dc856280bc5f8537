/*
 * Turns an interaction on a door into a single open attempt that is handed to a DoorPush found on
 * this object or one of its parents. setInteract marks the detail-search state, reports success,
 * forwards the request to DoorPush and runs the FSM. The DoorPush and MapDoor references are
 * gathered at awake and dropped on destroy. lateUpdate closes the interaction once KeyWait is no
 * longer positive, and InteractClose then asks MapDoor to change the door state. setInteractByPush
 * sets a one-shot flag that setInteract copies into isInteractSuccessByPush for outside readers.
 */
using System;
using via;
using via.attribute;
using via.motion;
using via.navigation;
using via.render;


/*
ドアの開閉部分インタラクトクラス

*/
namespace app
{
	[via.attribute.MenuCategoryAttribute("Behavior/Level/")]
	public class InteractDoor : InteractObjectBase
	{
		//ロックされたものに対してDoorPushのsetInteractをしない場合にtrue
		[DataMember]
		[Description("ロック時のアイテムチェックで条件満たしたらTargetObjectにSendMessageしない")]
		private bool NoSendMsgItemCheckOK = true;


		private DoorPush DoorPush = null;
		private app.MapDoor MapDoorComp = null;

		//押された場合はtrue
		private bool IsInteractByPush = false;
		//Pull時にPushは失敗するため、その情報を持っておく（外部参照用）
		public bool isInteractSuccessByPush { get; private set; }


		[DataMember]
		[Description("おまけ機能")]
		private ExtraParam ExtraCommand = new ExtraParam();
		[Serializable]
		private class ExtraParam
		{
			//UIPush時に最大開き角度を設定
			public bool IsSetMaxOpenAngle = false;
			public float MaxOpenAngle = 90f;
		}

		[Description("ロックされたドアを揺らせるか")]
		[DataMember]
		private bool IsLockedDoorShakable = true;

		///********************************************************************/
		//ドアを押した場合に同時で処理するための外部呼び出し用メソッド
		public void setInteractByPush(GameObject userObject)
		{
			IsInteractByPush = true;
			setInteract(userObject);
		}

		public override void setInteract(GameObject userObject)
		{
			//ドア引処理中だったら引処理をスキップ（引は1回のみ）
			bool IsInteractByPush_Temp = IsInteractByPush;
			// The flag is cleared before the early return, so a push that arrives during an active
			// search does not carry over into a later plain setInteract.
			IsInteractByPush = false;
			// Stops re-entry until InteractClose clears the state.
			if (IsDetailSearch == true)
				return;


			IsDetailSearch = true;

			// With KeyWait at zero, the next lateUpdate sees an active search and calls
			// InteractClose, so the interaction lasts about one frame.
			KeyWait = 0f;

			//成功したか
			bool isCheckOk = false;

			successInteract();

			// True only when this call came through setInteractByPush.
			isInteractSuccessByPush = IsInteractByPush_Temp;


			//ドアオブジェクトにDoorPushがついていたらSendMessageする
			if (DoorPush != null)
			{
				//Trueの場合は独自チェックによりSendMessageしない
				if ((NoSendMsgItemCheckOK == false) || (false == isCheckOk))
				{
					DoorPush.setInteract(userObject, IsLockedDoorShakable, false);

					FsmExecute();
				}

				//更新されていない場合は確実にインタラクトをオフにする
				if (base.GameObject.Update == false)
				{
					// A stopped object gets no lateUpdate, so the interaction is closed here
					// instead.
					InteractClose();
				}
			}

		}

		/// <summary>
		/// With a DoorPush, key help appears only when it is enabled and the door is Locked;
		/// without one, the flag is returned as is.
		/// </summary>
		public override bool isDispTargetKeyHelp()
		{
			//DoorPushがなかったらデフォルト通りに処理
			if (DoorPush != null)
			{
				//ロックされているときのみキーヘルプ表示
				if( (IsDispTargetKeyHelp == true)
					&& (DoorPush.doorState == app.DoorPush.State.Locked) )
				{
					return true;
				}
				return false;
			}
			return IsDispTargetKeyHelp;
		}

		public override bool isMoveInteractPause()
		{
			return true;
		}

		//強制終了
		public override void ForcedTermination()
		{
			//強制的にドアを閉める
			InteractClose();
			//インタラクト終了
			base.ForcedTermination();
		}

		/********************************************************************/
		override protected void doAwake()
		{
			base.doAwake();

			_InteractCategory = Category.ManualInteract;
			_InteractType = Type.ManualDoor;

			gatherComponents();
		}
		override protected void doStart()
		{
		    base.doStart();
   		}

		//更新
		public override void lateUpdate()
		{
			base.lateUpdate();

			if (IsDetailSearch == true)
			{
				if (KeyWait <= 0)
				{
					//強制的にドアを閉める
					InteractClose();
				}
			}


			if (KeyWait > 0f)
				KeyWait -= Application.ElapsedSecond;
		}

		//破棄される時に呼ばれる
		override protected void doOnDestroy()
		{
			base.doOnDestroy();
			releaseComponents();
		}

		/********************************************************************/
		//強制的にドアを閉める
		protected void InteractClose()
		{
			// The guard makes repeated calls harmless, for example ForcedTermination after
			// lateUpdate has already closed, so MapDoor changes state once per interaction.
			if (IsDetailSearch == true)
			{
				IsDetailSearch = false;

				if (MapDoorComp != null)
					MapDoorComp.ChangeDoorState();
			}
		}

		/// <summary>
		/// Both searches start at this object and walk up its parents; either result may be null,
		/// and every use checks it.
		/// </summary>
		private void gatherComponents()
		{
			//ドアオブジェクトにDoorPushがついていたら取得しておく
			DoorPush = Util.getComponentInParents<DoorPush>(base.GameObject);

			//マップドアコンポーネントを検索
			MapDoorComp = Util.getComponentInParents<MapDoor>(base.GameObject);
		}
		private void releaseComponents()
		{
			DoorPush = null;
			MapDoorComp = null;
		}
	}
}
