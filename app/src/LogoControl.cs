/*
 * Plays the startup logo slideshow and, when it stops, hides it and asks GameManager to jump to
 * the next chapter. awake stops both region candidates from updating. start picks the Japan or
 * non-Japan slide object, falling back to the other one with a warning, then turns updating back
 * on for that one, hooks its fade event and sets the GUI segment. update lets the skip button skip
 * a slide unless the tracked slide index equals a region-specific value. The fade handler records
 * that index and opens or closes a trial caution message around one region-specific slide.
 */
using via;
using via.gui;
using debug = via.debug;
using via.attribute;

namespace app
{
	public class LogoControl : Behavior
	{
		
		public void startDispLogo()
		{
			if (this._SystemImageSlide != null)
			{
				Util.setActive(this._SystemImageSlide.GameObject, true);
			}
		}
		
		/// <summary>
		/// Both candidates are frozen here; findSystemImageSlide sets UpdateSelf back to true only
		/// on the object it chooses.
		/// </summary>
		public override void awake()
		{
            if (!this._SystemImageSlideGameObjJP.IsEmpty && this._SystemImageSlideGameObjJP.Target != null)
            {
                this._SystemImageSlideGameObjJP.Target.UpdateSelf = false;
            }
            if (!this._SystemImageSlideGameObjOtherJP.IsEmpty && this._SystemImageSlideGameObjOtherJP.Target != null)
            {
                this._SystemImageSlideGameObjOtherJP.Target.UpdateSelf = false;
            }
            
		}

		
		public override void start()
		{
			// The null guard keeps a repeated start from subscribing the fade handler twice.
			if (this._SystemImageSlide == null)
			{
				this._SystemImageSlide = this.findSystemImageSlide();
				
				if (this._SystemImageSlide != null)
				{
					this._SystemImageSlide.FadeEvent += this.requestEnd;
					// currentIndex starts at the texture count, so the first fade event whose id
					// differs from that count is treated as a new slide.
					this.currentIndex = (uint)this._SystemImageSlide.getFadeTextureListCount();
					
				}
			}
			GUI component = base.GameObject.getComponent<GUI>();
			if (component)
			{
				component.Segment = 42u;
			}
		}
		
		public override void update()
		{
			

			// Skip and end handling run only while the slide's GameObject is updating.
			bool isSlideUpdating = this._SystemImageSlide != null && this._SystemImageSlide.GameObject.Update;
			if(isSlideUpdating && isButtonInputSkip() && canSlip())
			{
				this._SystemImageSlide.skip();
			}


			if ( isSlideUpdating && isEndDispLogo())
			{
				Util.setActive( this._SystemImageSlide.GameObject, false);
				SingletonBehavior<GameManager>.Instance.nextChapterJumpRequest();
			}
		}
        
		
		public override void onDestroy()
		{
			if (this._SystemImageSlide != null && this._SystemImageSlide.FadeEvent != null)
			{
				this._SystemImageSlide.FadeEvent -= this.requestEnd;
			}
        }
		
