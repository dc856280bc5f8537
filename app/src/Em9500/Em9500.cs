/*
 * Per-corpse component that reports two one-time visibility events to Em9500Manager, tagged with
 * its group, once the manager activates it. An active corpse first waits until its position is out
 * of the camera view, then becomes visible with its ragdoll on and reports that it appeared. After
 * that, the first time it is back in view it reports that it was sensed and stops checking.
 * setManager must be called before activation, because update calls the manager directly.
 */
using System;
using via;
using via.attribute;
using via.havok;
using via.motion;

namespace app.Em9500
{
    [Obsolete]
    public class Em9500 : DoomsBehavior
    {
        #region メンバ
        [DataMember]
        /// <summary>
        /// パラメータ
        /// </summary>
        internal Em9500Parameter Parameter = new Em9500Parameter();

        /// <summary>
        /// レイドール
        /// </summary>
        private Ragdoll MyRagdoll;

        /// <summary>
        /// 管理
        /// </summary>
        private Em9500Manager MyManager;

        /// <summary>
        /// 有効化
        /// </summary>
        private bool MyActivate;

        /// <summary>
        /// 出現判定完了
        /// </summary>
        private bool MyIsAppeared;

        /// <summary>
        /// 衝突判定完了
        /// </summary>
        private bool MyIsSenced;
        #endregion

        #region コールバック
        protected override void doAwake()
        {
            base.doAwake();
            MyRagdoll = GameObject.getComponent<Ragdoll>();
        }

        public override void update()
        {
            base.update();
            // Inactive or already-sensed corpses skip the camera check.
            if (!MyActivate)
            {
                return;
            }
            if (MyIsSenced)
            {
                return;
            }

            bool isIn = SingletonBehavior<CameraManager>.Instance.isInCameraView(GameObject.Transform.Position, 2);

            // 出現時
            if (!MyIsAppeared)
            {
                // シーンから出たら
                if (!isIn)
                {
                    MyIsAppeared = true;
                    // The corpse is revealed only while it is off screen.
                    setAppear(true);
                    MyManager.callAppeared(Parameter.MyGroup);
                }
            }
            // 衝突判定
            else
            {
                // 出てきたシーンに入ったら
                if (isIn)
                {
                    MyIsSenced = true;
                    MyManager.callSenced(Parameter.MyGroup);
                }
            }
        }
        #endregion

        #region 操作
        /// <summary>
        /// マネージャーセット
        /// </summary>
        /// <param name="manager"></param>
        internal void setManager(Em9500Manager manager)
        {
            MyManager = manager;
        }

        /// <summary>
        /// アクティブ状態セット
        /// </summary>
        /// <param name="active"></param>
        internal void setActivate(bool active)
        {
            // The object's own updating is switched along with the flag.
            GameObject.UpdateSelf = active;
            MyActivate = active;
        }

        /// <summary>
        /// アピール状態セット
        /// </summary>
        /// <param name="appear"></param>
        internal void setAppear(bool appear)
        {
            // Drawing and the ragdoll are toggled together; MyIsAppeared is untouched, so an
            // active corpse shown this way still reports appearing the next time update finds it
            // out of view.
            GameObject.DrawSelf = appear;
            MyRagdoll.Enabled = appear;
        }
        #endregion
    }
}
