/*
 * Each late update shifts this object away from the local position captured in doStart. The shift
 * runs along the negative of the player camera's Z axis, and its length is proportional to the
 * object's x Euler angle in degrees, scaled by _MaxZOffset.
 */
using via;
using app;
using via.attribute;

namespace app
{
[MenuCategoryAttribute("Behavior/Weapons")]
[UpdateOrderAttribute(-10)] 
/// <summary>
/// プレイヤーの視点を上下させると Hand Light を Z 軸方向に移動して、Hand Light を目で追っているように見せるための Behavior
/// </summary>
public class HandLightOffsetController : DoomsBehavior
{
    public class OffsetData
    {
        [DescriptionAttribute("オフセット")]
        public vec3 Offset;
        [DescriptionAttribute("オフセット")]
        public vec3 SharpOffset;
    }
    public class OffsetDataList
    {
        /// <summary>
        /// ライトの制御（待機状態）
        /// </summary>
        [DescriptionAttribute("待機状態")]
        public OffsetData Idle;
        /// <summary>
        /// ライトの制御（歩き状態）
        /// </summary>
        [DescriptionAttribute("歩き状態")]
        public OffsetData Walk;
        /// <summary>
        /// ライトの制御（走り状態）
        /// </summary>
        [DescriptionAttribute("走り状態")]
        public OffsetData Run;
        /// <summary>
        /// ライトの制御（しゃがみ状態）
        /// </summary>
        [DescriptionAttribute("しゃがみ状態")]
        public OffsetData Crouch;
        /// <summary>
        /// ライトの制御（うつ伏せ状態）
        /// </summary>
        [DescriptionAttribute("うつ伏せ状態")]
        public OffsetData Crawl;
        /// <summary>
        /// ライトの制御（仰向け状態）
        /// </summary>
        [DescriptionAttribute("仰向け状態")]
        public OffsetData Supine;
    }

    [DescriptionAttribute(""),DataMemberAttribute]
    private float _MaxZOffset = 0.3f;
    
    private vec3 _InitialLocalPos = vec3.Zero;

    /// <summary>
    /// 初期化
    /// </summary>
    protected override void doAwake()
    {
        base.doAwake();
    }

    /// <summary>
    /// 開始
    /// </summary>
    protected override void doStart()
    {
        base.doStart();
        // lateUpdate rebuilds the position from this value every frame, so it must be captured
        // before the first late update.
        _InitialLocalPos = GameObject.Transform.LocalPosition;
    }

    public override void lateUpdate()
    {
        var player = ObjectManager.Instance.getPlayer();
        if (player==null) {
            return;
        }

        var playercam = player.getComponent<PlayerCamera>();
        // With no camera set, the object keeps whatever position it already has for this frame.
        if (playercam.camera==null) {
            return;
        }

        var offset = vec3.Zero;
        var euler = GameObject.Transform.EulerAngle;
        var yAngle = via.math.rad2deg(euler.x);

        if (yAngle>0) {
            var zvec = playercam.camera.GameObject.Transform.AxisZ;
            // Only positive angles move the object. E.g. 45 degrees with the 0.3 default gives 0.3
            // * 45/90 = 0.15 units, while zero or negative angles give no offset.
            offset = -zvec * (this._MaxZOffset*(yAngle/90f));
        }

        // Resetting to the captured local position first keeps offsets from piling up across
        // frames, since the world-space offset is added afresh each time.
        GameObject.Transform.LocalPosition = _InitialLocalPos;
        GameObject.Transform.Position += offset;

    }
}
}
