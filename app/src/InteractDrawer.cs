/*
 * Drives a drawer that opens and closes through an FSM on its owner (the parent object, or this
 * object when it has no parent) and places an item inside the first time it opens. setInteract
 * flips the open state through SetSwitch, which swaps the key help, writes the target state into
 * save data and sets it on the owner's Fsm. The item comes either from a directly referenced
 * GameObject or from an item ID resolved through GameManager, and is attached to the owner's
 * "ItemSet" joint or moved to the owner's pose. Each lateUpdate refreshes the stack count, keeps
 * the drawer disabled while its item reports isDropOrSceneSet, and otherwise re-enables it and
 * ends first-time handling.
 */
using System;
using via;
using via.attribute;
using via.fsm;
using via.navigation;
using via.physics;
using via.render;

namespace app
{
	/*
	ドロワークラス（家具引き出し）
	*/
	public class InteractDrawer : InteractObjectBase
	{
		[Description("OPEN時キーヘルプ設定")]
		public KeyHelpPlayable.SettingData KeyHelpSettingOpen = new KeyHelpPlayable.SettingData();
		[Description("CLOSE時キーヘルプ設定")]
		public KeyHelpPlayable.SettingData KeyHelpSettingClose = new KeyHelpPlayable.SettingData();


		/// <summary>
		/// Once the drawer is open, lateUpdate keeps IsEnable false.
		/// </summary>
		[Description("開いたら閉じない設定")]
		public bool IsNoClose;

		/// <summary>
		/// Read in doAwake to pick the starting key help; SetSwitch keeps it in step with the FSM
		/// state.
		/// </summary>
		[Hide]
		public bool NowDrawerOpen;
		/// <summary>
		/// Cleared in lateUpdate; gates both setFirstItem and the stack tracking in setItemStack.
		/// </summary>
		[Hide]
		public bool IsFirst = true;


		[Description("DrawerPosジョイントの情報を使用するか？（横向きにしたいとき等用）")]
		public bool UseDrawerPos;
		[Description("出現するGameObjectを直接指定するか？(取得しないもの用)")]
		public bool IsDirectGameObjectSet = false;
		[Description("出現するGameObjectを直接指定")]
		public GameObjectRef DirectSetGameObject;

		[Description("アイテムIDを指定(仮セット用)")]
		public string SetItemID = "DROP_TABLE_DEFAULT";
		/// <summary>
		/// Passed by setFirstItem to setItemCore; -1 leaves the item's stack untouched.
		/// </summary>
		[Description("スタック数を変更（-1で変更しない）")]
		public int ChangeStackNum = -1;
		[Description("直接指定のアイテムの座標を変更しない)")]
		public bool IsNotMovePosition = false;


		protected GameObject DrawerItem = null;
		protected app.Item DrawerItemCompo = null;
		protected GameObject OwnerObj = null;
		protected mat4 OwnerMat = new mat4();
		protected vec3 OwnerPosition = new vec3();
		protected Quaternion OwnerRotation = new Quaternion();

		protected Joint SetJoint = null;
		protected Joint DrawerItemJoint = null;

		/// <summary>
		/// Stays -1 unless the drawer is open, still in its first pass, and holds an item with an
		/// Item component.
		/// </summary>
		[Hide]
		public int ItemStackNum = -1;


		override protected void doAwake()
		{
			_InteractCategory = Category.ManualInteract;
			_InteractType = Type.ManualSendFsmEvent;

			//引き出しが開いていたらクローズキーヘルプ表示
			if (NowDrawerOpen == true)
				TargetKeyHelpSetting = KeyHelpSettingClose;
			else
				TargetKeyHelpSetting = KeyHelpSettingOpen;

			//オーナーをセット
			OwnerObj = base.GameObject;
			// The owner is the parent when there is one; the FSM, the ItemSet joint and the item's
			// spawn position all come from it.
			if (base.GameObject.Transform.Parent != null)
				OwnerObj = base.GameObject.Transform.Parent.GameObject;

			//引き出し内アイテムをセット
			setItemStack();

			// Runs after the key help and owner are set.
			base.doAwake();
		}
		override protected void doStart()
		{
			base.doStart();

			// Registered under Group.Etc; doOnDestroy removes it from the same group.
			SingletonBehavior<ObjectManager>.Instance.addManagedObject(Group.Etc, base.GameObject);
		}
		override protected void doOnDestroy()
		{
			base.doOnDestroy();

			DrawerItem = null;
			DrawerItemCompo = null;

			//シーン切り替え時等、ObjectManagerが消滅している場合がある
			if (SingletonBehavior<ObjectManager>.Instance != null)
				SingletonBehavior<ObjectManager>.Instance.removeManagedObject(Group.Etc, base.GameObject);
		}

