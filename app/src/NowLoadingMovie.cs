///////////////////////////////////////////ロード画面ロード用///////////////////////////////////////////
using System.Collections.Generic;
using via;
using via.gui;
using via.attribute;
namespace app
{
	public class NowLoadingMovie : via.Behavior
	{
		public override void start()
		{
		}
	}

	/// <summary>
	/// Shows a chapter-specific loading GUI through a small state machine. openNowLoadingMovie
	/// moves Stop to Standby; doUpdate instantiates the prefab once it is ready and moves to Show.
	/// closeNowLoadingMovie starts a fade-out into Closing, and doUpdate returns to Stop when the
	/// fade-out ends.
	/// </summary>
	public class NowLoadingMovieManager : SingletonBehavior<NowLoadingMovieManager>
	{
		/// <summary>
		/// Searched in order by openNowLoadingMovie: the first entry whose ChapterList holds the
		/// requested flow kind supplies the prefab and the tips position.
		/// </summary>
		[DataMember]
		[DescriptionAttribute("ロード画面背景とチャプタの設定")] 
		private List<LoadGUIData> LoadGUIList = new List<LoadGUIData>();
		[DynamicDisplayName("alias")]
		public class LoadGUIData
		{
			public Prefab LoadGUIPrefab;
			public string alias = "";
			public List<GameFlowFsmManager.GameFlowKindEnum> ChapterList = new List<GameFlowFsmManager.GameFlowKindEnum>();
			public TipsGUI.TipsPosState Pos = TipsGUI.TipsPosState.Right;
		}
		TipsGUI.TipsPosState TipsPos;
		Prefab CurrentLoadGUIPrefab = null;
		GameObject CurrentLoadGUIObj = null;
		GUIController CurrentGUIController = null;
		private Control CurrentGUIRoot = null;
		public enum PlayState 
		{ 
			Stop = 0 ,
			Standby = 1 ,
			Show = 2 ,
			Closing = 3 ,
		}

		public PlayState state { get; private set; }

		public void openNowLoadingMovie(GameFlowFsmManager.GameFlowKindEnum gameFlowKind)
		{
			CurrentLoadGUIPrefab = null;
			foreach(var data in LoadGUIList)
			{
				foreach(GameFlowFsmManager.GameFlowKindEnum flow in data.ChapterList)
				{
					if(gameFlowKind == flow) 
					{
						CurrentLoadGUIPrefab = data.LoadGUIPrefab;
						TipsPos = data.Pos;
						break;
					}
				}
				if(CurrentLoadGUIPrefab != null) 
				{
					break;
				}
			}
			if(CurrentLoadGUIPrefab == null)
			{
				// With no matching entry nothing is shown and state is left as it was.
				return;
			}
			// Setting Standby on the prefab starts its loading; doUpdate polls Ready before
			// instantiating it.
			CurrentLoadGUIPrefab.Standby = true;
			state = PlayState.Standby;
		}
		public void closeNowLoadingMovie()
		{
			if(CurrentLoadGUIPrefab == null) 
			{
				return;
			}
			if(CurrentGUIRoot == null)
			{
				// Closing before the GUI was created just cancels the pending prefab and returns
				// straight to Stop, without a fade.
				CurrentLoadGUIPrefab.Standby = false;
				CurrentLoadGUIPrefab = null;
				state = PlayState.Stop;
				return;
			}
			app.SingletonBehavior<TipsManager>.Instance.closeTipsGUI();
			// Once the GUI exists it fades out, and doUpdate finishes the teardown.
			CurrentGUIRoot.PlayState = "FADE_OUT";
			state = PlayState.Closing;
		}
		public void addLoadGUIData(LoadGUIData data)
		{
			LoadGUIList.Add(data);
		
		}
		protected override void doAwake()
		{
			base.doAwake();
			state = PlayState.Stop;
		}
		protected override void doUpdate()
		{
			base.doUpdate();

			switch (state)
			{
				case PlayState.Standby:
					{
						if (CurrentLoadGUIPrefab.Ready)
						{
							CurrentLoadGUIObj = CurrentLoadGUIPrefab.instantiate(via.vec3.Zero);
							CurrentLoadGUIObj.Transform.Parent = base.GameObject.Transform;
							via.gui.GUI loadGUIcomp = CurrentLoadGUIObj.getComponent<via.gui.GUI>();
							// The instance is parented under this object and drawn in the Cutin
							// segment. The root control is found with an empty path, fades in, and
							// the tips open at the chosen position.
							loadGUIcomp.Segment = (uint)GUISegmentOrder.Cutin;
							CurrentGUIController = new GUIController(this.CurrentLoadGUIObj);
							CurrentGUIRoot = CurrentGUIController.getObject<Control>("");
							CurrentGUIRoot.PlayState = "FADE_IN";
							SingletonBehavior<TipsManager>.Instance.openTipsGUI(TipsPos);

							state = PlayState.Show;

						}

					}
					break;
				case PlayState.Closing:
					{
						// Teardown waits until the root is DISABLE or its FADE_OUT has reached the
						// last frame. Only then is the instance destroyed and the prefab released.
						if(CurrentGUIRoot.PlayState == "DISABLE" || (CurrentGUIRoot.PlayState == "FADE_OUT" && CurrentGUIRoot.PlayFrame >= CurrentGUIRoot.StateFinishFrame)) 
						{
							if(CurrentLoadGUIObj != null)
							{
								GameObject.destroy(CurrentLoadGUIObj);
								CurrentLoadGUIObj = null;
							}
							if(CurrentLoadGUIPrefab != null) 
							{
								CurrentLoadGUIPrefab.Standby = false;
								CurrentLoadGUIPrefab = null;
							}
							CurrentGUIController = null;
							CurrentGUIRoot = null;
							state = PlayState.Stop;
						}
					}
					break;
			}
		}

	}

}
