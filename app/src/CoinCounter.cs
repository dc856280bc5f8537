/*
 * Counts coins put into a birdcage and turns the Slot_01 joint as its counter display. doStart
 * picks where the count is stored. With SaveNumber of zero or more, both global Fsm variables
 * present and an Item under the parent, the global variables hold the count and are read once in
 * the first unpaused late update. Otherwise OtherInt[0] of an OtherObjectSave on GameObj holds it.
 * Each unpaused late update writes the count back, recomputes DispNum and turns the joint.
 */
namespace app {
	using System.Collections.Generic;
	using via;
	using via.fsm;

	public class CoinCounter : DoomsUpdater {
		[via.attribute.Description ( "開けるのに必要なコイン総数" )]public int CoinMax;
		[via.attribute.ReadOnly    ( true )]
		[via.attribute.Description ( "現在入っているコイン数" )]   public int NowCoin;
		[via.attribute.Description ( "開けるのに必要なコイン残数" )]
		[via.attribute.ReadOnly    ( true )]public int DispNum;

		[via.attribute.DataMember] public GameObjectRef GameObj;
		[via.attribute.Description("鳥かご毎に別の番号(Chap3とChap4の同じ鳥かごは同じ番号)")] public int SaveNumber = -1;

		protected GameObject GameObjObj;

		protected int OldDispNum;
		protected float SubRad;

		private OtherObjectSave _OtherObjectSave;
		private Item _ItemCompo;

		private string _BirdcageCoinNumFlag = "";
		private string _BirdcageItemGetFlag = "";

		private bool _IsOverSaveOk = false;

		private bool IsItemLost;

		private bool IsInit = false;

		protected override void doStart() {
			if (SaveNumber >= 0) {
				_BirdcageCoinNumFlag = "BirdcageCoinNum" + SaveNumber.ToString();
				_BirdcageItemGetFlag = "BirdcageItemGet" + SaveNumber.ToString();

				if (GameManager.isExistFsmGlobalIntValue(_BirdcageCoinNumFlag) == true &&
					GameManager.isExistFsmGlobalBoolValue(_BirdcageItemGetFlag) == true &&
					GameObject.Transform.Parent != null) {
					// Fsmグローバル変数が存在している
					// 親に自分のアイテムがいる

					List<Item> _ItemCompoList = new List<Item>();
					Util.getComponentsInChildren<Item>(GameObject.Transform.Parent.GameObject, _ItemCompoList);
					if (_ItemCompoList.Count > 0) {
						_ItemCompo = _ItemCompoList[0];
						_IsOverSaveOk = true;
					}
				}
			}

			if(_IsOverSaveOk == false)
			{
				GameManager.getGameObject(GameObj, ref GameObjObj);
				if (GameObjObj != null)
				{
					_OtherObjectSave = GameObjObj.getComponent<OtherObjectSave>();
				}
			}

			if (_OtherObjectSave != null)
			{
				NowCoin = _OtherObjectSave.OtherInt[0];
			}

			// Initial pose is -36 degrees per coin after the first; NowCoin 3 gives -72 degrees.
			float deg = via.math.deg2rad(-36);
			deg *= NowCoin - 1;
			via.Joint slot = GameObject.Transform.getJointByName("Slot_01");
			if (slot != null) {
				slot.LocalEulerAngle = new via.vec3(deg, 0, 0);
			}
			// OldDispNum starts equal to the value doLateUpdate computes, so no countdown plays
			// until NowCoin changes.
			OldDispNum = CoinMax - NowCoin - 1;
			SubRad = 0.0f;
		}
		
		private void dataInit() {
			// Runs only in global-variable mode. If the item was already taken, it is removed from
			// the scene and the Fsm is forced to SelectSuccess unless it is already in
			// ItemInteractOn.
			NowCoin = GameManager.getFsmGlobalIntValue(_BirdcageCoinNumFlag);
			IsItemLost = GameManager.getFsmGlobalBoolValue(_BirdcageItemGetFlag);
			if (IsItemLost == true) {
				if (_ItemCompo != null) {
					_ItemCompo.disableFromScene();
				}
				var fsm = GameObject.getSameComponent<via.fsm.Fsm>();
				if (fsm != null) {
					if (fsm.getCurrentState(0) != "ItemInteractOn") {
						fsm.setCurrentStateFullName(new via.fsm.SetStateInfo() { Name = "SelectSuccess", Immediate = false, ForceExecute = true, ClearQueue = true });
					}
				}
			}
		}

		protected override void doLateUpdate() {
			if (SingletonBehavior<GameManager>.Instance.IsPause == true) {
				return;
			}
			
			if(IsInit == false && _IsOverSaveOk == true) {
				dataInit();
				IsInit = true;
			}

			if (_IsOverSaveOk == true) {
				GameManager.setFsmGlobalIntValue(_BirdcageCoinNumFlag, NowCoin);
				// Pickup of the item, seen as LOST, is written to the global bool once; IsItemLost
				// stops later writes.
				if (IsItemLost == false && _ItemCompo != null && _ItemCompo.getItemState() == Item.ITEMSTATE.LOST) {
					IsItemLost = true;
					GameManager.setFsmGlobalBoolValue(_BirdcageItemGetFlag, true);
				}
			}
			else if (_OtherObjectSave != null)
			{
				_OtherObjectSave.OtherInt[0] = NowCoin;
			}

			// CoinMax 5 with NowCoin 2 gives DispNum 2.
			DispNum = CoinMax - NowCoin - 1;

			//アニメーションの代わりに回転
			float deg = via.math.deg2rad(-36);
			deg *= DispNum;
			via.Joint slot = GameObject.Transform.getJointByName("Slot_01");
			if (slot != null) {
				// Only a falling DispNum animates. From 3 to 2, DegSub is 36 degrees (about 0.63
				// rad) and SubRad grows by one radian per second from the -108 degree pose. Once
				// SubRad reaches DegSub it resets and OldDispNum becomes 2. A rising DispNum snaps
				// straight to the new angle.
				if (OldDispNum > DispNum) {
					//カウントダウン時
					float DegSub = via.math.deg2rad(36);
					DegSub *= (OldDispNum - DispNum);
					if (DegSub > SubRad) {
						SubRad += 1 * via.Application.ElapsedSecond;
						float OldDeg = via.math.deg2rad(-36);
						OldDeg *= OldDispNum;
						deg = OldDeg + SubRad;
					}
					else {
						SubRad = 0;
						OldDispNum = DispNum;
					}
				}
				slot.LocalEulerAngle = new via.vec3(deg, 0, 0);
			}
		}
	}
}
