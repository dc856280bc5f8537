/*
 * Runs the game event action named in the current think-action order as an event task and turns
 * its end into success or fail. activateOwn sets up look-at, the root transform and the event
 * parameters, then starts a GameEventTask. processOwn keeps that task running, and terminateOwn
 * undoes the look-at and stops the task.
 */
using via;

namespace app.AI.CommonGoal
{
	/**
	@brief ゲームイベントの実行
	*/
	public class GameEventActionExecute : Base
	{
		private GameEventAction EventAction = null;
		private GameEventAction.Handle Handle = null;
		private EventTask EventTask = null;
		private LookAtController LookAtController = null;

		protected override void doSetup()
		{
			base.doSetup();
		}

		public override bool precondition()
		{
			return Context.thinkActionOrder.isValid;
		}

		protected override void activateOwn()
		{
			base.activateOwn();
			// 実行するアクションの指定
			EventAction = Context.thinkActionOrder.eventAction;

			// 視線操作
			var watchTarget = Context.thinkActionOrder.watchTarget;
			// Head look-at starts only when the order has a watch target and the action allows
			// look-at. terminateOwn checks the same pair before clearing.
			if( ( watchTarget != null ) && ( EventAction.IsLookAtEnable == true ) )
			{
				LookAtController = Context.GameObject.getComponent<LookAtController>();
				if( LookAtController != null )
				{
					LookAtController.setLookAtTarget( watchTarget.TargetObj, HumanJoint.Hash.Head, 3f );
				}
			}

			Transform root = null;
			var approachTarget = Context.thinkActionOrder.approachTarget;
			if( approachTarget != null )
			{
				// With no approach target object, the root stays null.
				root = ( approachTarget.TargetObj != null ) ? approachTarget.TargetObj.Transform : null;
			}

			var param = EventAction.newParam();
			param.owner       = Context;
			param.root        = root;
			param.isThinkOff  = false;	// waitするとActionのidle遷移でキャンセルされる問題が発生した
			EventAction.setupEventAction( param );

			var eventActionTask = EventActionTask.create( EventAction.GameObject.Name, EventActionTask.PriorityType.Ingame, Context, Context.GameObject, typeof( GameEventActionController ), param );
			eventActionTask.EndHandler += onActionEnd;

			// Any earlier task is terminated first, so only one event task is driven at a time.
			if( EventTask != null )
			{
				EventTask.terminate();
				EventTask = null;
			}
			EventTask = new GameEventTask();
			EventTask.setupTask( new EventActionTask[] { eventActionTask } );
			EventTask.activate();
		}

		protected override bool processOwn()
		{
			// タスクのprocessを流しておく
			if( EventTask != null && EventTask.process() == false )
			{
				EventTask = null;
			}

			// This method never reports completion. The end comes from the success or fail event
			// that onActionEnd sends.
			return false;
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();
			// 視線操作クリア
			var watchTarget = Context.thinkActionOrder.watchTarget;
			// EventAction is read here, so this relies on activateOwn having set it.
			if( ( watchTarget != null ) && ( EventAction.IsLookAtEnable == true ) && LookAtController != null )
			{
				LookAtController.clearTarget();
			}

			if( EventTask != null )
			{
				EventTask.terminate();
				EventTask = null;
			}
			if( Handle != null )
			{
				Handle.EndHandler -= onActionEnd;
				Handle = null;
			}
		}

		private void onActionEnd( GameObject target, bool result )
		{
			if( result == true )
			{
				sendSuccessEvent();
			}
			else
			{
				sendFailEvent();
			}
		}
	}
}
