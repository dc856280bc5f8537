/*
 * Drives the Timeline on its own game object. It binds the Timeline to a target, where OuterTarget
 * is preferred over the ObjectSet Target, and switches its PlayState on request. requestKick binds
 * and starts the timeline. requestPause with a nonzero frame arms _PauseFrame, and update pauses
 * playback once it reaches that frame. When IsSave is set, a kick records PlayStamp, which moves
 * through getSaveData and setSaveData, and start jumps an already played timeline to its end.
 * awake hands the component to SaveDataManager and adds it to ObjectManager's TimeLineKicker list,
 * and onDestroy calls back into both if they still exist.
 */
using System;
using via;
using via.timeline;
using via.attribute;
using via.motion;
using PlayState = via.timeline.PlayState;


namespace app
{
    /// <summary>
    /// タイムライン起動用コンポーネント
    /// </summary>
    public class TimeLineKicker : Behavior
    {
        /// <summary>
        /// Snapshot handed to the save system. Clone is a MemberwiseClone, so the Guid and bool are
        /// copied and the string reference is shared.
        /// </summary>
        [Serializable]
        public class SaveData : ICloneable
        {
            public Guid   SaveGUID;
            public string FolderName  = "";
            public bool   PlayStamp;
            /// <summary>
            /// クローン
            /// </summary>
            public SaveData Clone() { return (SaveData)MemberwiseClone(); }
            object ICloneable.Clone() { return Clone(); }
        }

        /// <summary>
        /// 操作するゲームオブジェクト指定
        /// </summary>
        public ObjectSet Target;

        /// <summary>
        /// 操作する別ゲームオブジェクト指定
        /// </summary>
        public GameObject OuterTarget;

        /// <summary>
        /// 再生したことを保存するか
        /// </summary>
        [Description("再生したことを保存するか")]
        public bool IsSave;

        /// <summary>
        /// The Timeline found on this object. It stays null until awake or setupComponent finds
        /// one, and every request method does nothing while it is null.
        /// </summary>
        Timeline _Comp            = null;
        /// <summary>
        /// The frame at which update pauses a playing timeline. 0 means no pause is pending, so
        /// requestPause(0) pauses at once instead of scheduling.
        /// </summary>
        float    _PauseFrame      = 0.0f;

        /// <summary>
        /// Set by a successful kick when IsSave is true, or restored by setSaveData. If it is
        /// already true in start, the timeline jumps to its last frame.
        /// </summary>
        bool               PlayStamp        = false;
        [InstanceGuid]
        public Guid        SaveGUID         = Guid.Empty;

        SaveData           TimeLineKickerSaveData = new SaveData();

        /// <summary>
        /// セーブデータをTimeLineKicker用データとして返す。
        /// </summary>
        public SaveData getSaveData()
        {
            // Recreates the snapshot if it was cleared, then refreshes the GUID and folder path.
            // PlayStamp is copied only when IsSave is set; otherwise the snapshot keeps its
            // previous value, which is false for a fresh snapshot.
            if (TimeLineKickerSaveData == null)
                TimeLineKickerSaveData = new SaveData();

            TimeLineKickerSaveData.SaveGUID = SaveGUID;
            if (GameObject.Folder != null)
                TimeLineKickerSaveData.FolderName = GameObject.Folder.Path;

            if (IsSave)
                TimeLineKickerSaveData.PlayStamp = PlayStamp;

            return TimeLineKickerSaveData;
        }

