/*
 * Drives one Movie component each frame in one of two modes and can let the player skip it.
 * doStart caches the Movie and resolves the Wwise sound container, first through the GameObjectRef
 * and then by ID and container name. update then runs either the full-control or the distance
 * state machine, reads the pause-button skip, applies a pending cancel and, with VR enabled,
 * tracks 2D VR mode. Play is requested by setting IsStartPlay, which the mode handlers consume.
 * Title movies register with GameManager in doAwake and unregister in doOnDestroy.
 */
using via.attribute;
using via;
using via.movie;

namespace app{
    [UpdateOrder(0)]
    public class VideoControl : DoomsBehavior {

        /// <summary>
        /// Only TitleMovie changes behaviour, by adding the instance to GameManager's title-movie
        /// list for its lifetime.
        /// </summary>
        public VideoTypeDef VideoType = VideoTypeDef.Normal;

        public enum VideoTypeDef : int{
            Normal = 0,
            TitleMovie,
        }


        /// <summary>
        /// Fetched in doStart; update reads State without a null check, so the object needs a Movie
        /// component.
        /// </summary>
        private via.movie.Movie MovieCompo = null;

        /// <summary>
        /// Radius on the XZ plane used by distance mode; it is ignored when IsNoRangeCheck makes
        /// every range test pass.
        /// </summary>
        public float RangeDistance = 8.0f;
        public bool IsNoRangeCheck = false;
        /// <summary>
        /// When false, a movie paused by leaving range stays paused even after the player comes
        /// back.
        /// </summary>
        public bool IsStopToPlay = false;
        public bool IsStartPlay = false;
        /// <summary>
        /// When set, updateFullControl replaces updateDistance: there are no range checks, and a
        /// finished movie is rewound and its texture refilled.
        /// </summary>
        [Description("FSMを使わずフルにコントロールする")]public bool IsFullControl = false;

        [Description("カットインでムービーキャンセルできる")]public bool IsCutinCancel = false;
        [Description("ワンボタンでムービーキャンセルできる")]public bool IsOneButtonCancel = false;

        /// <summary>
        /// An empty ID makes sndTrigger return at once, so leaving either field empty silences the
        /// start or stop sound.
        /// </summary>
        [Description("サウンドトリガID")]public string TriggerId = "";
        [Description("サウンドトリガID ストップ用")]public string TriggerStopId = "";

        [DataMember]private ObjectID WwiseContainerObjID = new ObjectID();

		[DataMember]private ObjectManager.SelectableContainerObjectName WwiseContainerObjContainer = new ObjectManager.SelectableContainerObjectName();
        public via.GameObjectRef WwiseContainerObj;
		protected via.GameObject WwiseContainerObjObj = null;
        private WwiseContainerApp WwiseCompo = null;

        private app.cutin.CutinHandle2Choice CutinHandle = null;

	    /// <summary>
	    /// Set by a one-button press or a Select1 answer, and cleared only once the movie is
	    /// stopped on a PLAYING frame; while it is set, no new pause press is read.
	    /// </summary>
	    private bool IsMovieCancel=false;

        /// <summary>
        /// Last state seen by updateVRMode, so stop requests fire on transitions rather than every
        /// frame; it starts as STOP.
        /// </summary>
        private via.movie.Movie.CosmeticState prevMovieState = via.movie.Movie.CosmeticState.STOP;

        public via.movie.Movie.CosmeticState getMovieState()
        {
            if (MovieCompo != null)
            {
                return MovieCompo.State;
            }
            return via.movie.Movie.CosmeticState.STOP;
        }

        protected override void doAwake(){
            base.doAwake();
	        if(VideoType == VideoTypeDef.TitleMovie){
                SingletonBehavior<GameManager>.Instance.addTitleMovieControl(this);
            }
        }

        protected override void doOnDestroy(){
	        if(VideoType == VideoTypeDef.TitleMovie){
                SingletonBehavior<GameManager>.Instance.removeTitleMovieControl(this);
            }
        }

