/*
 * Wraps scene folder loading and unloading so that at most one of each is pending at a time.
 * update polls the stored handle each frame and calls the stored callback once the load or unload
 * finishes.
 */
using via;
using via.attribute;


namespace app {
	public class MapSceneFolderCtrl : AsyncSceneFolderCtrl {
		public delegate void onComplete();

		private onComplete _loadedCallback;
		private onComplete _unloadedCallback;

		private bool _isLoading = false;
		private bool _isUnloading = false;

		AsyncSceneFolderHandle _loadHandle;
		AsyncSceneFolderHandle _unloadHandle;


		/// <summary>
		/// While an unload is pending, the call is ignored and its callback is never run.
		/// </summary>
		public void unloadMap(AsyncSceneFolderHandle Handle, onComplete callback=null) {
			if (_isUnloading)
			{
				return;
			}
			unloadSceneFolder(Handle);
			_unloadHandle = Handle;
			_unloadedCallback = callback;
			_isUnloading = true;
		}


        /// <summary>
        /// Returns null while a load is pending.
        /// </summary>
        public AsyncSceneFolderHandle loadMap(string name, onComplete callback = null) {
			if (_isLoading)
			{
				return null;
			}

            _loadHandle = loadSceneFolder(name);
			_loadedCallback = callback;
			_isLoading = true;
            return _loadHandle;
		}

		public override void update()
		{
			base.update();

			// The flags are cleared before the callback runs, so the callback may start a new load
			// or unload.
			if (_isUnloading && _unloadHandle != null && isUnloadedSceneFolder(_unloadHandle))
			{
				_isUnloading = false;
				_unloadHandle = null;
				if (_unloadedCallback != null)
					_unloadedCallback();
			}

			if (_isLoading && _loadHandle != null && isLoadedSceneFolder(_loadHandle))
			{
				_isLoading = false;
				_loadHandle = null;
				if (_loadedCallback != null)
					_loadedCallback();
			}
		}
	}
}
