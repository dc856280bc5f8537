/*
 * Runs the Em3700 AI think steps by passing each lifecycle call to EnemyThinkBase, then sets the
 * player as target and configures goal selection after the base goal setup.
 */
using via;
using via.attribute;
using static app.AI.GoalArbitrator;

namespace app
{
	[MenuCategory("Behavior/Enemy/Em3700/")]
	public class Em3700Think : EnemyThinkBase
	{
		// Awakeメソッド呼び出し
		protected override void doAwake()
		{
			base.doAwake();
		}

		// Startメソッド呼び出し
		protected override void doStart()
		{
			base.doStart();
		}

		/// <summary>
		/// 更新メソッド呼び出し
		/// </summary>
		protected override void doUpdate()
		{
			base.doUpdate();
		}

		/// <summary>
		/// レイトアップデートメソッド呼び出し
		/// </summary>
		protected override void doLateUpdate()
		{
			base.doLateUpdate();
		}

		/// <summary>
		/// ターゲット情報更新
		/// </summary>
		protected override void updateTarget()
		{
			base.updateTarget();
			// Assigned after the base update, so on every call the player from GameManager
			// replaces any target the base chose.
			_Target = GameManager.getPlayer();
		}

		/// <summary>
		/// ゴール作成処理
		/// </summary>
		protected override void createGoals()
		{
			base.createGoals();
		}

		/// <summary>
		/// ゴール取得処理
		/// </summary>
		protected override void setupGoals()
		{
			// GoalUpdater is handed this think object first, and then its basic selection is set
			// to FirstScore mode with the Permitted cycle.
			base.setupGoals();

			// 変更監視対象の設定
			GoalUpdater.setup(this);

			// 基本設定
			GoalUpdater.basicGoalSelectSetting = new AI.GoalArbitrator.Setting()
			{
				selectMode = AI.GoalArbitrator.Mode.FirstScore,
				selectCycle = AI.GoalArbitrator.Cycle.Permitted,
			};
		}
	}
}
