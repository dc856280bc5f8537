/*
 * Generic lazy singleton base for VR services; each closed type VrServiceBase<T> has its own
 * instance and lock, because static fields are separate per generic instantiation. Services
 * implementing IVrSingletonServiceAutoCreationAttribute are created on first Instance access and
 * are never cleared by deleteInstance. Others return null until createInstance is called and can
 * be cleared with deleteInstance.
 */
using via.attribute;

namespace app.vr
{
    public abstract class VrServiceBase<T> : IVrService where T : class, IVrService, new()
    {
        private static object _Locker = new object();
        private static T _Instance = default(T);

        public abstract bool Enabled { get; }

        public static T Instance
        {
            get
            {
                if (_Instance == null && AutoCreationable)
                {
                    createInstance();
                }
                return _Instance;
            }
        }

        public static T createInstance()
        {
            // The lock makes concurrent callers end up with a single T; later calls return the
            // existing instance instead of replacing it.
            lock (_Locker)
            {
                if (_Instance == null)
                {
                    _Instance = new T();
                }
                else
                {
                    return _Instance;
                }
            }
            return _Instance;
        }

        public static void deleteInstance()
        {
            lock (_Locker)
            {
                if (_Instance != null && !AutoCreationable)
                {
                    _Instance = null;
                }
            }
        }

        private static bool AutoCreationable
        {
            get { return typeof(IVrSingletonServiceAutoCreationAttribute).IsAssignableFrom(typeof(T)); }
        }

        public virtual void start() { }

        public virtual void update() { }

        public virtual void reset() { }
    }
}
