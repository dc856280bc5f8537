using via;
using via.attribute;
using System.Collections.Generic;


namespace app
{
/// <summary>
/// Keeps a list of named targets, registers itself with ObjectManager on awake and unregisters on
/// destroy.
/// </summary>
public class ObjectContainer : DoomsBehavior
{
	// ------ private フィールド群 ------
	[DataMember]
	private System.Collections.Generic.List<ObjectTarget> _ObjectTargetList = new System.Collections.Generic.List<ObjectTarget>();
	// ---- end private フィールド群 ----

	// ------ public プロパティ群 ------
	public System.Collections.Generic.List<ObjectTarget> ObjectTargetList
	{
		get { return _ObjectTargetList; }
	}
	// ---- end public プロパティ群 ----

	// ------ public メソッド群 ------
	/// <summary>
	/// ターゲットゲームオブジェクトを返します
	/// </summary>
	/// <param name="targetName">ターゲット名</param>
	/// <returns>ゲームオブジェクト</returns>
	public via.GameObject getTargetGameObject(string targetName)
	{
		GameObject target = null;

		if (_ObjectTargetList != null)
		{
			// Does not stop at the first match: when several entries share a name, the last one
			// wins.
			foreach (ObjectTarget objectTarget in _ObjectTargetList)
			{
				if (targetName == objectTarget.GameObjName)
				{
					// 取得できていないなら取得
					if (objectTarget.GameObjObj == null)
					{
						// Resolves the reference lazily on first lookup and caches the result in
						// the entry.
						GameManager.getGameObject(objectTarget.GameObj, ref(objectTarget.GameObjObj));
					}

					target = objectTarget.GameObjObj;
					// 最後に見つけたゲームオブジェクトを返します
				}
			}
		}

		// Null when the name is not found or the list is null.
		return target;
	}
	/// <summary>
	/// ターゲットゲームオブジェクトを返します
	/// </summary>
	/// <param name="targetHash">ターゲットハッシュ値</param>
	/// <returns>ゲームオブジェクト</returns>
	public via.GameObject getTargetGameObject(uint targetHash)
	{
		// Unlike the name lookup, this returns the first entry with a matching hash. Hashes are
		// only set by setup, so before doAwake every entry still holds InvalidHash.
		ObjectTarget target = _ObjectTargetList.Find((objectTarget) =>
		{
			return (objectTarget.hash == targetHash);
		});
		if (target != null)
		{
			// 取得できていないなら取得
			if (target.GameObjObj == null)
			{
				GameManager.getGameObject(target.GameObj, ref(target.GameObjObj));
			}
			// 見つけたゲームオブジェクトを返します
			return (target.GameObjObj);
		}

		// 見つけられなければnullです
		return null;
	}


	protected override void doAwake()
	{
		base.doAwake();

		// 管理者に登録
		SingletonBehavior<ObjectManager>.Instance.addManagedContainer(this);

		// リスト内の各要素のセットアップ処理
		_ObjectTargetList.ForEach(objectTarget =>
		{
			objectTarget.setup();
		});
	}

	protected override void doStart()
	{
		base.doStart();
	}

	protected override void doOnDestroy()
	{
		base.doOnDestroy();

		// 登録解除
		if (SingletonBehavior<ObjectManager>.Instance != null)
		{
			SingletonBehavior<ObjectManager>.Instance.removeManagedContainer(this);
		}
	}
	// ---- end public メソッド群 ----

	// ------ public クラス  ----
	/// <summary>
	/// 操作対象のゲームオブジェクトを管理するクラス
	/// </summary>
	[DynamicDisplayName("GameObjName")]
	public class ObjectTarget
	{
		// ------ public フィールド群  ------
		[Hide]
		public static readonly uint InvalidHash = via.str.makeHash("");

		/// <summary>
		/// Entries are matched either by GameObjName or by its hash, both filled in by setup.
		/// </summary>
		public GameObjectRef GameObj;

		[Hide]
		public GameObject GameObjObj;

		public string GameObjName = "";
		// ---- end public フィールド群 ----

		// ------ private フィールド群  ------
		private uint Hash = InvalidHash;
		// ---- end private フィールド群 ----

		// ------ public プロパティ群  ------
		/// <summary>
		/// 有効フラグ
		/// </summary>
		public bool isValid
		{
			// False until setup has hashed a name; an empty name hashes to InvalidHash, so it
			// stays false.
			get { return (Hash != InvalidHash); }
		}

		/// <summary>
		/// ID（ゲームオブジェクト名のハッシュ値）
		/// </summary>
		public uint hash
		{
			get { return Hash; }
		}
		// ---- end public プロパティ群 ----

		// ------ public メソッド群  ------
		public void setup()
		{
			Hash = via.str.makeHash(GameObjName);
		}
		// ---- end public メソッド群 ----
	}
	// ---- end public クラス  ----
}
}
