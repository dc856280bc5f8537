/*
 * A singleton registry of EnemyGenerator instances that passes spawn-info requests on to them.
 * Each request first checks the spawn info's state. Kill and suspend need a live enemy instance.
 * Spawn, resume and reappearance need no instance and no completed flag. All of them need the
 * info's GameObject to have UpdateSelf set. Spawning stops at the first generator that returns an
 * object, while the other operations go to every registered generator. Generators can also be
 * found by alias hash.
 */
using System.Collections.Generic;
using via;
using via.attribute;

namespace app {

[UpdateOrder(0)]
public class EnemyGeneratorManager : SingletonBehavior<EnemyGeneratorManager> {
	/// <summary>
	/// Filled only through addGenerator and removeGenerator, which lock the list itself.
	/// </summary>
	protected List<EnemyGenerator> generators = new List<EnemyGenerator>();

	protected override void doAwake() {
		base.doAwake();
	}

	public void addGenerator(EnemyGenerator generator) {
		lock(generators) {
			generators.Add(generator);
		}
	}

	public void removeGenerator(EnemyGenerator generator) {
		lock(generators) {
			generators.Remove(generator);
		}
	}

	/// <summary>
	/// Only Spawn can return an object; all other operations return null. Resume is sent with
	/// isReset false, and ReAppearance does not pass externalLocation.
	/// </summary>
	public GameObject requestOperation(EnemySpawnInfo spawnInfo, EnemyGenerator.Operation operation, int externalLocation = 0) {
		if(spawnInfo.GameObject.UpdateSelf == false) {
			return null;
		}
		// 予約的に思考中に変更を走らせるのはここ以降では禁止しておく
		if(operation == EnemyGenerator.Operation.Spawn) { // キャラクタが出現する
			return requestSpawn(spawnInfo, externalLocation);
		}
		if(operation == EnemyGenerator.Operation.Kill) {
			requestKill(spawnInfo);
		} else if(operation == EnemyGenerator.Operation.Suspend) {
			requestSuspend(spawnInfo);
		} else if(operation == EnemyGenerator.Operation.Resume) {
			requestResume(spawnInfo, false, false, externalLocation);
		} else if(operation == EnemyGenerator.Operation.ReAppearance) {
			requestReAppearance(spawnInfo, false);
		}

		return null;
	}
	
	/// <summary>
	/// Sends the alias and operation to every generator; each generator's order decides whether the
	/// alias applies to it.
	/// </summary>
	public void requestOperation(string alias, EnemyGenerator.Operation operation) {
		foreach (var generator in generators)
		{
			generator.order(alias, operation);
		}
	}

	/// <summary>
	/// Discards the success flag for callers that only need the spawned object.
	/// </summary>
	public GameObject requestSpawn(EnemySpawnInfo spawnInfo, int externalLocation = 0) {
		var isSucceeded = false;
		return requestSpawn(spawnInfo, ref isSucceeded, externalLocation);
	}

	/// <summary>
	/// isSucceeded is only ever set to true here, never cleared, so the caller's starting value
	/// survives a failed search. A generator may report success and still return null, and then the
	/// loop moves on to the next one.
	/// </summary>
	public GameObject requestSpawn(EnemySpawnInfo spawnInfo, ref bool isSucceeded, int externalLocation = 0) {
		if(spawnInfo == null) {
			return null;
		}
		if(spawnInfo.EnemyInstance != null) {
			return null;
		}
		if(spawnInfo.IsCompleted) {
			return null;
		}
		if(spawnInfo.GameObject.UpdateSelf == false) {
			return null;
		}

		var isSucceededBuff = false;
		foreach (var generator in generators) {
			var value = generator.spawn(spawnInfo, ref isSucceededBuff, externalLocation);
			if(isSucceededBuff) {
				isSucceeded = true;
			}
			if(value != null) {
				return value;
			}
		}

		return null;
	}

	public void requestKill(EnemySpawnInfo spawnInfo) {
		if(spawnInfo.EnemyInstance == null) {
			return;
		}
		if(spawnInfo.GameObject.UpdateSelf == false) {
			return;
		}
		foreach (var generator in generators) {
			generator.kill(spawnInfo);
		}
	}

	public void requestSuspend(EnemySpawnInfo spawnInfo) {
		if(spawnInfo.EnemyInstance == null) {
			return; // 出力済みでない場合は必要ない
		}
		if(spawnInfo.GameObject.UpdateSelf == false) {
			return;
		}
		foreach (var generator in generators) {
			generator.suspend(spawnInfo);
		}
	}

	/// <summary>
	/// Skips infos suspended by themselves (SuspendType.Self); those come back only through
	/// requestReAppearance.
	/// </summary>
	public void requestResume(EnemySpawnInfo spawnInfo, bool isReset, bool useDeadCorner = false, int externalLocation = 0) {
		if(spawnInfo.EnemyInstance != null) {
			return; // 出力中の場合は必要ない
		}
		if(spawnInfo.IsCompleted) {
			return;
		}
		if(spawnInfo.GameObject.UpdateSelf == false) {
			return;
		}
		if(spawnInfo.suspendType == EnemySpawnInfo.SuspendType.Self) { // セルフ中断中はだめ
			return;
		}

		foreach (var generator in generators) {
			generator.resume(spawnInfo, isReset, useDeadCorner, externalLocation);
		}
	}

	public void requestReAppearance(EnemySpawnInfo spawnInfo, bool isReset) {
		if(spawnInfo.EnemyInstance != null) {
			return; // 出力中の場合は必要ない
		}
		if(spawnInfo.IsCompleted) {
			return;
		}
		if(spawnInfo.GameObject.UpdateSelf == false) {
			return;
		}
		// Needs a self-suspension whose reappearanceInvalidTimer has run out. It always passes
		// useDeadCorner true and the default location.
		if(spawnInfo.suspendType != EnemySpawnInfo.SuspendType.Self) { // セルフ中断でないと駄目
			return;
		}
		if(spawnInfo.reappearanceInvalidTimer > 0.0f) {
			return;
		}

		foreach (var generator in generators) {
			generator.resume(spawnInfo, isReset, true);
		}
	}

	public void returnToDefaultHierarchy(GameObject obj) {
		foreach (var generator in generators) {
			generator.returnToDefaultHierarchy(obj);
		}
	}

	/// <summary>
	/// Returns an empty list, never null, when no generator's aliasHash matches.
	/// </summary>
	public List<EnemyGenerator> findGenerator(uint hash) {
		var index = new List<EnemyGenerator>();

		foreach ( var generator in generators ) {
			if(generator.aliasHash == hash) {
				index.Add(generator);
			}
		}

		return index;
	}
	
	// 特定のエネミーをただのSpawnInfoとして取得する
	public List<EnemySpawnInfo> findSpawnInfos(uint hash) {
		var generatorList = findGenerator(hash);
		if(generatorList.Count == 0) {
			return null;
		}
		var value = new List<EnemySpawnInfo>();
		foreach (var generator in generatorList) {
			foreach(var spawnInfo in generator.poolInstance.SpawnInfos) {
				value.Add(spawnInfo);
			}
		}
		return value;
	}

	// インスタンスのSpawnごと見れるかを取得する
	public bool hasSpawanableInstance(EnemySpawnInfo info) {
		foreach (var generator in generators)
		{
			if(generator.hasSpawanableInstance(info)) {
				return true;
			}
		}
		return false;
	}
}

}
