using System;
using via;
using via.attribute;

namespace app
{
/// <summary>
/// Runs early in the update order, alongside the other object managers.
/// </summary>
[MenuCategory("Behavior/System/")]
[UpdateOrder(-120)]
public class ObjectLabel : DoomsBehavior
{
	// ------ 列挙型  ------
	public enum Attribute
	{
		/// <summary>
		/// Each member is a bit position in Attributes (value n means bit 1 &lt;&lt; n), so
		/// existing values must not be renumbered. Dummy entries keep the numbering stable.
		/// </summary>
		EmAppear = 0,       //Emは”突然出現”用に確保。(敵)
		EmHide,             //Emは”隠れる"用に確保。(敵)
		EmClimb,            //Emは”崖をよじ登る”用に確保。(敵)
		EmKnockable,        //Emは”窓をたたき割れる”用に確保。(敵)
		EmOpenable,         //Emは”扉をこじ開ける”用に確保。(敵)
		EmExit,             //Emは”脱出用”に確保。(敵)
		EmPush,             //Emは”押す”用に確保。(敵)
		Dummy07,        //追加=>空き
		Dummy08,        //追加=>空き
		Dummy09,        //追加=>空き
		Dummy10,        //追加=>空き
		Dummy11,
		MovingTerrain,        //ギロチンや爆発機構付きオブジェクト
		FixedPressObject,     //固定式圧殺オブジェクト
		Dummy14,        //追加=>空き
		Dummy15,        //追加=>空き
		PlThreat,        //PLから見て脅威
		PlFear,        //PLが恐怖を感じるエネミー（背後にポジる可能性も残す）
	}
	// ---- end public 列挙型  ----

	// ------ private フィールド群 ------
	[BitsValue("AttributeNames")]
	[DataMember]
	private uint Attributes;

	[DataMember]
	private ObjectID ObjectID = new ObjectID();

	private bool IsRegistered;
	// ---- end private フィールド群 ----

	// ------ public プロパティ群 ------
	/// <summary>
	/// オブジェクトIDを返します。
	/// </summary>
	public ObjectID objectID
	{
		get { return ObjectID; }
	}
	// ---- end public プロパティ群 ----

	// ------ public メソッド群 ------
	/// <summary>
	/// 指定したIDと一致するオブジェクトなら真を返します
	/// </summary>
	/// <param name="id">オブジェクトID</param>
	/// <returns>一致すれば真</returns>
	public bool hasSameObjectID(ObjectID id)
	{
		// Compares localHash only, and only when the given ID is valid; an invalid ID never
		// matches.
		return (id != null && id.isValid && id.localHash == objectID.localHash);
	}

	/// <summary>
	/// 指定したIDと同じグループのオブジェクトなら真を返します
	/// </summary>
	/// <param name="id">オブジェクトID</param>
	/// <returns>一致すれば真</returns>
	public bool hasSameGroupObjectID(ObjectID id)
	{
		// Unlike the ID match, validity is not checked here; only the group is compared.
		return (id != null && id.group == objectID.group);
	}

	/// <summary>
	/// 指定したGroupと同じグループのオブジェクトなら真を返します
	/// </summary>
	/// <param name="group">グループ</param>
	/// <returns>一致すれば真</returns>
	public bool hasSameGroupObjectID(Group group)
	{
		return (objectID.group == group);
	}

	/// <summary>
	/// 指定したカテゴリ名と同じカテゴリ名のオブジェクトなら真を返します
	/// </summary>
	/// <param name="categoryName">カテゴリ名</param>
	/// <returns>一致すれば真</returns>
	public bool hasSameCategoryObjectID(string categoryName)
	{
		return (objectID.categoryName == categoryName);
	}

	/// <summary>
	/// 指定アクションを持つか照会します
	/// </summary>
	/// <param name="attr">アクション</param>
	/// <returns>持っていれば真</returns>
	public bool hasAttribute(Attribute attr)
	{
		// Example: EmClimb (2) tests bit 4.
		return hasAttribute(1 << (int)attr);
	}

	/// <summary>
	/// 指定アクションを持つか照会します
	/// </summary>
	/// <param name="attrs">アクション群</param>
	/// <returns>持っていれば真</returns>
	public bool hasAttribute(Attribute[] attrs)
	{
		// Matches if any listed attribute is set, not all of them. An empty array always gives
		// false.
		int bits = 0;
		foreach (Attribute attr in attrs)
		{
			bits |= (1 << (int)attr);
		}
		return hasAttribute(bits);
	} 

	/// <summary>
	/// 指定アクションを持つか照会します
	/// </summary>
	/// <param name="attrBits">アクション・ビットフラグ</param>
	/// <returns>持っていれば真</returns>
	public bool hasAttribute(int attrBits)
	{
		// Any shared bit is enough for true.
		return ((Attributes & attrBits) != 0);
	}


	protected override void doAwake()
	{
		base.doAwake();

		// デバッグ出力
		if (!ObjectID.isValid && ObjectID.group == Group.Etc)
		{
			// Only warns; registration still goes ahead for an invalid label.
			via.debug.warningLine(GameObject.Name + " ObjectLabel:不正なラベル名になっています。確認してください。");
		}

		// 親がいるかチェック
		GameObject parentObj = Util.getParentObject(GameObject);
		if (parentObj != null)
		{
			ObjectLabel parentLabel = parentObj.getComponent<ObjectLabel>();
			if (parentLabel != null)
			{
				// 親のIDと接続
				ObjectID.connectParent(parentLabel.ObjectID);
			}
		}

		// 登録処理
		register();
	}

	protected override void doStart()
	{
		base.doStart();
		// Needs no per-frame update after start, so it disables itself; its registration stays in
		// place.
		Enabled = false;
	}

