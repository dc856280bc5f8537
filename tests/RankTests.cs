using app;
using StandIn;
using via;
using Xunit;

/// <summary>
/// Difficulty and dynamic rank, in tests/scenes/rank.txt's scene: the chosen difficulty sets the rank point and
/// so the rank parameters BattleRankManager applies; the player's hit on an enemy, the enemy's missed attack and
/// the damage the player takes move the rank point as those parameters say. A blow that would take the point
/// below the difficulty's floor stops at it, and the enemy's rank follows the point down.
/// </summary>
public class RankTests
{
	[Fact]
	public void DifficultySetsTheRankAndTheFightMovesIt()
	{
		if (Isolated.Elsewhere())
			return;
		int faults = Loop.Faults.Count;
		SceneData.Load(StartTests.Scene("rank.txt"));
		var scene = SceneManager.MainScene;
		var em = scene.findGameObject("RankEm0010");
		var pl = scene.findGameObject("RankPl0000");
		var enemy = em.getComponent<EnemyDamageController>();
		var player = pl.getComponent<PlayerDamageController>();
		Loop.Frame();
		var game = GameManager.Instance;

		game.gameDifficulty = GameManager.Difficulty.Hard;
		game.newGameInitParam();
		Assert.Equal(8, game.getGameRank());
		Assert.Equal(0.25f, BattleRankManager.Instance.rankParameter.AttackRate);
		game.gameDifficulty = GameManager.Difficulty.Normal;
		game.newGameInitParam();
		em.getComponent<EnemyRankManager>().upToDate();
		Assert.Equal(4, em.getComponent<EnemyRankManager>().currentRank);

		enemy.setHealth(100, 100);
		enemy.addManualDamage(DamageController.newFakeDamageInfo(40, pl, em));
		Loop.Frame();
		Assert.Equal(80, enemy.health);
		Assert.Equal(4808, game.RankPoint);
		em.getComponent<EnemyActionController>().endStrikeMarker();
		Assert.Equal(4908, game.RankPoint);
		player.setHealth(5000, 5000);
		player.addManualDamage(DamageController.newFakeDamageInfo(100, em, pl));
		Assert.Equal(4800, player.health);
		Assert.Equal(4608, game.RankPoint);

		player.addManualDamage(DamageController.newFakeDamageInfo(700, em, pl));
		Loop.Frame();
		Assert.Equal(3000, game.RankPoint);
		em.getComponent<EnemyRankManager>().upToDate();
		Assert.Equal(3, em.getComponent<EnemyRankManager>().currentRank);
		enemy.addManualDamage(DamageController.newFakeDamageInfo(10, pl, em));
		Assert.Equal(70, enemy.health);
		Assert.Equal(faults, Loop.Faults.Count);
	}
}