        /// <summary>
        /// Range test on the XZ plane only; height is ignored. Squared lengths avoid a square root:
        /// with RangeDistance 8, the player is in range when dx²+dz² &lt; 64.
        /// </summary>
        private bool IsPlayerInRange( float distance ){
            if( IsNoRangeCheck ){
                return true;
            }
            via.vec3 player_pos = GameManager.getPlayer().Transform.Position;
            via.vec3 my_zero_pos = player_pos - GameObject.Transform.Position;
            my_zero_pos.y = 0.0f;
            return via.vector.lengthSq(my_zero_pos) < via.math.powf( distance , 2.0f );
        }

        private void sndTrigger( string trigger ){
            if(trigger ==""){return;}
            // Only the GameObjectRef is retried here, not the ID lookup from doStart; the object
            // and the component are cached after the first success.
            if(WwiseContainerObjObj == null){
                GameManager.getGameObject( WwiseContainerObj , ref WwiseContainerObjObj );
            }
            if( WwiseContainerObjObj != null ){
                if( WwiseCompo == null ){
                    WwiseCompo = WwiseContainerObjObj.getComponent<WwiseContainerApp>();
                }
                if(WwiseCompo != null){
                    WwiseCompo.trigger(trigger);
                }
            }
        }

        protected override void doStart(){
            MovieCompo = GameObject.getComponent<via.movie.Movie>();

            // The GameObjectRef takes precedence; getCharacter by ID is only a fallback when the
            // reference resolves to nothing.
            GameManager.getGameObject( WwiseContainerObj , ref WwiseContainerObjObj );
            if( WwiseContainerObjObj == null ){
                GameManager.getCharacter( WwiseContainerObjID , WwiseContainerObjContainer , ref WwiseContainerObjObj );
            }
            if( WwiseContainerObjObj != null ){
                WwiseCompo = WwiseContainerObjObj.getComponent<WwiseContainerApp>();
            }
        }

        public override void update(){
            if(IsFullControl){
                updateFullControl();
            }else{
                updateDistance();
            }

	        // Pause press either cancels at once (one-button) or opens a yes/no skip menu; the
	        // menu result is read on later frames once it has closed.
	        if(IsCutinCancel || IsOneButtonCancel){
		        // While a skip menu is open, pause presses are not read; the handle is kept until
		        // the menu closes.
		        if(CutinHandle ==null){
			        //再生中はキャンセルを試みてみる
			        if(!IsMovieCancel){
                        via.movie.Movie.CosmeticState _State = MovieCompo.State;
                        if( _State == via.movie.Movie.CosmeticState.PLAYING){
					        if( SingletonBehavior<MenuManager>.Instance.Command.isSatisfy( Command.UICommandID.Pause , true ))
					        {
						        if(IsOneButtonCancel){
							        IsMovieCancel = true;
						        }else{
					                CutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinYesNo(
						                via.gui.MsgID.Menu_Skip , false , false , CutinMenu.Category.Normal , 0 , true , null );
						        }

					        }
				        }
			        }
		        } else {
			        // A closed menu whose result is neither Select1 nor Select2 keeps the handle,
			        // so this check repeats on following frames.
			        if( CutinHandle.MenuHandle.isClosed() ){
				        if( CutinHandle.Result == app.cutin.CutinHandle2Choice.ResultDef.Select1){
					        IsMovieCancel = true;
                            CutinHandle = null;
				        }else if( CutinHandle.Result == app.cutin.CutinHandle2Choice.ResultDef.Select2){
                            CutinHandle = null;
				        }
			        }
                }
            }



		    // A movie that finishes by itself closes any open skip menu; a confirmed cancel stops
		    // the movie and plays the stop sound.
		    switch(MovieCompo.State){
			    case via.movie.Movie.CosmeticState.FINISHED:
				    if(CutinHandle !=null){
					    CutinHandle.MenuHandle.requestClose();
					    CutinHandle = null;
				    }
				    break;
			    case via.movie.Movie.CosmeticState.PLAYING:
				    // A cancel set while the movie is paused or stopped is held until a later
				    // frame on which the state is PLAYING.
				    if(IsMovieCancel){

					    lock(MovieCompo){
						    sndTrigger(TriggerStopId);
						    MovieCompo.stop();

						    IsMovieCancel=false;

                        }

				    }
				    break;
		    }

            // VR tracking runs only with VR enabled, so prevMovieState is not updated otherwise.
            if ( app.vr.VrManager.IsEnableVRWithInstanceCheck ){
                updateVRMode();
            }

        }

