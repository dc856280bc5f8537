/*
 * Data for Em8000Corpsebag motion phases. Each Em8000MotionParameter holds the HP that triggers
 * the next phase, weights for the Loop and Sign motions, and a fastest/slowest range for the
 * update interval. The two subclasses only set MotionType in their constructors, so each field
 * stays tied to its motion type while only Ratio is edited.
 */
using app.Em3000;
using via;

namespace app.Em3000
{
    public class Em8000CorpsebagMotionRatioParametersBase
    {
        [via.attribute.DataMember]
        [via.attribute.DisplayName("モーションタイプ")]
        public Em8000Corpsebag.MotionArg MotionType;
        [via.attribute.DataMember]
        [via.attribute.DisplayName("割合")]
        public uint Ratio = 100;
    }

    public class Em8000CorpsebagMotionRatioParameter_Loop : Em8000CorpsebagMotionRatioParametersBase
    {
        public Em8000CorpsebagMotionRatioParameter_Loop()
        {
            MotionType = Em8000Corpsebag.MotionArg.Loop;
        }
    }

    public class Em8000CorpsebagMotionRatioParameter_Sign : Em8000CorpsebagMotionRatioParametersBase
    {
        public Em8000CorpsebagMotionRatioParameter_Sign()
        {
            MotionType = Em8000Corpsebag.MotionArg.Sign;
        }
    }
    public class Em8000MotionParameter
    {
        /// <summary>
        /// HP at which the next phase starts.
        /// </summary>
        [via.attribute.DisplayName("次のフェイズへ移行するトリガーとなるHP")]
        [via.attribute.DataMember]
        public float TriggerHP;

        [via.attribute.DisplayName("もぞもぞモーションの割合")]
        [via.attribute.DataMember]
        public Em8000CorpsebagMotionRatioParameter_Loop RatioLoop;

        [via.attribute.DataMember]
        [via.attribute.DisplayName("じたばたモーションの割合")]
        public Em8000CorpsebagMotionRatioParameter_Sign RatioSign;

        [via.attribute.DisplayName("更新間隔:最速/最遅")]
        [via.attribute.DataMember]
        public Float2 UpdateSecRange = new Float2(1f, 2f);
    }
}
