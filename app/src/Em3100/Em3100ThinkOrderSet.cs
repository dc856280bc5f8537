using app.AI;
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using CharacterDefine = app.CharacterDefine;

namespace app.Em3100
{
	/// <summary>
	/// Think command parameter for goto order
	/// </summary>
	public class Em3100ThinkGotoOrderSetParam : AIThinkGotoOrderSetParam
	{

		/// <summary>
		/// 使用する歩行の種類
		/// </summary>
		[DataMember(), Description("使用する歩行の種類")]
		Action.Walk.Type WalkType;

		/// <summary>
		/// 走るか？
		/// </summary>
		[DataMember(), Description("走るか？")]
		bool IsRun = false;


		/// <summary>
		/// 使う歩行アクションの種類
		/// </summary>
		public Action.Walk.Type walkType { get { return WalkType; } }

		/// <summary>
		/// 走るかどうか
		/// </summary>
		public bool isRun { get { return IsRun; } }
	}


	/// <summary>
	/// Think command parameter for goto order
	/// 逃走・GoTo階層用
	/// </summary>

	[Obsolete]
	public class Em3100ThinkRunAwayGoToOrderSetParam : AIThinkGotoOrderSetParam
	{

		[DataMember(), DisplayName("ObjGoToTargetList")]
		List<GameObjectRef> MyObjGoToTargetList = new System.Collections.Generic.List<via.GameObjectRef>();
		public List<GameObjectRef> ObjGoToTargetList => MyObjGoToTargetList;


		/// <summary>
		/// Getting prepared think command goto target.
		/// It process goto origin when no prepared result.
		/// </summary>
		/// <returns></returns>
		public override AITarget getTarget()
		{
			// An empty list falls back to the base goto target.
			if (ObjGoToTargetList.Count == 0)
				//リストが空の時は親のGoToへ戻る
				return base.getTarget();


			// Returns null when either manager is missing.
			if (ObjectManager.Instance == null ||
				CameraManager.Instance == null)
				return null;

			// Starts from the first entry; another entry replaces it only when off camera and
			// farther from the player on the XZ plane, e.g. squared distance 25 replaces 16.
			via.GameObject objTarget = ObjGoToTargetList[0].Target;
			via.GameObject objPlayer = ObjectManager.Instance.getPlayer();

			//プレイヤーから最も遠く、カメラに映っていないターゲットへ走る設定
			float distMax = objTarget == null ? float.MinValue : MathEx.distanceXZSq(objTarget.Transform.Position, objPlayer.Transform.Position);
			ObjGoToTargetList.ForEach(objRef =>
			{
				via.GameObject obj = objRef.Target;
				if (obj == null)
					return;

				// カメラに映っているものは除外
				if (CameraManager.Instance.isInCameraView(obj.Transform.Position, 2.0f, -1.0f, true))
					return;

				float distTemp = MathEx.distanceXZSq(obj.Transform.Position, objPlayer.Transform.Position);
				if (distTemp > distMax)
				{
					distMax = distTemp;
					objTarget = obj;
				}
			});


			return new AITarget()
			{
				TargetObj = objTarget,
			};
		}
	}


	/// <summary>
	/// Think command parameter for turn target
	/// </summary>
	public class Em3100TurnTargetParam : AIThinkOrderSetParam
	{
		/// <summary>
		/// 所有者をターゲットにするか
		/// </summary>
		[DataMember(), Description("所有者をターゲットにする")]
		bool IsTurnOwner = false;


		/// <summary>
		/// ターンターゲットのGameObject
		/// </summary>
		[DataMember(), Description("ターンで向く目標のゲームオブジェクト")]
		GameObjectRef TurnTarget = default(GameObjectRef);

		/// <summary>
		/// ターンターゲットのゲームオブジェクト
		/// </summary>
		via.GameObject TurnTargetObj = null;

		/// <summary>
		/// ターン用のターゲットを取得
		/// </summary>
		/// <returns></returns>
		public via.GameObject getTarget()
		{
			if (IsTurnOwner)
			{
				return owner;
			}
			// The reference is resolved once and cached; IsTurnOwner returns the owner on every
			// call.
			if (TurnTargetObj == null && TurnTarget.IsEmpty == false)
			{
				TurnTargetObj = TurnTarget.Target;
			}
			return TurnTargetObj;
		}
	}

	/// <summary>
	/// Think command parameter for DLCTestAction
	/// </summary>
	public class Em3100DLCTestActionParam : AIThinkOrderSetParam
	{
		/// <summary>
		/// 使用するアクションの種類
		/// </summary>
		[DataMember(), Description("使用アクションの種類")]
		Action.DLC_TestAction.Type UseType;

		/// <summary>
		/// スタンを選んだ時のLoopの持続時間
		/// </summary>
		[DataMember(), Description("スタンを選んだ時のLoopの持続時間")]
		float OrderStunLoopSec;

		/// <summary>
		/// 使用アクションの種類 (enum)
		/// </summary>
		public Action.DLC_TestAction.Type useType { get { return UseType; } }

		/// <summary>
		/// スタンを選んだ時のLoopの持続時間
		/// </summary>
		public float orderStunLoopSec { get { return OrderStunLoopSec; } }
	}




	/// <summary>
	/// Em3100用の命令セット
	/// </summary>
	public class Em3100ThinkOrderSet : AIThinkOrderSet<ThinkOrder>
	{

		/// <summary>
		/// GotoSearchPL命令パラメータ
		/// </summary>
		[Description("GotoSearchPL命令パラメータ")]
		public Em3100ThinkGotoOrderSetParam PLSearchGotoParam = new Em3100ThinkGotoOrderSetParam();


		/// <summary>
		/// タ〜ン警戒の際のターン用ターゲット
		/// </summary>
		[Description("ターンターゲット用パラメータ")]
		public Em3100TurnTargetParam TurnTargetParam = new Em3100TurnTargetParam();


		/// <summary>
		/// DLCTestAction用の命令パラメータ
		/// </summary>
		[Description("DLCTestAction用パラメータ")]
		public Em3100DLCTestActionParam DLCTestActionParam = new Em3100DLCTestActionParam();

		/// <summary>
		/// result info が有効かどうか
		/// </summary>
		protected override bool hasResultCore { get { return hasResultOrder(ThinkOrder); } }

		/// <summary>
		/// セットアップ
		/// </summary>
		/// <param name="owner"></param>
		public override void setup(via.GameObject owner)
		{
			// Each parameter gets the owner so the owner-target options can return it.
			base.setup(owner);
			PLSearchGotoParam.setup(owner);
			TurnTargetParam.setup(owner);
			DLCTestActionParam.setup(owner);
		}
		/// <summary>
		/// Every order counts as having a result.
		/// </summary>
		private bool hasResultOrder(ThinkOrder order)
		{
			return true;
		}
	}

	/// <summary>
	/// Emの脅威度セット
	/// </summary>
	public class Em3100ThinkStateSet : AIThinkStateSet<ThinkState>
	{

	}

	/// <summary>
	/// アピア関係のセット
	/// </summary>
	public class Em3100ThinkAppearSet : AIThinkAppearSet<Em3100Order.Appear.Type>
	{

	}
}
