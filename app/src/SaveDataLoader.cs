using via;
using System;
using System.Collections.Generic;

namespace app
{
	/// <summary>セーブデータロードクラス。セーブデータの読み込みを一旦ここでリクエストし、
	/// SystemManager配下の本クラスが一連のロードを一括管理する。</summary>
	public abstract class SaveDataLoader<T,S> : Behavior where T : Behavior
	{
		/// <summary>リクエスト情報消化ロード。リクエスト消化時ここに飛んでくるので、 Loadメソッドを書くとよい。</summary>
		/// <param name="saveBhv"></param>
		/// <param name="saveData"></param>
		protected abstract void load(Behavior saveBhv, System.Object saveData);

		/// <summary>セーブデータロードリクエスト。セーブデータのロードは一旦ここにリクエストすること。 riverなどでは、
		/// ギミックごとのupdateの順番で始終セーブデータが読み込まれてしまうので、 最後に上書きされて望まぬロードの順序となる場合がある。 それを防ぐため、
		/// リクエストで一旦こっちに集めてSystemManager配下でバラけた順番を機会的に最初に実行してから 処理を行うという方式をとるようにした。</summary>
		/// <param name="saveBhv">ロード対象のセーブビヘイビア</param>
		/// <param name="saveData">ロードするセーブデータクラス</param>
		public void requestLoad(T saveBhv, S saveData)
		{
			// The lock guards adds and update()'s copy-and-clear of the list, so callers on other
			// threads are serialized against the drain.
			lock (RequestedList)
			{
				RequestedList.Add(new LoadRequest(saveBhv, saveData));
			}
		}

		/// <summary>更新。ロードリクエストの消化。</summary>
		public override void update()
		{
			base.update();

			//ロードリクエストがあれば実行していく
			if (RequestedList.Count > 0)
			{
				// Clearing before the loop means any request added by a load() call in this pass
				// waits for the next update.
				List<LoadRequest> requests;
				lock (RequestedList)
				{
					requests = new List<LoadRequest>(RequestedList);
					RequestedList.Clear();
				}
				// Requests run in the order they were added, so for one behavior the last request
				// made in a frame is the one that sticks.
				requests.ForEach(r => load(r.SaveBhv, r.SaveData));
			}
		}

		/// <summary>ロードリクエスト情報を保持するクラス。 ロードビヘイビアとセーブデータ情報を保持する。
		/// リクエストで受け取ったロード対象情報を保持する。</summary>
		private class LoadRequest
		{
			public T SaveBhv { get; private set; }
			public S SaveData { get; private set; }

			public LoadRequest(T bhv, S data)
			{
				SaveBhv = bhv;
				SaveData = data;
			}
		}

		//ロードリクエスト情報リスト
		private List<LoadRequest> RequestedList = new List<LoadRequest>();
	}

	/// <summary>敵のセーブデータのロードを行うクラス</summary>
	[via.attribute.UpdateOrder(-90)]
	public class EnemySaveLoader : SaveDataLoader<EnemySave, EnemyStatus.EnemySaveDataClass>
	{
		/// <summary>
		/// The cast succeeds only because T is EnemySave; the base passes saveBhv through as a
		/// plain Behavior.
		/// </summary>
		protected override void load(Behavior saveBhv, object saveData)
		{
			((EnemySave)saveBhv).setSaveData((EnemyStatus.EnemySaveDataClass)saveData);
		}
	}

	/// <summary>敵のステータスのスタンプデータのセーブデータのロードを行うロードビヘイビア</summary>
	[via.attribute.UpdateOrder(-90)]
	public class EnemyStampSaveLoader : SaveDataLoader<EnemySave, EnemyStatus.EnemyStampSaveDataClass>
	{
		protected override void load(Behavior saveBhv, object saveData)
		{
			((EnemySave)saveBhv).setStampSaveData((EnemyStatus.EnemyStampSaveDataClass)saveData);
		}
	}
}
