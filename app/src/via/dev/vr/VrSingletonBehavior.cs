/*
 * Base for behaviours that allow one instance per type T. onLoad registers the instance in a
 * static field unless the scene is being constructed, and onUnload clears it. Registering a second
 * instance while one is held throws VrSingletonBehaviorDuplicationException. Subclasses hook in
 * through onEnsureInstance and onReleaseInstance, because onLoad and onUnload are sealed.
 */
namespace via.dev.vr
{
    public abstract class VrSingletonBehavior<T> :
        VrBehaviorBase
        where T : Behavior
    {
        #region static fields

        static object _Locker = new object();

        /// <summary>
        /// Static fields are separate for each closed generic type, so every T has its own instance
        /// slot and lock.
        /// </summary>
        static T _Instance = null;

        #endregion

        #region lifecycle methods

        public sealed override void onLoad()
        {
            base.onLoad();

            bool construct = SceneManager.CurrentScene.Construct;
            if (!construct)
            {
                ensureInstance();
            }
        }

        public sealed override void onUnload()
        {
            base.onUnload();
            releaseInstance();
        }

        #endregion

        #region privates

        void ensureInstance()
        {
            lock (_Locker)
            {
                if (_Instance == null)
                {
                    // If this is not a T, the as cast yields null and the field stays null.
                    _Instance = this as T;
                    onEnsureInstance();
                }
                else
                {
                    throw new VrSingletonBehaviorDuplicationException();
                }
            }
        }

        void releaseInstance()
        {
            lock (_Locker)
            {
                // Only the registered instance clears the field, so unloading an instance that
                // never registered leaves the held one in place.
                if (_Instance != null && ReferenceEquals(_Instance, this))
                {
                    _Instance = null;
                    onReleaseInstance();
                }
            }
        }

        #endregion

        #region groups of virtual methods

        protected virtual void onEnsureInstance()
        {
        }

        protected virtual void onReleaseInstance()
        {
        }

        #endregion
    }
}