	protected override void doOnDestroy()
	{
		base.doOnDestroy();

		// 登録解除
		if (IsRegistered && SingletonBehavior<ObjectManager>.Instance != null)
		{
			SingletonBehavior<ObjectManager>.Instance.removeManagedObject(this);
		}
	}
	// ---- end public メソッド群 ----

	// ------ private メソッド群 ------
	private void register()
	{
		// The flag prevents a second registration if register is called again.
		if (!IsRegistered)
		{
			SingletonBehavior<ObjectManager>.Instance.addManagedObject(this);
			IsRegistered = true;
		}
	}
	// ---- end private メソッド群 ----

	// ------ public クラス群 ------
	/// <summary>
	/// 選択オブジェクトの追跡
	/// エディットモードで変更されたラベルを追跡します
	/// </summary>
	public class SelectionLabel
	{
		// ------ public フィールド群 ------
		// 検索用单独オブジェクト名
		public SingleSelect SingleSelectObject = new SingleSelect();

		// 階層関係の検索用親子孫オブジェクト名
		public HierarchySelect HierarchySelectObject = new HierarchySelect();
		// ---- end public フィールド群 ----

		// ------ public プロパティ群  ------
		/// <summary>
		/// オブジェクトフルパスを返します。「親のラベル名/子のラベル名/孫のラベル名」形式です。
		/// </summary>
		public string ObjectFullName
		{
			get
			{
				// ワンオブジェクト指定を先にチェック
				string name = SingleSelectObject.ObjectFullName;
				// The single selection has priority; the hierarchy is used only when the single
				// name is blank or whitespace.
				if (string.IsNullOrWhiteSpace(name) == false)
				{
					return name;
				}

				// 階層オブジェクトチェック
				name = HierarchySelectObject.ObjectFullName;
				if (string.IsNullOrWhiteSpace(name) == false)
				{
					return name;
				}

				// どちらでもなければ空です
				return "";
			}
		}
		// ---- end public プロパティ群 ----

		// ------ public メソッド群  ------
		/// <summary>
		/// 選択オブジェクトを返す
		/// </summary>
		/// <returns>設定されたオブジェクトを返す。指定がなければnull</returns>
		public via.GameObject getObj()
		{
			// ワンオブジェクト指定を先にチェック
			if (string.IsNullOrWhiteSpace(SingleSelectObject.ObjectFullName) == false)
			{
				return SingleSelectObject.getObj();
			}

			// 階層オブジェクトチェック
			if (string.IsNullOrWhiteSpace(HierarchySelectObject.ObjectFullName) == false)
			{
				return HierarchySelectObject.getObj();
			}

			// どちらでもなければ空です
			return null;
		}
		// ---- end public メソッド群 ----

		// ------ public クラス ------
		/// <summary>
		/// 一対一のみチェック対象のオブジェクト名の指摘対応用
		/// </summary>
		[DynamicDisplayName("ObjectFullName")]
		public class SingleSelect
		{
			[VolatileDataMember][ReadOnly(true)]
			public string CategoryName = "";

			[ReadOnly(true)]
			public Group Group = Group.Etc;

			[ReadOnly(true)]
			public string ObjectFullName = "";


			/// <summary>
			/// 選択オブジェクトを返す
			/// </summary>
			/// <returns>設定されたオブジェクトを返す。指定がなければnull</returns>
			public via.GameObject getObj()
			{
				// Looks up by the hash of the full path inside the chosen group.
				return (SingletonBehavior<ObjectManager>.Instance.findObjectByFullHash(via.str.makeHash(ObjectFullName), Group));
			}
		}

		/// <summary>
		/// 親子孫階層関係でのオブジェクト名の指摘対応用
		/// </summary>
		[DynamicDisplayName("ObjectFullName")]
		public class HierarchySelect
		{
			[VolatileDataMember][ReadOnly(true)]
			public string CategoryName = "";

			[ReadOnly(true)]
			public Group Group = Group.Etc;

			[ReadOnly(true)]
			public string RootName = "";

			[ReadOnly(true)]
			public Group ChildGroup = Group.Etc;

			[ReadOnly(true)]
			public string ChildName = "";

			[ReadOnly(true)]
			public Group GrandChildGroup = Group.Etc;

			[ReadOnly(true)]
			public string GrandChildName = "";


			// ------ public プロパティ群 ------
			/// <summary>
			/// オブジェクトフルパスを返します。「親のラベル名/子のラベル名/孫のラベル名」形式です。
			/// </summary>
			[Browsable(false)]
			[IgnoreDataMember]
			public string ObjectFullName
			{
				get
				{
					string name = RootName;
					// Empty levels are skipped. Example: Root "A", Child "", GrandChild "C" gives
					// "A/C".
					if (string.IsNullOrEmpty(ChildName) == false)
					{
						name = name + "/" + ChildName;
					}
					if (string.IsNullOrEmpty(GrandChildName) == false)
					{
						name = name + "/" + GrandChildName;
					}

					return name;
				}
			}
			// ---- end public プロパティ群 ----


			/// <summary>
			/// 選択オブジェクトを返す
			/// </summary>
			/// <returns>設定されたオブジェクトを返す。指定がなければnull</returns>
			public via.GameObject getObj()
			{
				if (string.IsNullOrWhiteSpace(RootName))
				{
					return null;
				}

				// Searches by full-path hash without a group, unlike SingleSelect.
				return (SingletonBehavior<ObjectManager>.Instance.findObjectByFullHash(via.str.makeHash(ObjectFullName)));
			}
		}
	}
	// ---- end public クラス群 ----
}
}