		//インタラクト時のみ、外部から呼ばれる
		public override void setInteract(GameObject userObject)
		{
			// Ignores calls while a search is already running.
			if (IsDetailSearch == false)
			{
				//ユーザーが誰かを登録
				_UserObject = userObject;

				//検索するオブジェクト
				//対象のGameObjectの親がいたら親をセットする
				_SearchObject = base.GameObject;
				if (base.GameObject.Transform.Parent != null)
					_SearchObject = base.GameObject.Transform.Parent.GameObject;

				//検査スタイル開始
				IsDetailSearch = true;
				InteractManager.IsNowInteract = true;		//マネージャー側にインタラクトしていることを登録する
				InteractManager.NowInteractObject = this;	//マネージャー側にインタラクト対象を登録する

				// Keeps the search active for half a second; lateUpdate then clears the manager's
				// state and gives it a KeyWait of 1.
				KeyWait = 0.5f;

				//成功
				successInteract();



				//開け閉めのみ対応
				bool boolTmp = (NowDrawerOpen == false) ? true : false;
				// Toggles the drawer: closed becomes open and open becomes closed.
				SetSwitch(boolTmp);


				FsmExecute();
			}
		}
		/// <summary>
		/// Stores the inverse so the toggle in setInteract lands on _SwitchOn: for true,
		/// NowDrawerOpen becomes false, boolTmp becomes true, and SetSwitch(true) sees a change and
		/// plays "Open_Play".
		/// </summary>
		public void setInteract(GameObject userObject, bool _SwitchOn)
		{
			NowDrawerOpen = !_SwitchOn;
			setInteract(userObject);
		}

		//スイッチOFFだけ。インタラクト圏外で外から呼ばれる
		public void SetSwitchOff()
		{
			SetSwitch(false);
		}

		/// <summary>
		/// The Play states run when the requested state differs from the current one; otherwise the
		/// resting states are set, for example SetSwitch(false) on a closed drawer gives
		/// "Default_Close".
		/// </summary>
		public void SetSwitch(bool _SwitchOn)
		{
			//スイッチOn時
			if (_SwitchOn == true)
			{
				//クローズキーヘルプ表示
				TargetKeyHelpSetting = KeyHelpSettingClose;

				//初回のみ、仮のアイテムセットをする
				if ((IsFirst == true) && (DrawerItem == null))
				{
					setFirstItem();
				}

				if (_SwitchOn != NowDrawerOpen)
					setFsmState("Open_Play");
				else
					setFsmState("Open_Pause");
			}
			//スイッチOff時
			if (_SwitchOn == false)
			{
				//オープンキーヘルプ表示
				TargetKeyHelpSetting = KeyHelpSettingOpen;

				if (_SwitchOn != NowDrawerOpen)
					setFsmState("Close_Play");
				else
					setFsmState("Default_Close");
			}

			// Assigned last, so the comparisons above use the previous state.
			NowDrawerOpen = _SwitchOn;
		}


		//クラス内で仮のアイテムをセットする（番号指定がされていたらそれを採用）
		protected void setFirstItem()
		{
			if (false == IsDirectGameObjectSet)
			{
				//セーブ情報からアイテムの番号を取得する
				string SaveItemID = SingletonBehavior<GameManager>.Instance.getSetItemID(OwnerObj);
				// A saved item ID takes precedence; otherwise the configured ID is passed through
				// coreGetSetItemID.
				if (SaveItemID != "")
				{
					SetItemID = SaveItemID;
				}
				//セーブなし時は、強制アイテムチェック
				else if (SetItemID != "")
				{
					SetItemID = SingletonBehavior<GameManager>.Instance.coreGetSetItemID(SetItemID);
				}
			}

			setItemCore(ChangeStackNum);
		}

