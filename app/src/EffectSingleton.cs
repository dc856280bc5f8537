/*
 * Base class that keeps one live instance of a derived behaviour, for effect managers. onLoad
 * registers the object through Initialize: the first one becomes the static _Instance, and any
 * later one is logged and marked killed. Every sealed lifecycle override forwards to a matching
 * virtual do* hook. All of them except editUpdate, onLoad and onUnload skip the hook once the
 * object is marked killed, so a duplicate stays inert.
 */
using via;
using via.attribute;
using via.effect;
using via.wwise;



// ReSharper disable once CheckNamespace
namespace app
{
    /// <summary>
    /// 継承先のクラスのインスタンスを1つに保つクラスのベースクラス。 (エフェクト用)
    /// </summary>
    /// <typeparam name="T">継承先のクラス名を記入してください。 (例: class FooManager : Singleton&lt;FooManager&gt; ...となる。)</typeparam>
    public abstract class EffectSingleton<T> : Behavior where T : Behavior
    {

        /// <summary>
        /// このクラスがローパス動作した時に true になります。
        /// </summary>
        private bool IsKillOwn = false;

        /// <summary>
        /// 唯一のインスタンスを参照可能なプロパティ。
        /// </summary>
        public static T Instance { get { return _Instance; } }

        /// <summary>
        /// 唯一のインスタンスを保持している参照変数。
        /// </summary>
        protected static T _Instance = null;

        /// <summary>
        /// Shared by every instance of the same T, since static fields exist once per constructed
        /// generic type; it serialises registration.
        /// </summary>
        private static object LockObj = new object();

        public sealed override void awake()
        {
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

            if (!IsKillOwn)     //  onDestroy 処理内で killOwn していた場合は、 Instance がぶっちゃけできないので、ここでローパス時のnullセットをスキップ
            {
                // Clearing _Instance lets a later object of the same type register during its own
                // onLoad.
                _Instance = null;
            }

        }
        /// <summary>
        /// Runs even for a killed duplicate, unlike the runtime hooks.
        /// </summary>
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
            // doOnLoad runs only for the object that won registration or is already the registered
            // one.
            if (EffectSingleton<T>.Initialize(this as T))
            {
                doOnLoad();
            }
        }

        public sealed override void onUnload()
        {
            doOnUnload();
        }


        protected virtual void doAwake() { }
        protected virtual void doStart() { }
        protected virtual void doUpdate() { }
        protected virtual void doLateUpdate() { }
        protected virtual void doOnDestroy() { }
        protected virtual void doReset() { }
        protected virtual void doEditUpdate() { }
        protected virtual void doOnDisable() { }
        protected virtual void doOnEnable() { }
        protected virtual void doOnLoad() { }
        protected virtual void doOnUnload() { }


        protected static bool Initialize(T instance)
        {
            lock (LockObj)
            {
                var that = instance as EffectSingleton<T>;

                // The first caller wins; a repeat call from the registered object falls through
                // and returns true.
                if (_Instance == null)
                {
                    _Instance = instance;
                }
                else if (_Instance != instance)
                {
                    debug.errorLine(typeof(T).Name + " はシーン上の " + _Instance.GameObject.Name + " に既に含まれています。2つ目のオブジェクト " + instance.GameObject.Name + " に入っている方を停止します");

                    // Marks the duplicate so that its lifecycle hooks are skipped; the object
                    // itself is not destroyed here.
                    that.killOwn();

                    return false;
                }

            }

            return true;
        }
        private void killOwn()
        {
            IsKillOwn = true;
        }
    }
}
