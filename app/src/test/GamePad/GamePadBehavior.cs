/*
 * Base for game pad tests: each update fetches the first user's first pad device and calls test
 * only when that device exists, so subclasses can use Device inside test without a null check.
 */
using via.attribute;
using via.hid;

namespace app.Test.GamePad
{
    /// <summary>
    /// ゲームパッドテスト用Behavior基底
    /// </summary>
    public abstract class GamePadBehavior : TestBehavior
    {
        /// <summary>
        /// ゲームパッドデバイス取得
        /// </summary>
        /// <returns>ゲームパッドデバイス</returns>
        protected GamePadDevice Device
        {
            // Not cached: every read calls GamePad.getDevice again for user 0, device index 0.
            get
            {
                return via.hid.GamePad.getDevice( via.UserIndex.User0, DeviceIndex.Index0 );
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        public override void update()
        {
            base.update();
            if( Device != null ) test();
        }

        /// <summary>
        /// テスト
        /// </summary>
        protected virtual void test()
        {
        }
    }
}
