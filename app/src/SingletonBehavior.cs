/*
 * Base for behaviours meant to exist once per scene. onLoad registers the instance through
 * Initialize, and a second instance of the same type is marked killed so that it skips its
 * lifecycle hooks. Each hook is sealed and forwards to a do method that subclasses override.
 * Instance exposes the registered object and is cleared when a surviving instance is destroyed.
 */
namespace app
{
using System;
    
    [via.attribute.MenuCategoryAttribute("Behavior/System/")]
    public abstract class SingletonBehavior<T> : via.Behavior where T : via.Behavior
    {
        
        /// <summary>
        /// Static fields exist per closed generic type, so each T has its own lock and its own
        /// _Instance.
        /// </summary>
        private static Object LockObj = new Object();

        protected static T _Instance = null;
        
        public static T Instance
        {
            get
            {
                return _Instance;
            }
        }
        
        public sealed override void awake()
        {
            // A killed duplicate returns early from every hook here except editUpdate, onLoad and
            // onUnload.
            if (IsKillOwn)
            {
                return;
            }
            doAwake();
        }
        
        public sealed override void start()
        {
            if (IsKillOwn)
            {
                return;
            }
            doStart();
        }
        
        public sealed override void update()
        {
            if (IsKillOwn)
            {
                return;
            }
            doUpdate();
        }
        
        public sealed override void lateUpdate()
        {
            if (IsKillOwn)
            {
                return;
            }
            doLateUpdate();
        }
        
        public sealed override void onDestroy()
        {
            if (IsKillOwn)
            {
                return;
            }
            doOnDestroy();
            // A rejected duplicate returns above, so destroying it never clears the registered
            // singleton.
            if (IsKillOwn == false)
            {
                _Instance = null;
            }
        }
        
        public sealed override void editUpdate()
        {
            doEditUpdate();
        }
        
        public sealed override void reset()
        {
            if (IsKillOwn)
            {
                return;
            }
            doReset();
        }
        
        public sealed override void onDisable()
        {
            if (IsKillOwn)
            {
                return;
            }
            doOnDisable();
        }
        
        public sealed override void onEnable()
        {
            if (IsKillOwn)
            {
                return;
            }
            doOnEnable();
        }
        
        public sealed override void onLoad()
        {
            // doOnLoad runs only when Initialize accepts this object, and onLoad is where a
            // duplicate is first detected.
            if (Initialize(this as T))
            {
                doOnLoad();   
            }
        }
        
        public sealed override void onUnload()
        {
            doOnUnload();
        }
        
        protected virtual void doAwake()
        {
        }
        
        protected virtual void doStart()
        {
        }
        
        protected virtual void doUpdate()
        {
        }
        
        protected virtual void doLateUpdate()
        {
        }
        
        protected virtual void doOnDestroy()
        {
        }
        
        protected virtual void doReset()
        {
        }
        
        protected virtual void doEditUpdate()
        {
        }

        protected virtual void doOnDisable()
        {
        }
        
        protected virtual void doOnEnable()
        {
        }
        
        protected virtual void doOnLoad()
        {
        }
        
        protected virtual void doOnUnload()
        {
        }
        
        protected static Boolean Initialize(T instance)
        {
            lock (LockObj)
            {
                SingletonBehavior<T> worker = instance as SingletonBehavior<T>;
                if (_Instance == null)
                {
                    // While the scene is still being constructed, no instance is stored but true
                    // is still returned, so doOnLoad runs without Instance being set.
                    if (!via.SceneManager.CurrentScene.Construct)
                    {
                        _Instance = instance;
                    }
                }
                else if (_Instance != instance)
                {
                    // Another instance is already registered, so the error is logged, this one is
                    // killed and false is returned. The same instance loading again passes with
                    // true.
                    String typeName = typeof(T).Name;
                    via.debug.errorLine(typeName +" はシーン上の "+_Instance.GameObject.Name+" に既に含まれています。2つ目のオブジェクト "+ instance.GameObject.Name +" に入っている方を停止します");
                    worker.killOwn();
                    return false;
                }
            }
            return true;
        }
        
        /// <summary>
        /// Set only by killOwn and never reset, so a rejected object stays inert for the rest of
        /// its lifetime.
        /// </summary>
        private Boolean IsKillOwn;
        
        private void killOwn()
        {
            IsKillOwn = true;
        }
    }
}