        public void updateDistance(){
            if( MovieCompo != null ){
                // Distance mode has no FINISHED case, so a finished movie is neither restarted nor
                // reset here.
                switch( MovieCompo.State ){
                    case via.movie.Movie.CosmeticState.INVALID:
                        break;
                    case via.movie.Movie.CosmeticState.STOP:
                        // IsStartPlay is a one-shot request and is cleared as playback starts.
                        if( IsStartPlay ){
						    lock(MovieCompo){
							    IsStartPlay = false;
						        sndTrigger(TriggerId);
							    MovieCompo.play();
						    }
                        }
                        break;
                    case via.movie.Movie.CosmeticState.PLAYING:
                        // In distance mode playback pauses when the player leaves range and
                        // resumes only if IsStopToPlay is set.
                        if(!IsPlayerInRange(RangeDistance)){

						    lock(MovieCompo){
                                MovieCompo.pause();
						    }

                        }
                        break;
                    case via.movie.Movie.CosmeticState.PAUSE:
                        // Example: the movie is paused outside range with IsStopToPlay true, and
                        // the player steps back within 8 units on XZ; play resumes on that update.
                        if(IsStopToPlay && IsPlayerInRange(RangeDistance) ){
						    lock(MovieCompo){
                                MovieCompo.play();
						    }
                        }
                        break;
                }
            }
        }

        public void updateFullControl(){
            if( MovieCompo != null ){
                switch( MovieCompo.State ){
                    case via.movie.Movie.CosmeticState.INVALID:
                        break;
                    case via.movie.Movie.CosmeticState.STOP:
                    case via.movie.Movie.CosmeticState.FINISHED:
                        // STOP and FINISHED share this case: a pending IsStartPlay plays from
                        // either, and without one only FINISHED is rewound.
                        if( IsStartPlay ){
						    lock(MovieCompo){
							    IsStartPlay = false;
						        sndTrigger(TriggerId);
							    MovieCompo.play();
						    }
                        }else if(MovieCompo.State == via.movie.Movie.CosmeticState.FINISHED){
							// Reached only for FINISHED with no pending play; STOP with no request
							// does nothing.
							MovieCompo.reset();
							MovieCompo.fillTexture();
                        }
                        break;
                    case via.movie.Movie.CosmeticState.PLAYING:
                    case via.movie.Movie.CosmeticState.PAUSE:
                        break;
                }
            }
        }

		/// <summary>
		/// Only movies that allow cut-in cancel are treated as 2D VR movies.
		/// </summary>
		private bool Is2DVRMovie {
			get {
				return IsCutinCancel;
			}
		}

        private void updateVRMode(){
			if (!Is2DVRMovie) {
				return;
			}
			if (MovieCompo == null) {
				return;
			}
			var movieState = MovieCompo.State;
			// The start request is sent on every frame the movie is PLAYING, not just the first.
			if (movieState == via.movie.Movie.CosmeticState.PLAYING) {
				//// 再生開始。
				vr.VrServiceBase<vr.VrSystemService>.Instance.requestStart2DVrMode( vr.VrSystemService.Request2DVRTypeEnum.Movie);
			} else if(movieState == via.movie.Movie.CosmeticState.FINISHED) {
				//// 再生中はFINISHEDにならない。
				if( prevMovieState != via.movie.Movie.CosmeticState.FINISHED ){
					//// 再生終了。
					vr.VrServiceBase<vr.VrSystemService>.Instance.requestStop2DVrMode( vr.VrSystemService.Request2DVRTypeEnum.Movie );
				}
			} else if(movieState == via.movie.Movie.CosmeticState.STOP) {
				// Stopping from PLAYING or PAUSE ends VR mode; a STOP seen after FINISHED sends no
				// second stop request, and PAUSE sends nothing.
				if( prevMovieState == via.movie.Movie.CosmeticState.PLAYING || prevMovieState == via.movie.Movie.CosmeticState.PAUSE ){
					vr.VrServiceBase<vr.VrSystemService>.Instance.requestStop2DVrMode( vr.VrSystemService.Request2DVRTypeEnum.Movie );
				}
			}
			// Updated only past the early returns, so for a movie that is not 2D VR or a missing
			// Movie it keeps its last value.
			prevMovieState = movieState;
		}
    }
}
