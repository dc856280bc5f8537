/*
 * Holds a per-object state number that TimeLineKickerContainer's checker compares against its
 * KickStateNo, and the property setter logs every change. Also defines TimelineKickerStartup,
 * which calls requestKick on its sibling TimeLineKicker each update until one call succeeds.
 */
using via;
using via.attribute;
using app;


namespace app
{
    /// <summary>
    /// タイムライン起動判定用のカウンター情報
    /// </summary>
    public class TimeLineStateInfo : DoomsBehavior
    {
        /// <summary>
        /// 現在のステート番号
        /// </summary>
        [DataMember]
        [Description("現在のステート番号")]
        private int TimeLineStateNo;

        /// <summary>
        /// 現在のステート番号
        /// </summary>
        public int timeLineStateNo
        {
            get { return TimeLineStateNo; }
            // Every assignment through the property is logged with its old and new values, even
            // when the value is unchanged.
            set {
                via.debug.infoLine( "TimeLinStateInfo: " + GameObject.Name + " changed state no. from " + TimeLineStateNo + " to " + value );
                TimeLineStateNo = value;
            }
        }
    };


    /// <summary>
    /// PropetiesContainerのセットアップ完了を待ってから起動させるコンポーネント
    /// </summary>
    public class TimelineKickerStartup : via.Behavior
    {
        private TimeLineKicker Comp = null;
        private bool isExecute = false;

        public override void awake()
        {
            Comp = GameObject.getComponent<TimeLineKicker>(); ;
        }

        /// <summary>
        /// 更新
        /// </summary>
        public override void update()
        {
            // Retried every frame because requestKick returns false until a target resolves and a
            // Timeline exists. After the first true, it never kicks again.
            if(!isExecute)
            {
                if (Comp != null)
                {
                    isExecute = Comp.requestKick();
                }
            }
        }
    }
}
