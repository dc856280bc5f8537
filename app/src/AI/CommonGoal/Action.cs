/*
 * Three goals, each overriding requestCommandAction to send ActionCode to Context.commandAction.
 * One adds no argument, one adds the Target object, and one adds StickValue and StickDirection in
 * radians.
 */
using via;

namespace app.AI.CommonGoal
{
	/**
	@brief 行動(引数無)
	*/
	public class Action : ActionBase
	{
		override protected void requestCommandAction()
		{
			Context.commandAction.requestCommandAction( ActionCode );
		}
	}

	/**
	@brief 行動(ターゲット指定)
	*/
	public class ActionTarget : ActionBase
	{
		/// <summary>
		/// Set this before the goal requests its action, because the value held at that moment is
		/// what gets sent.
		/// </summary>
		public GameObject Target { get; set; }

		override protected void requestCommandAction()
		{
			Context.commandAction.requestCommandAction( ActionCode, Target );
		}
	}

	/**
	@brief 行動(スティック指定)
	*/
	public class ActionWithStick : ActionBase
	{
		/** 移動方向 単位Radian */
		public float StickDirection { get; set; }
		/** 移動量 */
		public float StickValue { get; set; }

		override protected void requestCommandAction()
		{
			Context.commandAction.requestCommandAction( ActionCode, StickValue, StickDirection );
		}
	}
}
