using via;
using via.attribute;


namespace app
{
    /// <summary>
    /// 軸描画デバッグコンポーネント
    /// </summary>
    public class DebugTransformCheck : DoomsBehavior
    {
        /// <summary>
        /// 指定ジョイントのみチェック
        /// </summary>
        public bool IsJointOnly = false;

        /// <summary>
        /// x01 と x00が違う時にメッセージを出すか
        /// </summary>
        public bool IsCheckChange = true;

        /// <summary>
        /// NaNになった時にメッセージを出すか
        /// </summary>
        public bool IsCheckNan = true;

        /// <summary>
        /// ジョイント名
        /// </summary>
        public string JointName = "";

        /// <summary>
        /// Holds the first checker created in doAwake. The fields that update writes are static, so
        /// the values are shared by every _TransformCheckDefault and every subclass instance.
        /// </summary>
        _TransformCheckDefault _TransformCheckDefault;

        /// <summary>
        /// Adds one base checker and a series of subclass checkers to this game object. The
        /// subclasses carry UpdateOrder attributes: the Before classes shown use -120, -110, -100
        /// and -90. Each check therefore runs at its own point in the frame relative to other
        /// components.
        /// </summary>
        protected override void doAwake()
        {
            _TransformCheckDefault = GameObject.createComponent<_TransformCheckDefault>();

            GameObject.createComponent<_TransformCheckBefore00>();
            GameObject.createComponent<_TransformCheckBefore01>();
            GameObject.createComponent<_TransformCheckBefore02>();
            GameObject.createComponent<_TransformCheckBefore03>();
            GameObject.createComponent<_TransformCheckBefore04>();
            GameObject.createComponent<_TransformCheckBefore05>();
            GameObject.createComponent<_TransformCheckBefore06>();
            GameObject.createComponent<_TransformCheckBefore07>();
            GameObject.createComponent<_TransformCheckBefore08>();
            GameObject.createComponent<_TransformCheckBefore09>();
            GameObject.createComponent<_TransformCheckBefore10>();
            GameObject.createComponent<_TransformCheckBefore11>();
            GameObject.createComponent<_TransformCheckBefore12>();
            GameObject.createComponent<_TransformCheckBefore13>();

            // The After series is created after the Before series. Each checker is its own type so
            // that it can carry its own update order attribute.
            GameObject.createComponent<_TransformCheckAfter00>();
            GameObject.createComponent<_TransformCheckAfter01>();
            GameObject.createComponent<_TransformCheckAfter02>();
            GameObject.createComponent<_TransformCheckAfter03>();
            GameObject.createComponent<_TransformCheckAfter04>();
            GameObject.createComponent<_TransformCheckAfter05>();
            GameObject.createComponent<_TransformCheckAfter06>();
            GameObject.createComponent<_TransformCheckAfter07>();
            GameObject.createComponent<_TransformCheckAfter08>();
            GameObject.createComponent<_TransformCheckAfter09>();
            GameObject.createComponent<_TransformCheckAfter10>();
            GameObject.createComponent<_TransformCheckAfter11>();
        }

        /// <summary>
        /// Copies the inspector settings into the shared static fields every frame. Edits made at
        /// runtime therefore reach every checker component on the next update, whichever game
        /// object it sits on.
        /// </summary>
        public override void update()
        {
            _TransformCheckDefault.IsCheckChange   = IsCheckChange;
            _TransformCheckDefault.IsCheckNan      = IsCheckNan;
            _TransformCheckDefault.IsJointOnly     = IsJointOnly;
            _TransformCheckDefault.JointName       = JointName;
        }
    }

    /// <summary>
    /// 軸描画デバッグコンポーネント
    /// </summary>
    [BrowsableAttribute(false)]
    public class _TransformCheckDefault : DoomsBehavior
    {
        /// <summary>
        /// These are static, so one value serves every instance of this class and all its
        /// subclasses. A second DebugTransformCheck would overwrite the settings written by the
        /// first.
        /// </summary>
        static public bool IsCheckChange = false;
        static public bool IsCheckNan = false;
        static public bool IsJointOnly = false;
        static public string JointName = "";

        /// <summary>
        /// The current and previous transform slots are also static, so they are one shared set
        /// rather than one set per component.
        /// </summary>
        static vec3 PositionNow;
        static Quaternion RotationNow;
        static vec3 PositionOld;
        static Quaternion RotationOld;
        protected override void doStart()
        {
        }

        public override void update()
        {
        }

        public override void lateUpdate()
        {
        }
    }

    /// <summary>
    /// 軸描画デバッグコンポーネント
    /// update-120  0
    /// </summary>
    [BrowsableAttribute(false)]
    [UpdateOrderAttribute(-120)]
    public class _TransformCheckBefore00 : _TransformCheckDefault
    {
    }

    /// <summary>
    /// 軸描画デバッグコンポーネント
    /// update-110  1
    /// </summary>
    [UpdateOrderAttribute(-110)]
    [BrowsableAttribute(false)]
    public class _TransformCheckBefore01 : _TransformCheckDefault
    {
    }
    
    /// <summary>
    /// 軸描画デバッグコンポーネント
    /// update-100  2
    /// </summary>
    [BrowsableAttribute(false)]
    [UpdateOrderAttribute(-100)]
    public class _TransformCheckBefore02 : _TransformCheckDefault
    {
    }

    /// <summary>
    /// 軸描画デバッグコンポーネント
    /// update-90  3
    /// </summary>
    [UpdateOrderAttribute(-90)]
    [BrowsableAttribute(false)]
    public class _TransformCheckBefore03 : _TransformCheckDefault
    {
    }

}
