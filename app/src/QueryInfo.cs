using System;
using via;

namespace app
{
/// <summary>
/// ObjectLabel.queryの照会用パラメータ
/// </summary>
public class QueryInfo
{
	// ------ public プロパティ群 ------
	/// <summary>
	/// ObjectLabelの照会を求めるアクションのメンバ群。照会に用います
	/// </summary>
	public ObjectLabel.Attribute[] Attributes
	{
		// Null means no attribute check is made at all; an empty array instead always fails when a
		// label exists.
		get;
		set;
	}

	/// <summary>
	/// 任意のGameObjectの照会を求める関数
	/// </summary>
	public Predicate<GameObject> Match
	{
		get;
		set;
	}
	// ---- end public プロパティ群 ----

	// ------ public メソッド群 ------
	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name="attr">ObjectLabelの照会を求めるアクション</param>
	public QueryInfo(ObjectLabel.Attribute attr)
	{
		Attributes = new ObjectLabel.Attribute[] { attr, };
		Match = null;
	}

	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name="attrs">ObjectLabelの照会を求めるアクション群</param>
	public QueryInfo(ObjectLabel.Attribute[] attrs)
	{
		Attributes = attrs;
		Match = null;
	}

	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name="match">追加の照会を求める関数</param>
	public QueryInfo(Predicate<GameObject> match)
	{
		Attributes = null;
		Match = match;
	}

	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name="attrs">ObjectLabelの照会を求めるアクション群</param>
	/// <param name="match">追加の照会を求める関数</param>
	public QueryInfo(ObjectLabel.Attribute[] attrs, Predicate<GameObject> match)
	{
		Attributes = attrs;
		Match = match;
	}

	/// <summary>
	/// 指定のGameObjectに対して照会を行います
	/// </summary>
	/// <param name="obj">照会対象</param>
	/// <returns>照会が成功すれば真</returns>
	public bool query(GameObject obj)
	{
		// 追加照会が失敗すればfalseを返す
		if (Match != null && Match(obj) == false)
		{
			return false;
		}

		// アクションが指定されているならチェックしたい
		if (Attributes != null)
		{
			// ラベルがないならfalseを返す
			ObjectLabel label = obj.getComponent<ObjectLabel>();
			if (label == null)
			{
				// When attributes are requested, an object without an ObjectLabel never matches.
				return false;
			}

			// ラベルが照会を拒否すればfalseを返す
			if (label.hasAttribute(Attributes) == false)
			{
				return false;
			}
		}

		// With neither attributes nor Match set, every object passes.
		return true;
	}
	// ---- end public メソッド群 ----

}
}