		private bool isButtonInputSkip()
		{
			if (SingletonBehavior<PadManager>.Instance.checkSkipButtonDown(false))
			{
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// A missing slide counts as finished.
		/// </summary>
		private bool isEndDispLogo()
		{
			return this._SystemImageSlide == null || !this._SystemImageSlide.Playing;
		}

        /// <summary>
        /// With neither reference set, this logs an error and returns null, and update then does
        /// nothing.
        /// </summary>
        private SystemImageSlide findSystemImageSlide()
		{
			GameObject target = null;

            RegionType region = RegionRecognizer.region;
            if (region == RegionType.Japan)
            {
                //jp
                if (!this._SystemImageSlideGameObjJP.IsEmpty && this._SystemImageSlideGameObjJP.Target != null)
                {
                    target = this._SystemImageSlideGameObjJP.Target;
                }
                else if (!this._SystemImageSlideGameObjOtherJP.IsEmpty && this._SystemImageSlideGameObjOtherJP.Target != null)
                {
                    debug.warningLine("[LogoControl.cs] ターゲットリージョンのSlideObjectを取得できませんでした" +
                                      " _SystemImageSlideGameObjOtherJPのObjectがあったのでそちらを借用して実行しています");
                    target = this._SystemImageSlideGameObjOtherJP.Target;
                }
            }
            else
            {
                //non jp region
                if (!this._SystemImageSlideGameObjOtherJP.IsEmpty && this._SystemImageSlideGameObjOtherJP.Target != null)
                {
                    target = this._SystemImageSlideGameObjOtherJP.Target;
                }
                else if (!this._SystemImageSlideGameObjJP.IsEmpty && this._SystemImageSlideGameObjJP.Target != null)
                {
                    debug.warningLine("[LogoControl.cs] ターゲットリージョンのSlideObjectを取得できませんでした" +
                                      " _SystemImageSlideGameObjOtherJPのObjectがあったのでそちらを借用して実行しています");
                    target = this._SystemImageSlideGameObjJP.Target;
                }
            }
            
			if (target == null)
			{
				debug.errorLine("[LogoControl.cs] SlideObjectが取得できませんでした"+
				                " LogoControlコンポーネントの設定を確認してください");
				return null;
			}

            target.UpdateSelf = true;
				SystemImageSlide component = target.getComponent<SystemImageSlide>();
				
				if (component == null)
				{
					debug.errorLine(base.GameObject, "SystemImageSlideコンポーネントが見つかりませんでした。正常にロゴ表示の制御がされません。");
				}
				return component;
        }

		
		[DataMember]
		[Description("JPリージョンのみで表示されるスライド再生のコンポーネントが入っているGameObject。")]
		private GameObjectRef _SystemImageSlideGameObjJP;
		
		[DataMember]
		[Description("JPリージョン以外で表示されるスライド再生のコンポーネントが入っているGameObject。")]
		private GameObjectRef _SystemImageSlideGameObjOtherJP;
		
		private SystemImageSlide _SystemImageSlide;
		private uint currentIndex;
		
		/// <summary>
		/// Runs on every fade of the slide but acts only while
		/// AAASceneTransitionController.EnableBehavior is set.
		/// </summary>
		private void requestEnd(FadeMode mode, uint id)
        {
	        if (AAASceneTransitionController.EnableBehavior)
	        {
		        changeEvent_AmbassadorTrial(mode, id);
	        }
        }

		private void changeEvent_AmbassadorTrial(FadeMode mode, uint id)
        {
	        // PermissionId is 1 in Japan and 0 elsewhere. Example outside Japan: the first event
	        // with id 0 opens the caution, and any event with id 0 and FadeMode.In closes it, even
	        // in that same call.
	        uint PermissionId = (uint)((RegionRecognizer.region == RegionType.Japan) ? 1 : 0);
	        
	        if (id != currentIndex)
	        {
		        if (id == PermissionId)
		        {
			        SingletonBehavior<MenuManager>.Instance.openTrialMessageCaution();
		        }

		        currentIndex = id;
	        }

	        if (id == PermissionId && mode == FadeMode.In)
	        {
		        SingletonBehavior<MenuManager>.Instance.closeTrialMessageCaution();
	        }
        }

		/// <summary>
		/// Skipping is refused while currentIndex is 4 in Japan or 3 elsewhere. currentIndex
		/// changes only in the fade handler, so without EnableBehavior it stays at the texture
		/// count.
		/// </summary>
		private bool canSlip()
        {
	        if (_SystemImageSlide == null) { return false;}
	        
	        uint nowIndex = currentIndex;
	        uint ambassador = (uint)((RegionRecognizer.region == RegionType.Japan) ? 4 : 3);
	        
	        if (nowIndex == ambassador)
	        {
		        return false;
	        }

	        return true;
        }
    }
}
