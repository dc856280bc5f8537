/*
 * Enables the Arabic part of the cassette label mesh when the GUI message language is Arabic and
 * the normal part otherwise, checked every frame so a language change shows at once.
 */
using via;
using via.gui;
using via.render;

namespace app
{
    /// <summary>
    /// カセットラベルパーツコントローラー
    /// </summary>
    public class CassettLabelPartsController : DoomsBehavior
    {
        /// <summary>
        /// カセットラベルパーツ番号
        /// </summary>
        public enum PartsNo
        {
            Normal = 0,     // 通常パーツ
            Arabic = 1,     // アラビア語用パーツ
        }

        private Mesh Mesh;

        /// <summary>
        /// 初期化.
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();

            // The Mesh must be on the same object; update indexes its PartsEnable with the PartsNo
            // values 0 and 1.
            Mesh = GameObject.getComponent<Mesh>();
        }

        /// <summary>
        /// 毎フレーム更新
        /// </summary>
        public override void update()
        {
            base.update();

            if (GUISystem.MessageLanguage == Language.Arabic)
            {
                // アラビアにメッシュを切り替え
                Mesh.PartsEnable[(int)PartsNo.Normal] = false;
                Mesh.PartsEnable[(int)PartsNo.Arabic] = true;
            }
            else
            {
                // 通常メッシュに切り替え
                Mesh.PartsEnable[(int)PartsNo.Normal] = true;
                Mesh.PartsEnable[(int)PartsNo.Arabic] = false;
            }
        }
    }
}
