/*
 * Drives a demo sequence: awake finds the Timeline on this object, the FSM on its parent and two
 * child guide objects, which start hidden. Other code calls startTimeline to play the timeline,
 * which stops the breathing sound that initialize started. It also sets boolean FSM variables
 * through setFSMFlag and fetches guide objects or GUI controllers for children by name. Each
 * update checks whether the timeline reached its End state and latches IsFinishDemo to true;
 * nothing here resets it.
 */
using via;
using app;

namespace AppE3 {
	/// <summary>
	/// 主にメニュー画面の演出を制御する
	/// </summary>
	[via.attribute.MenuCategoryAttribute("E3UI")]
	public class E3MainDemo : via.Behavior
	{
		//Timeline
		private via.timeline.Timeline timeline = null;
		//Demoが終わったかどうか
		private bool isFinishDemo = false;
		//FSM
		private via.fsm.Fsm mainDemoFsm = null;
		//FSM Var
		private via.userdata.UserVariablesHub fsmVars = null;
		
		//GUIオブジェクト
		private via.GameObject mainGuideObj = null;
		private via.GameObject ArrowGuideObj = null;
				
		//GUIの位置と角度
		public via.vec3 GuideGUIPosition = new via.vec3(9.3f, 1.0f, 17.9f);
		public via.vec3 GuideGUIRotation = new via.vec3(0.0f, -90.0f, 0.0f);
		
		//指差しガイドのRotationの補正値
		public float ArrowGuideOffset = 15.0f;

		//Demoが終わったかどうか
		public bool IsFinishDemo
		{
			get { return this.isFinishDemo; }
		}
				
		//初期化処理
		public void initialize()
		{
			this.GameObject.UpdateSelf = true;
			this.GameObject.DrawSelf =  true;

            app.SingletonBehavior<E3SoundManager>.Instance.triggerBreathStart();
		}
		//終了処理
		public void finalize()
		{
			this.GameObject.UpdateSelf = false;
			this.GameObject.DrawSelf = false;
		}
		
		public override void awake()
		{
			this.timeline = this.GameObject.getComponent<via.timeline.Timeline>();
			// Assumes this object has a parent; the FSM, and with it fsmVars, may still be null,
			// in which case setFSMFlag does nothing.
			this.mainDemoFsm = this.GameObject.Transform.Parent.GameObject.getComponent<via.fsm.Fsm>();
			if(this.mainDemoFsm != null)
			{
				//FSM ハブユーザーのインデックスは０
				this.fsmVars = this.mainDemoFsm.findUserVariable(0);
			}
			
			// Only direct children are searched; if two children share a name, the last one
			// visited wins.
			foreach(via.Transform vt in this.GameObject.Transform.Children)
			{
				if(vt.GameObject.Name == "MainGuideGUI")
				{
					this.mainGuideObj = vt.GameObject;
					this.mainGuideObj.DrawSelf = false;
				}
				else if(vt.GameObject.Name == "ArrowGuideGUI")
				{
					this.ArrowGuideObj = vt.GameObject;
					this.ArrowGuideObj.DrawSelf = false;
				}
			}
		}
		public override void start()
		{
		}
		public override void update()
		{
			//タイムラインの演出が終わっていたら TimelinePlayComplete に触れたタイミング
			if( this.timeline != null && this.timeline.PlayState == via.timeline.PlayState.End )
			{
				this.isFinishDemo = true;
			}
		}
		
		/// <summary>
		/// フラグを設定する
		/// </summary>
		public void setFSMFlag( bool flag , string name )
		{
			// A name with no matching variable is silently ignored.
			if( this.fsmVars != null && this.fsmVars.findVariable(name) != null )
			{
				this.fsmVars.findVariable(name).Bool = flag;
				via.debug.infoLine("E3MainDemo::setFSMFlag::" + name);
			}
		}
		/// <summary>
		/// タイムラインを開始する
		/// </summary>
		public void startTimeline( )
		{
			if(this.timeline != null )
			{
                app.SingletonBehavior<E3SoundManager>.Instance.triggerBreathStop();
                //Playするよう設定
                this.timeline.PlayState = via.timeline.PlayState.Play;
				//SceneStart再生するよう設定
				this.timeline.PlaySceneStart = true;
			}
			else
			{
				//もしタイムラインがなかったら終了したい演出として扱う
				this.isFinishDemo = true;
			}
		}

		/// <summary>
		/// Returns a new controller on each call for the first child with this name that has a GUI
		/// component, or null when none does.
		/// </summary>
		public via.gui.GUIController getGUIController( string gameObjName )
		{
			foreach(via.Transform child in this.GameObject.Transform.Children)
			{
				if(child.GameObject.Name == gameObjName )
				{
					via.gui.GUI comp = child.GameObject.getComponent<via.gui.GUI>();
					if(comp != null )
					{
						via.gui.GUIController gui = new via.gui.GUIController(child.GameObject);
						return gui;
					}
				}
			}
			return null;
		}
		
		/// <summary>
		/// Only the two names cached in awake are recognised; any other name, or a guide child that
		/// was not found, yields null.
		/// </summary>
		public via.GameObject getGUIObject( string gameObjName)
		{
			if(gameObjName == "MainGuideGUI" )
			{
				return this.mainGuideObj;
			}
			else if(gameObjName == "ArrowGuideGUI" )
			{
				return this.ArrowGuideObj;
			}
			return null;
		}
	}//public class E3MainDemo : via.Behavior

}//namespace AppE3 {
