/*
 * Places the Em3600 dead body and breaks it apart. doAwake moves the object by setOffset,
 * expressed along its own X, Y and Z axes, and doStart calls setBreak on the MotionDestruct
 * component when one is present.
 */
using via;
using via.attribute;

namespace app
{
    public class Em3600DeadBodyController : EnemyDeadbodyController
    {
        //共通モーション
        MotionDestruct MotionDestruct;
        /// <summary>
        /// Serialized local offset that doAwake applies once, along the object's own axes rather
        /// than world axes.
        /// </summary>
        [DataMember]
        private vec3 setOffset = new vec3(-0.08677f, 0, 0.63838f);//原点からの座標



        //座標調整
        protected override void adjustBody()
        {
        }

        protected override void doAwake()
        {
            base.doAwake();

            //ゲームオブジェクトとコンポーネント
            this.MotionDestruct = this.GameObject.getComponent<MotionDestruct>();
            vec3 offSet = GameObject.Transform.AxisX * this.setOffset.x + GameObject.Transform.AxisY * setOffset.y + GameObject.Transform.AxisZ * this.setOffset.z;//原点からの座標
            GameObject.Transform.Position += offSet;
        }

        protected override void doStart()
        {
            base.doStart();

            //爆散
            if (this.MotionDestruct)
            {
                this.MotionDestruct.setBreak(null, 0.0f);
            }
        }
    }
}
