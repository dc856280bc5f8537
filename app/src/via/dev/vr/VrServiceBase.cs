/*
 * Lazily created singleton base for VR services, with one instance and one lock per concrete T,
 * because static fields belong to each closed generic type. Instance builds the object on first
 * access only when T is marked for auto creation; otherwise createInstance must be called first.
 * deleteInstance clears only services that are not auto-created. Both creation and deletion are
 * logged through the debugger service.
 */
using via.attribute;

namespace via.dev.vr
{
	/// <summary>
	/// VR共通サービス基底
	/// </summary>
	public abstract class VrServiceBase< T > : IVrService where T : class, IVrService, new()
	{
		// ============================================================
		// 非公開フィールド
		// ============================================================

        private static object _Locker = new object();
		private static T _Instance = null;

		// ============================================================
		// 静的プロパティ
		// ============================================================

		/// <summary>
		/// インスタンス
		/// </summary>
		public static T Instance {
			get {
				// The null check runs outside the lock, and createInstance checks again inside it,
				// so only one instance is made even if two threads arrive together.
				if( _Instance == null && AutoCreationable ) {
					createInstance();
				}
				return _Instance;
			}
		}

		// ============================================================
		// 公開メソッド
		// ============================================================

		/// <summary>
		/// インスタンスの作成
		/// </summary>
		public static T createInstance() {
			lock( _Locker ) {
				if( _Instance == null ) {
					_Instance = new T();

					// Logged only when a new object is made, after _Instance has been set.
					VrServiceBase<VrDebuggerService>.Instance.Output.infoLine( "サービスが作成されました - {0}", typeof(T).Name );
				}
				return _Instance;
			}
		}

		/// <summary>
		/// インスタンスの削除
		/// </summary>
		public static void deleteInstance() {
			lock( _Locker ) {
				if( _Instance != null && !AutoCreationable ) {
					_Instance = null;

					VrServiceBase<VrDebuggerService>.Instance.Output.infoLine( "サービスが破棄されました - {0}", typeof(T).Name );
				}
			}
		}

		// ============================================================
		// 静的プロパティ
		// ============================================================

		/// <summary>
		/// 自動作成可能かどうか
		/// </summary>
		private static bool AutoCreationable {
			// T implements the marker interface.
			get { return typeof( IVrSingletonServiceAutoCreationAttribute ).IsAssignableFrom( typeof( T ) ); }
		}

		// ============================================================
		// 公開プロパティ
		// ============================================================

		/// <summary>
		/// 有効フラグ
		/// </summary>
		public abstract bool Enabled { get; }

		// ============================================================
		// 公開メソッド
		// ============================================================

		public virtual void update() {}

		public virtual void reset() {
            VrServiceBase<VrDebuggerService>.Instance.Output.infoLine( "サービスをリセットします - {0}", typeof(T).Name );
        }
	}
}
