using via;
using via.attribute;

namespace app
{
    /// <summary>
    ///   <para>エフェクトを管理するビヘイビアーの基本クラス</para>
    /// </summary>
    public class EffectManagedBehavior : Behavior
    {
        /// <summary>
        /// 生成直後に呼ばれます
        /// </summary>
        public override void awake()
        {

        }

        /// <summary>
        /// シーンに登録されたときに一度だけ呼ばれます
        /// </summary>
        public override void start()
        {

        }
    }
}