		//アイテムをセットする
		public void setItemCore(int stackNum = -1)
		{
			bool IsSetItem = false;

			//アイテムを直接指定か？
			if (IsDirectGameObjectSet)
			{
				GameManager.getGameObject(DirectSetGameObject, ref DrawerItem);
				if (DrawerItem != null)
				{
					IsSetItem = true;
					//非表示だったら表示状態に
					Util.setActive(DrawerItem, true);

					//アイテムの場所を変更するか？
					if (IsNotMovePosition == false)
					{
						//位置をオーナーにあわせる
						DrawerItem.Transform.LocalPosition = vec3.Zero;
						DrawerItem.Transform.LocalRotation = Quaternion.Identity;
						DrawerItem.Transform.Position = OwnerObj.Transform.Position;
						DrawerItem.Transform.Rotation = OwnerObj.Transform.Rotation;
					}
				}
			}
			else if (SetItemID != "")
			{
				// Destroys any previously generated item so that only one exists per drawer.
				if (DrawerItem != null)
				{
					GameObject.destroy(DrawerItem);
					DrawerItem = null;
				}

				DrawerItem = SingletonBehavior<ItemManager>.Instance.createDropItemInstance(OwnerObj, SetItemID, stackNum);
				if (DrawerItem != null)
				{
					IsSetItem = true;
				}
			}

			if (IsSetItem == true)
			{
				// DrawerItemCompo is fetched here only when a stack count is given.
				if (stackNum != -1)
				{
					//スタック数を変更しておく
					DrawerItemCompo = DrawerItem.getComponent<app.Item>();
					if (DrawerItemCompo != null)
						DrawerItemCompo.ItemStackNum = stackNum;
				}

				//アイテムの場所を変更するか？
				if (IsNotMovePosition == false)
				{
					//オーナー親ジョイントJointを取得
					SetJoint = OwnerObj.Transform.getJointByName("ItemSet");
					//アイテムを親に設定
					if (SetJoint != null)
					{
						DrawerItem.Transform.Parent = OwnerObj.Transform;
						DrawerItem.Transform.ParentJoint = "ItemSet";
						OwnerMat = SetJoint.WorldMatrix;
					}
					//ジョイント情報がなければ位置セット
					else
					{
						DrawerItem.Transform.Position = OwnerObj.Transform.Position;
						DrawerItem.Transform.Rotation = OwnerObj.Transform.Rotation;
						OwnerMat = OwnerObj.Transform.WorldMatrix;
					}
				}

				//ドロワー側のジョイント情報を持ってきて配置の微調整を行う
				if (UseDrawerPos == true)
				{
					DrawerItemJoint = DrawerItem.Transform.getJointByName("DrawerPos");
					if (DrawerItemJoint != null)
					{
						vec3 getTemp = vec3.Zero;
						vec3 getPos = -getJointPosAddTreeAll(DrawerItemJoint, ref getTemp);
						//手計算でそれっぽいところ
						mat4 r = MathEx.makeMatrixQuaternion(DrawerItemJoint.LocalRotation);
						vec3 AddPos = vector.transformCoord(getPos, r);
						AddPos.y = AddPos.y * -1;	//y軸マイナス

						DrawerItem.Transform.LocalPosition = AddPos;
						DrawerItem.Transform.LocalRotation = DrawerItemJoint.LocalRotation;
						// Scale is copied only when it differs from one.
						if (DrawerItemJoint.LocalScale != vec3.One)
							DrawerItem.Transform.LocalScale = DrawerItemJoint.LocalScale;
					}
				}

				// Copies this drawer's rotation, angle check, range and far icon to the first
				// InteractObjectBase under the item.
				if (IsCheckAngle == true)
				{
					//子供のInteractObjectを取得する
					InteractObjectBase[] InteractObject = Util.getComponentsInChildren<InteractObjectBase>(DrawerItem);
					if (InteractObject != null)
					{
						if (InteractObject.Length > 0)
						{
							InteractObjectBase InteractObjectCompo = InteractObject[0];
							if (InteractObjectCompo != null)
							{
								//角度の許容範囲をアイテム側に持って行く
								InteractObjectCompo.GameObject.Transform.EulerAngle = base.GameObject.Transform.EulerAngle;
								InteractObjectCompo.IsCheckAngle = this.IsCheckAngle;
								InteractObjectCompo.CheckRange = this.CheckRange;

								FarIconDisp.copyFarIcon(ref InteractObjectCompo.FarIconDisp);
							}
						}
					}
				}
			}
		}



