/*
 * Keeps two registries. Units records which zone groups each character is in, and callers query it
 * by group number or alias. SafeZoneUnits pairs a safe-zone Guid and target enemy with a player,
 * and each update passes that player to the enemy's requestSafeZoneSituation. The overloads
 * without a target instead notify every enemy in AIWorldBlackBoard's query list once.
 */
using System;
using System.Collections.Generic;
using app.AI;
using via;
using via.attribute;

namespace app {
[MenuCategoryAttribute( "Behavior/System/" )]
public class CharacterExistManager : SingletonBehavior<CharacterExistManager>
{
	public class Unit {
		[HideAttribute]
		public GameObject gameObject;
		public int zoneGroupNo;
		public string zoneGroupAlias;
	}

	public class SafeZoneUnit {
		public Guid Guid;
		public GameObject Player;
		public EnemyOrder Target; 
	}

	//存在確認対象Unitリスト
	public List<Unit> Units = new List<Unit>();
	private List<SafeZoneUnit> SafeZoneUnits = new List<SafeZoneUnit>();

    private static Action<SafeZoneUnit> dwg;

    protected override void doOnDestroy()
	{
		base.doOnDestroy();

		Units.Clear();
		SafeZoneUnits.Clear();
	}

	protected override void doUpdate()
	{
		base.doUpdate();

		SafeZoneUnits.ForEach(unit => {
			// Entries with a null target or player are skipped but stay listed until leaveSafeZone
			// removes them.
			if (unit.Target != null && unit.Player != null) {
				unit.Target.requestSafeZoneSituation(unit.Player);
			}
		});
	}

	public Unit getExistUnit( GameObject character )
    {
		// Returns the first match; a character in several zones has one unit per entry.
		return Units.Find( unit => unit.gameObject == character );
    }

	public List<GameObject> getExistGameObjects(int no)
	{
		List<GameObject> gos = new List<GameObject>();
		Units.ForEach(unit => { if (unit.zoneGroupNo == no) { gos.Add(unit.gameObject); } });
		return gos;
	}

	public List<GameObject> getExistGameObjects(string alias)
	{
		List<GameObject> gos = new List<GameObject>();
		Units.ForEach(unit => { if (unit.zoneGroupAlias == alias) { gos.Add(unit.gameObject); } });
		return gos;
	}

	public void forget( GameObject character )
    {
		Units.RemoveAll( unit => unit.gameObject == character );
    }

	public void enterZone( GameObject character, string alias, int no )
    {
		// No duplicate check, so entering the same zone twice adds two units, and one exact
		// leaveZone call removes both.
		Units.Add( new Unit() { gameObject=character, zoneGroupNo=no, zoneGroupAlias=alias } );
	}

	public void leaveZone( GameObject character, string alias, int no )
	{
		// Removes only entries that match all three keys, while forget and the one-argument
		// overload drop every zone of the character.
		Units.RemoveAll( unit => unit.gameObject == character && unit.zoneGroupAlias == alias && unit.zoneGroupNo == no );
	}

	public void leaveZone( GameObject character )
	{
		Units.RemoveAll( unit => unit.gameObject == character );
	}

	public void overlapSafeZone(Guid guid, GameObject player)
	{
		foreach (AIWorldBlackBoard.QueryEnemy query in SingletonBehavior<AIWorldBlackBoard>.Instance.queryEnemies) {
			if (query.enemyOrder != null) {
				query.enemyOrder.requestSafeZoneSituation();
			}
		}
	}

	public void overlapSafeZone(Guid guid, GameObject player, EnemyOrder target)
	{
		// Each (guid, target) pair is stored once: an existing entry only takes the new player,
		// and only a missing pair is added.
		SafeZoneUnits.ForEach(unit => {
			if (unit.Guid == guid && unit.Target == target) {
				unit.Player = player;
			}
		});
		SafeZoneUnit findUnit = SafeZoneUnits.Find(unit => {
			if (unit.Guid == guid && unit.Target == target) {
				return true;
			} else {
				return false;
			}
		});
		if (findUnit != null) {
			return;
		}
		SafeZoneUnits.Add(new SafeZoneUnit() { Guid = guid, Player = player, Target = target });
	}

	public void leaveSafeZone(Guid guid, GameObject player)
	{
		foreach (AIWorldBlackBoard.QueryEnemy query in SingletonBehavior<AIWorldBlackBoard>.Instance.queryEnemies) {
			if (query.enemyOrder != null) {
				query.enemyOrder.requestLeaveSafeZoneSituation();
			}
		}
	}

	public void leaveSafeZone(Guid guid, GameObject player, EnemyOrder target)
	{
		SafeZoneUnits.RemoveAll(unit => {
			if (guid == unit.Guid && target == unit.Target) {
				return true;
			} else {
				return false;
			}
		});
	}
}
}
