using via;
using via.attribute;

namespace app
{
	/// <summary>
	/// パラメータのセーブ期間を管理するオブジェクト。
	/// 基本的にFSMトランジションで一瞬だけ実行する命令を実行したことを管理し、
	/// 次に移動した際に、他のトランジションで保存したパラメータで命令が実行されないように管理する。
	/// </summary>
	[MenuCategory("Behavior/Level/")]
	public class FsmParamSave : via.Behavior
	{
		FsmParam SaveParam = FsmParam.None;
		public override void awake()
		{
		}
		public override void start()
		{
		}

		/// <summary>
		/// Stores the parameter so it can be recognised later.
		/// </summary>
		public void setParam(FsmParam param)
		{
			SaveParam = param;
		}

		public bool checkParam(FsmParam param)
		{
			// True only when the saved parameter equals param; None means nothing is pending.
			if (SaveParam == param)
			{
				return true;
			}
			return false;
		}
	}
}