		//アイテムの数を更新する
		public void setItemStack()
		{
			//セットされているアイテムがある場合の処理
			if ((DrawerItem != null) && (NowDrawerOpen == true) && (IsFirst == true))
			{
				//アイテムのコンポーネントを取得し直す
				if (DrawerItemCompo == null)
					DrawerItemCompo = DrawerItem.getComponent<app.Item>();

				if (DrawerItemCompo != null)
				{
					ItemStackNum = DrawerItemCompo.getStackNum();
					return;
				}
			}

			ItemStackNum = -1;
		}

		//ジョイントの親情報をツリーを遡って位置を足していく
		private vec3 getJointPosAddTreeAll(Joint jnt, ref vec3 retpos)
		{
			// Adds each joint's local position into retpos up the parent chain; the return value
			// is that same total.
			retpos += jnt.LocalPosition;
			if (jnt.Parent != null)
				getJointPosAddTreeAll(jnt.Parent, ref retpos);
			return retpos;
		}

		//Fsmの状態を設定
		protected void setFsmState(string StateName)
		{
			// Does nothing when the owner has no Fsm.
			via.fsm.Fsm fsm = OwnerObj.getSameComponent<Fsm>();
			if (fsm != null)
			{
				// Save data records the new state name, and any saved MotionFsm state on the owner
				// is deleted.
				SingletonBehavior<SaveDataManager>.Instance.overwriteFsmSaveDataState(fsm, StateName);

				via.motion.MotionFsm motionFsm = OwnerObj.getSameComponent<via.motion.MotionFsm>();
				if (motionFsm != null)
					SingletonBehavior<SaveDataManager>.Instance.deleteFsmSaveDataState(motionFsm);

				// ClearQueue drops pending state changes; ForceExecute runs the state even if it
				// is already current.
				fsm.setCurrentStateFullName(new via.fsm.SetStateInfo { Name = StateName, Immediate = false, ForceExecute = true, ClearQueue = true });
			}
		}

		//更新
		public override void lateUpdate()
		{
			// The stack count is refreshed before the item is checked.
			setItemStack();

			//セットしたアイテムが自分の物である場合のみの処理
			if (DrawerItem != null)
			{
				// While its Item component reports a drop or scene item, the drawer stays
				// disabled; otherwise a generated item is destroyed and the reference is dropped.
				if ((DrawerItemCompo != null) && (DrawerItemCompo.isDropOrSceneSet() == true))
				{
					IsEnable = false;
				}
				else
				{
					IsEnable = true;
					IsFirst = false;

					//直接指定しないアイテムソースならば削除
					if (DrawerItem != null)
					{
						if (IsDirectGameObjectSet == false)
							GameObject.destroy(DrawerItem);
						DrawerItem = null;
					}
				}
			}


			//開けたらしまっておけない
			if (IsNoClose == true)
			{
				if (NowDrawerOpen == true)
					IsEnable = false;
			}


			waitFsmExecuteCheck();


			// Same timeout as set in setInteract: it releases the manager once KeyWait runs out.
			if (IsDetailSearch == true)
			{
				//キーウェイト0になったら終了
				if (KeyWait <= 0)
				{
					IsDetailSearch = false;
					InteractManager.IsNowInteract = false;		//マネージャー側にインタラクトしていないことを登録する
					InteractManager.NowInteractObject = null;	//マネージャー側にインタラクト対象がないことを登録する
					InteractManager.KeyWait = 1;
					//インタラクト検索終了
				}
			}


			if (KeyWait > 0f)
				KeyWait -= Application.ElapsedSecond;

			// The base update runs after this class's own handling.
			base.lateUpdate();
		}

	}
}
