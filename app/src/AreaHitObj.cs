/*
 * Marks a trigger area that records which objects touch it and raises enter, stay and exit events.
 * Collisions arrive through its own collider callbacks or are forwarded from AreaHitChild
 * colliders below it. On start it registers with AreaHitManager under its AreaType. Unless NoChild
 * is set, it also counts its direct children that have both Colliders and AreaHitChild. Each
 * lateUpdate clears the hit flag and object list, so they cover only the latest contact and
 * overlap callbacks.
 */
using System.Collections.Generic;
using app.AI;
using via;
using via.physics;
using System;

namespace app
{
	[via.attribute.MenuCategoryAttribute("Behavior/Level/")]
	[via.attribute.UpdateOrder(120)]
	public class AreaHitObj : Behavior,IColliders
	{
		//エリアの形状.
		public enum AreaHitType
		{
			Normal = 0,
			Flag,
			MansionAI,	//屋敷AI用
			LookAt,		//視線誘導用
			Feint,		//フェイント用.
			StopInteract,		//インタラクト停止エリア用.
		};

		//--------------------
		//エリアマネージャー入手
		private AreaHitManager IAreaHitManager;

		//親であるかどうか(falseの時子供の有無確認)
		public bool NoChild = false;

		//登録処理を行うかどうか
		public bool IsEnable = true;

		//エリア範囲内にいるかどうか
		public bool IsNowHit = false;

		//エリアの名前
		public string AreaName = "";

		//エリアの形状
		public AreaHitType AreaType = AreaHitType.Normal;

		//エリア内にいるGameObjectのリスト
		[via.attribute.HideAttribute]
		public List<GameObject> listobj = new List<GameObject>();

		//幅
		public float Radius = 0.0f;
		//識別番号
		[via.attribute.HideAttribute]
		public int ListNum = 0;
		//子供の数
		[via.attribute.HideAttribute]
		public int ChildNum = 0;

		/// <summary>
		/// Empty default handlers let the events be raised without null checks.
		/// </summary>
		public event Action<GameObject, CollisionInfo> HitEnterHandler = (obj, collinfo) => { };
		public event Action<GameObject, CollisionInfo> HitStayHandler = (obj, collinfo) => { };
		public event Action<GameObject, CollisionInfo> HitExitHandler = (obj, collinfo) => { };

		//------------------------
		public override void awake()
		{
		}

		public override void start()
		{
			//エリアマネージャー情報セット
			IAreaHitManager = AreaHitManager.Instance;

			//AreaManagerへ登録
			IAreaHitManager.addAreaHitManager(this);

			//親の時
			if (!NoChild)
			{
				//子供の登録
				List<Transform> listtrans = new List<Transform>();
				Util.getComponentsInChildren(GameObject, listtrans);
				foreach (Transform enumTrans in listtrans)
				{
					// Counts only direct children other than this object that carry both a
					// Colliders and an AreaHitChild. Grandchildren are not counted.
					if (enumTrans.GameObject != GameObject)
						if (enumTrans.GameObject.Transform.Parent == GameObject.Transform)
							if (enumTrans.GameObject.getComponent<Colliders>() != null)
								if (enumTrans.GameObject.getComponent<AreaHitChild>() != null)
									ChildNum++;
				}
			}
		}

		//Destroy直前に呼ばれる関数
		public override void onDestroy()
		{
			//ゲーム内でも削除されていたらいなくなっていたらManagerから消去
			if (IAreaHitManager != null)
			{
				IAreaHitManager.removeAreaHitManager(this);
			}
		}

		//Enterしたとき
		public void HitEnter(CollisionInfo coll)
		{
			// LockObj is static, so every area shares this one lock.
			lock(LockObj)
			{
				IsNowHit = true;
				// Records the other collidable's object. The same object can be added more than
				// once if both contact and overlap fire before lateUpdate.
				listobj.Add(coll.CollidableB.GameObject);
			}

			HitEnterHandler(GameObject, coll);
		}

		//Stayしたとき
		public void HitStay(CollisionInfo coll)
		{
			lock (LockObj)
			{
				IsNowHit = true;
				listobj.Add(coll.CollidableB.GameObject);
			}

			HitStayHandler(GameObject, coll);
		}

		//Exitしたとき
		public void HitExit(CollisionInfo coll)
		{
			// Exit does not remove anything from listobj; lateUpdate empties the list instead.
			HitExitHandler(GameObject, coll);
		}

		//ここから下二つ親から子供に情報伝達
		public void onContact(CollisionInfo collisionInfo)
		{
			this.HitEnter(collisionInfo);
		}

		public void onOverlapping(CollisionInfo collisionInfo)
		{
			this.HitStay(collisionInfo);
		}

		public void onSeparate(CollisionInfo collisionInfo)
		{
			this.HitExit(collisionInfo);
		}

		public override void lateUpdate()
		{
			// Reset every frame, so IsNowHit and listobj describe only contacts reported since the
			// last lateUpdate. ListNum is also zeroed.
			IsNowHit = false;
			listobj.Clear();
			ListNum = 0;
		}

		static object LockObj = new object();
	}
}
