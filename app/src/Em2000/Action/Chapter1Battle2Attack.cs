/*
 * Requests a melee attack in one of two variants, chosen by whether the enemy is running at
 * request time, and plays it with a 25-frame blend. Registration binds both tags to attack motion
 * groups and installs handlers. Enter starts the attack-to-grapple check and raises
 * isWoodChipRunAttack for the run variant. Run homes toward the target each frame. Exit undoes
 * both. start and end bracket the action by switching automatic eye look-at on and off.
 */
using System;
using via;
using via.render;
using app;
using app.Command;

namespace app.Em2000.Action
{
	/// <summary>
	/// バトルチャプター1,行動2:ムーヴ２をベースにした近接攻撃
	/// </summary>
	public class Chapter1Battle2Attack : Base
	{
		#region member variables
		/// <summary>
		/// タグ
		/// </summary>
		public class Tag
		{
			/// <summary>
			/// 近接攻撃 徒歩
			/// </summary>
			public static readonly uint AttackWalk = MotionDelegate.makeHash("Battle2AttackWalk");
			/// <summary>
			/// 近接攻撃 走り
			/// </summary>
			public static readonly uint AttackRun = MotionDelegate.makeHash("Battle2AttackRun");
		}
		#endregion

		#region overrides and with base action
		/// <summary>
		/// ID
		/// </summary>
		public override int ID { get { return 18; } }
		/// <summary>
		/// コマンドID
		/// </summary>
		public override uint commandID { get { return Em2000CommandID.Chapter1Battle2Attack; } }
		/// <summary>
		/// カテゴリ
		/// </summary>
		public override int Category { get { return (int)Category_t.Attack; } }
		/// <summary>
		/// リクエスト
		/// </summary>
		/// <param name="actionCode">行動コード</param>
		/// <returns>可否</returns>
		public override bool request(ActionCode actionCode)
		{
			// The variant is fixed once here from MyStatus.IsMoveRun. The two parameter sets
			// differ only in TagHash, which is what the Enter and Exit handlers later test to tell
			// the variants apart.
			if (MyStatus.IsMoveRun)
			{
				// 走り
				RequestParam = new CommandAction.RequestActionParam()
				{
					TagHash = Tag.AttackRun,
					CommandID = this.commandID,
					RotateSpeed = getRotateSpeed(),
					InterpolationFrame = 25f,
				};
			}
			else
			{
				// 徒歩
				RequestParam = new CommandAction.RequestActionParam()
				{
					TagHash = Tag.AttackWalk,
					CommandID = this.commandID,
					RotateSpeed = getRotateSpeed(),
					InterpolationFrame = 25f,
				};
			}
			// Reached only after RequestParam has been filled in on either branch.
			return requestAction();
		}

		/// <summary>
		/// スタート
		/// </summary>
		/// <param name="actionCode">行動コード</param>
		public override void start(ActionCode actionCode)
		{
			base.start(actionCode);

			MyAction.isAutoEyeLookAtTarget = true;
		}
		/// <summary>
		/// エンド
		/// </summary>
		public override void end()
		{
			// The base end runs first and the eye look-at is cleared afterwards, mirroring start.
			base.end();

			MyAction.isAutoEyeLookAtTarget = false;
		}

		/// <summary>
		/// 登録処理
		/// </summary>
		/// <param name="param">パラメータ</param>
		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			BasicAnimController.registerAttackAction(Tag.AttackWalk, MotionGroupIDList.em2000.Chapter1Battle2AttackWalk);
			BasicAnimController.registerAttackAction(Tag.AttackRun, MotionGroupIDList.em2000.Chapter1Battle2AttackRun);
			param.Hashes.Add(Tag.AttackWalk);
			param.Hashes.Add(Tag.AttackRun);

			param.Enter = (MotionDelegate.HandlerArg arg) =>
			{
				MyAction.startCheckAttackToGrapple();
				// isWoodChipRunAttack is raised only for the run tag; Chapter1Battle2KnifeStab
				// reads it to pick its run grapple parameters.
				if (Tag.AttackRun == arg.TagHash)
				{
					// 走り
					MyAction.isWoodChipRunAttack = true;
				}
			};

			param.Run = (MotionDelegate.HandlerArg arg) =>
			{
				updateHomingToTarget();
			};

			param.Exit = (MotionDelegate.HandlerArg arg) =>
			{
				// Exit always ends the grapple check, pairing with the Enter call, even if the
				// motion is cut short.
				MyAction.endCheckAttackToGrapple();

				// The flag is cleared under the same tag test as Enter, so a walk attack never
				// touches it.
				if (Tag.AttackRun == arg.TagHash)
				{
					// 走り
					MyAction.isWoodChipRunAttack = false;
				}
			};
		}
		#endregion

	}
}