        /// <summary>
        /// セーブデータを設定する。
        /// </summary>
        public void setSaveData(SaveData saveData)
        {
            if (saveData == null)
                return;

            // Only PlayStamp is restored, and only when IsSave is set. The GUID and folder name in
            // the incoming data are ignored.
            if (IsSave) 
                PlayStamp = saveData.PlayStamp;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public override void awake()
        {
            // The Timeline is looked up here so the request methods work before start. A fresh
            // snapshot replaces the one from the field initializer.
            _Comp                     = GameObject.getComponent<Timeline>();
            TimeLineKickerSaveData    = new SaveData();
            // フォルダー情報取得
            if (GameObject.Folder != null)
                TimeLineKickerSaveData.FolderName = GameObject.Folder.Path;

            // Unlike onDestroy, these singleton calls have no null check, so both managers must
            // exist when this component awakes.
            SingletonBehavior<SaveDataManager>.Instance.setSaveDataTimeLineKicker(this);
            SingletonBehavior<ObjectManager>.Instance.addBehaviorList( ObjectManager.ListType.TimeLineKicker, this );
        }

        /// <summary>
        /// 破棄時
        /// </summary>
        public override void onDestroy()
        {
            // Each manager is checked for null because it may already be gone during teardown.
            if(SingletonBehavior<SaveDataManager>.Instance != null)
                SingletonBehavior<SaveDataManager>.Instance.getSaveDataTimeLineKicker(this);
            if (SingletonBehavior<ObjectManager>.Instance != null)
                SingletonBehavior<ObjectManager>.Instance.delBehaviorList(ObjectManager.ListType.TimeLineKicker, this);
        }

        /// <summary>
        /// 開始
        /// </summary>
        public override void start()
        {
            // start returns without binding when no target is set. It also returns when Target is
            // set but resolves to no object; in that case OuterTarget is not tried.
            if (Target == null && OuterTarget == null)
                return;

            if( Target != null)
            {
                // Target.update() runs before Target.obj is read, both here and in requestKick, so
                // the object is resolved at that moment.
                Target.update();
                if (Target.obj == null)
                    return;
            }

            setupComponent();

            if (PlayStamp)
                setLastFrame();
        }

        /// <summary>
        /// 更新
        /// </summary>
        public override void update()
        {
            if (Target == null && OuterTarget == null)
                return;

            if ( _Comp == null)
                return;

            // While no frame pause is armed, the check below is skipped.
            if (_PauseFrame == 0)
                return;

            // The pause fires only while the state is PLAY, and clearing the frame makes it fire
            // once. For example, requestPause(120) during playback pauses on the first update
            // where Frame is 120 or more. If the state is not PLAY, the armed frame stays pending.
            if( _Comp.Frame >= _PauseFrame && _Comp.PlayState == PlayState.PLAY)
            {
                _Comp.PlayState = PlayState.PAUSE;
                _PauseFrame     = 0.0f;
            }
        }

        /// <summary>
        /// タイムラインリクエスト
        /// </summary>
        public bool requestKick()
        {
            // Returns true only when a Timeline exists and was set to START. OuterTarget counts as
            // a resolved target even when the ObjectSet has no object.
            bool IsKick = false;

            if (Target == null && OuterTarget == null)
                return IsKick;

            if( Target != null)
                Target.update();

            if((Target != null && Target.obj != null) || OuterTarget != null)
            {
                setupComponent();

                if (_Comp != null)
                {
                    // Setting the state to START is the kick itself. PlayStamp is recorded only
                    // when IsSave is set.
                    _Comp.PlayState = PlayState.START;

                    IsKick = true;

                    if(IsSave)
                        PlayStamp = true;
                }

            }

            return  IsKick;
        }

        /// <summary>
        /// タイムライン開始
        /// </summary>
        public void requestPlay()
        {
            if (Target == null && OuterTarget == null)
                return;

            if (_Comp != null)
                _Comp.PlayState = PlayState.PLAY;
        }

        /// <summary>
        /// タイムラインポーズ
        /// </summary>
        public void requestPause( float frame = 0.0f )
        {
            if (Target == null && OuterTarget == null)
                return;

            if (_Comp != null)
            {
                // A frame of 0 pauses immediately. Any other value is stored and applied later by
                // update.
                if(frame == 0.0f)
                {
                    _Comp.PlayState = PlayState.PAUSE;
                }
                else
                {
                    _PauseFrame = frame;
                }
            }
        }
        
        /// <summary>
        /// タイムラインストップ
        /// </summary>
        public void requestStop()
        {
            if (Target == null && OuterTarget == null)
                return;

            if (_Comp != null)
                _Comp.PlayState = PlayState.STOP;
        }

        /// <summary>
        /// タイムラインのフレーム指定
        /// </summary>
        public void setFrame( float frame = 0.0f )
        {
            if (Target == null && OuterTarget == null)
                return;

            if (_Comp != null)
                _Comp.Frame = frame;
        }

        /// <summary>
        /// タイムラインが終了したか
        /// </summary>
        public bool isEndTimeline()
        {
            // Only the END state counts as finished. Target.obj is not refreshed here, and a
            // kicker with no resolved target or no Timeline always reports false.
            if( (Target != null && Target.obj != null) || OuterTarget != null)
            {
                if ( _Comp != null )
                {
                    if (_Comp.PlayState == PlayState.END)
                    {
                        return true;
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// タイムライン起動用コンポーネントのセットアップ
        /// </summary>
        void setupComponent()
        {
            // Looks up the Timeline lazily in case awake found none, then rebinds it on every
            // call, choosing OuterTarget over Target.obj.
            if (_Comp == null)
                _Comp = GameObject.getComponent<Timeline>();

            if(_Comp != null)
            {
                if( OuterTarget != null )
                {
                    _Comp.bind(OuterTarget);
                }
                else
                if(Target != null)
                {
                    if ( Target.obj != null)
                        _Comp.bind(Target.obj);
                }
            }
        }

        void setLastFrame()
        {
            if (_Comp == null)
                return;

            // Places the playhead one frame before EndFrame and sets LAST_FRAME; for example,
            // EndFrame 300 gives Frame 299.
            _Comp.Frame     = _Comp.EndFrame - 1;
            _Comp.PlayState = PlayState.LAST_FRAME;
        }
    }
}
