/*
 * Wraps one eye GameObject together with its Camera and RenderOutput components, which are looked
 * up once at construction. Valid is true only when all three are present. Enabled reads and writes
 * the object's update and draw flags together, and only while Valid holds.
 */
using via.attribute;
using via.render;

namespace via.dev.vr
{
	/// <summary>
	/// 眼オブジェクト
	/// </summary>
	public class EyeObject : IVrObject
	{
        private GameObject _GameObject = null;
        private Camera _Camera = null;
        private via.render.RenderOutput _RenderOutput = null;

        public EyeObject()
        {}

        /// <summary>
        /// Throws VrInvalidGameObjectException when go tests false. If the object lacks a
        /// component, the missing one is still stored and shows up later through Valid.
        /// </summary>
        public EyeObject( GameObject go )
        {
            if( !go ) {
                throw new VrInvalidGameObjectException("眼オブジェクトにnullのGameObjectは設定できません。");
            }
            _GameObject = go;
            _Camera = _GameObject.getComponent<Camera>();
            _RenderOutput = _GameObject.getComponent<RenderOutput>();
        }

        /// <summary>
        /// Drops all three references; the parameterless constructor leaves the same empty state.
        /// </summary>
        public void reset()
        {
            _GameObject = null;
            _Camera = null;
            _RenderOutput = null;
        }

		/// <summary>
		/// ゲームオブジェクト
		/// </summary>
		public GameObject GameObject {
            get { return _GameObject; }
        }

		/// <summary>
		/// カメラ
		/// </summary>
		public Camera Camera {
            get { return _Camera; }
        }

		/// <summary>
		/// レンダーアウトプット
		/// </summary>
		public RenderOutput RenderOutput {
            get { return _RenderOutput; }
        }

        /// <summary>
        /// 有効無効
        /// </summary>
        public bool Enabled {
            // Example: UpdateSelf true with DrawSelf false reads as disabled, and setting true
            // turns both on. Setting has no effect while Valid is false.
            get { return Valid ? ( GameObject.UpdateSelf && GameObject.DrawSelf ) : false; }
            set {
                if( Valid ) {
                    GameObject.UpdateSelf = GameObject.DrawSelf = value;
                }
            }
        }

        /// <summary>
        /// 有効の確認
        /// </summary>
        public bool Valid {
            get { return GameObject && Camera && RenderOutput; }
        }
	}
}
