using System;
using via.attribute;

namespace app
{
[UpdateOrder(-120)]
[Browsable(false)]
public class ObjectManagerUpdater : via.Behavior
{
	// ----------- private イベントハンドラ群 -----------
	private System.Action UpdateHandlerC = () => { return; }; // Cの形式でallocするとエラー発生を回避

	// ------ public イベント群 ------
	public event System.Action UpdateHandler
	{
		add { UpdateHandlerC += value; }
		remove { UpdateHandlerC -= value; }
	}
	// ---- end public イベント群 ----

	// ------ public メソッド群 ------
	public override void update()
	{
		base.update();

		// イベント処理
		UpdateHandlerC();
	}
	// ---- end public メソッド群 ----
}
}
