/*
 * Runs a short boot sequence. On PS4 it requests a boot flow from VrManager and stays in the Movie
 * step. On other platforms it goes straight to Logo. In Movie, update waits for the flow to stop
 * and for the video to end, or skips that wait if there is no video, then switches to Logo.
 * Entering Logo asks the scene transition controller to activate the temporary scene and turns on
 * updating for the logo object. Nothing here moves past Logo or Wait.
 */
using via;
using app.vr;

namespace app
{
	public class AmbassadorTrialBootProc : Behavior
	{
		//ブート処理ステップ.
		public enum BootProcStepEnum
		{
			Movie,	//動画再生.
			Logo,	//ロゴ表示.
			Wait,	//待機.
			MAX
		}

		[via.attribute.Description("ロゴ表示制御オブジェクト")]
		public GameObjectRef LogoControlObject;

		[via.attribute.Description("動画制御オブジェクト")]
		public GameObjectRef VideoControlObject;

		// ビデオコントロール.
		private VideoControl Video;

		// 進行ステップ.
		private BootProcStepEnum Step;

		// -----------------------------------------------------
		public override void awake()
		{
			if (!VideoControlObject.IsEmpty && VideoControlObject.Target != null)
			{
				Video = VideoControlObject.Target.getComponent<VideoControl>();
			}
		}

		public override void start()
		{
			if (OptionManager.isPlatformPS4())
			{
				//ブートフローリクエスト( #BlackServerEN ).
				VrManager.Instance.requestE3BootFlow();
			}
			else
			{
				changeStep(BootProcStepEnum.Logo);
			}
		}

		public override void update()
		{
			// Step starts as Movie, the enum's first value, so polling is active from the first
			// frame until changeStep is called.
			switch (Step)
			{
				case BootProcStepEnum.Movie:
					break;
				case BootProcStepEnum.Logo:
				case BootProcStepEnum.Wait:
					return;
				default:
					return;
			}
			// The video is only checked once the VR flow has finished.
			if (VrManager.Instance.isFlowRunning())
			{
				return;
			}
			// With no VideoControl found in awake, Logo follows immediately.
			if (Video != null)
			{
				if (Video.getMovieState() == via.movie.Movie.CosmeticState.End)
				{
					changeStep(BootProcStepEnum.Logo);
				}
			}
			else
			{
				changeStep(BootProcStepEnum.Logo);
			}
		}

		/**
		*	終了処理.
		*/
		public override void onDestroy()
		{
			Video = null;
		}

		/**
		*	再生開始リクエスト.
		*/
		public void requestMovie()
		{
			// Does nothing if awake found no VideoControl.
			if (Video != null)
			{
				Video.IsFullControl = true;
				Video.IsStartPlay = true;
			}
		}

		private void changeStep(BootProcStepEnum step)
		{
			switch(step)
			{
				// Only Logo has side effects; any other step is just stored.
				case BootProcStepEnum.Logo:
					if(SingletonBehavior<AAASceneTransitionController>.Instance != null)
					{
						SingletonBehavior<AAASceneTransitionController>.Instance.requestLoadTempSceneActivate();
					}
					if(!LogoControlObject.IsEmpty && LogoControlObject.Target != null)
					{
						LogoControlObject.Target.UpdateSelf = true;
					}
					break;
			};
			Step = step;
		}
	}
}
