/*
 * Wraps the owner's NavigationVolumeSpace component as an AITask. start points the component at
 * the target's resolved position, sets the agent detection radius and starts navigation. The
 * component's update, complete and fail callbacks, which are subscribed by the task restart, keep
 * result and the destination and direction vectors current. updateBefore carries out a deferred
 * stop and restarts navigation on a timer after a failure. updateAfter sends the target's current
 * position each frame, so a moving target object is followed. clear removes the callbacks.
 */
using System;
using System.Linq;
using System.Text;
using via;
using via.navigation;

namespace app.AI
{
    /// <summary>
    /// VolumeSpaceナビゲーション補助
    /// </summary>
    public class AIVolumeSpaceNavigationHelper : AITask
    {
        /// <summary>
        /// NavigationVolumeSpaceクラス
        /// </summary>
        private NavigationVolumeSpace NavigationVolumeSpace;

        /// <summary>
        /// 状態
        /// </summary>
        private StateType State;

        /// <summary>
        /// デリゲートが登録済か
        /// </summary>
        private bool IsRegisterDelegate = false;

        /// <summary>
        /// 結果
        /// </summary>
        public AINavigationHelper.ResultType result { get; private set; }

        /// <summary>
        /// ナビゲーションが正常終了しているか
        /// </summary>
        public bool valid { get { return (this.result == AINavigationHelper.ResultType.Update || this.result == AINavigationHelper.ResultType.Complete); } }

        /// <summary>
        /// このナビゲーションを所有するオブジェクト
        /// </summary>
        public GameObject ownerObj { get; private set; }
        
        /// <summary>
        /// 現在の目的座標
        /// </summary>
        public vec3 currentDestination { get; private set; }

        /// <summary>
        /// 最終目的座標
        /// </summary>
        public vec3 finalDestination { get; private set; }

        /// <summary>
        /// 方向ベクトル
        /// </summary>
        public vec3 directionVector { get; private set; }

        /// <summary>
        /// ナビゲーションベクトル
        /// </summary>
        public vec3 navigationVector { get; private set; }

        /// <summary>
        /// AIターゲット
        /// </summary>
        public AITarget aiTarget { get; set; }

        /// <summary>
        /// エージェント探知半径
        /// </summary>
        public float agentDetectRad
        {
            get
            {
                return NavigationVolumeSpace.AgentDetectRad;
            }
            set
            {
                NavigationVolumeSpace.AgentDetectRad = value;
            }
        }

        /// <summary>
        /// デフォルトエージェントの探知半径
        /// </summary>
        private float DefaultAgentDetectRad = 0.5f;

        /// <summary>
        /// 再開時間計測用
        /// </summary>
        private TinyTimer RestartTimer = new TinyTimer();

        /// <summary>
        /// 内部で使用する状態
        /// </summary>
        enum StateType
        {
            /// <summary>
            /// 何もしない
            /// </summary>
            None = 0,

            /// <summary>
            /// 停止要求
            /// </summary>
            Stopping,

            /// <summary>
            /// 終了
            /// </summary>
            End,
        }

        /// <summary>
        /// NavigationVolumeSpace(AIロジック)を初期化し、自身のAI用の設定を反映
        /// </summary>
        /// <param name="owner"></param>
        public AIVolumeSpaceNavigationHelper(via.Behavior owner)
        {
            ownerObj = owner.GameObject;

            // The component is fetched once, when this object is built.
            NavigationVolumeSpace = ownerObj.getComponent<NavigationVolumeSpace>();
        }


        /// <summary>
        /// NavigationVolumeSpaceを開始
        /// </summary>
        public void start(AITarget target)
        {
            aiTarget = target;

            // Clearing TargetGameObject makes the component steer by TargetPos. That position is a
            // snapshot from getPosition, and updateAfter refreshes it later.
            NavigationVolumeSpace.TargetGameObject = null;
            NavigationVolumeSpace.TargetPos = aiTarget.getPosition();

            NavigationVolumeSpace.AgentDetectRad = DefaultAgentDetectRad;

            this.start();
        }

        /// <summary>
        /// NavigationVolumeSpaceを開始
        /// </summary>
        public void start(AITarget target, float detectRad)
        {
            aiTarget = target;

            NavigationVolumeSpace.TargetGameObject = null;
            NavigationVolumeSpace.TargetPos = aiTarget.getPosition();

            NavigationVolumeSpace.AgentDetectRad = detectRad;

            this.start();
        }

        /// <summary>
        /// NavigationVolumeSpaceを停止
        /// </summary>
        public void stop()
        {
            // Only marks the request. The component is stopped on the next updateBefore.
            this.State = StateType.Stopping;
        }


        /// <summary>
        /// スタート
        /// </summary>
        public override void restart()
        {
            // Only subscribes the callbacks. Navigation itself begins only through start.
            this.registerDelegate();
        }

        /// <summary>
        /// 全情報をクリア
        /// </summary>
        public override void clear()
        {
            // Only removes the callbacks; the component is not stopped here.
            this.unregisterDelegate();
        }

        /// <summary>
        /// 行動判断の前における処理
        /// </summary>
        public override void updateBefore()
        {
            switch (this.State)
            {
                case StateType.Stopping:
                    // Stops the component, resets result to None and cancels any pending retry.
                    // The return skips the retry check for this frame.
                    this.NavigationVolumeSpace.stop();
                    this.State = StateType.None;
                    this.result = AINavigationHelper.ResultType.None;
                    this.RestartTimer.clear();
                    return;

                default:
                    break;
            }

            // Retry after a failure: when the timer's checkUpdate returns true, start runs again
            // with the TargetPos that updateAfter has kept current, and the timer is cleared so
            // the retry happens once.
            if (this.RestartTimer.isSet && this.RestartTimer.checkUpdate() == true)
            {
                this.start();
                this.RestartTimer.clear();
            }

        }

        /// <summary>
        /// 行動判断の結果を用いて更新
        /// </summary>
        public override void updateAfter()
        {
            if (this.NavigationVolumeSpace == null)
            {
                return;
            }

            // With no aiTarget, a default-constructed vec3 is sent as the destination.
            var wk_TargetPos = new vec3();

            // オブジェクトが設定されていたら、そのオブジェクトに対する相対座標を採用
            if (this.aiTarget != null)
            {
                wk_TargetPos = this.aiTarget.getPosition();
            }

            // Written on every updateAfter, so a target object that moves is tracked.
            this.NavigationVolumeSpace.TargetPos = wk_TargetPos;
        }


        /// <summary>
        /// NavigationVolumeSpaceを開始
        /// </summary>
        private void start()
        {
            this.NavigationVolumeSpace.start();
            // Resets a Complete or Fail result from an earlier run, and the End state set by
            // navComplete.
            this.result = AINavigationHelper.ResultType.None;
            this.State = StateType.None;
        }

        /// <summary>
        /// 更新情報を適用
        /// </summary>
        private void applyNavigationInfo(NavigationInfo info)
        {
            this.currentDestination = info.CurrentDestination;
            this.finalDestination = info.FinalDestination;
            this.directionVector = info.DirectionVector;
            this.navigationVector = info.NavigationVector;
        }

        /// <summary>
        /// 更新コールバック
        /// </summary>
        private void navUpdate(NavigationInfo info)
        {
            // Complete sticks: later update callbacks change neither result nor the vectors until
            // start resets result. After a Fail, an update callback sets result back to Update.
            if (this.result != AINavigationHelper.ResultType.Complete)
            {
                this.result = AINavigationHelper.ResultType.Update;
            }
            else
            {
                // コンプリート時は更新しない
                return;
            }

            // 更新情報を適用
            this.applyNavigationInfo(info);
        }

        /// <summary>
        /// コンプリートコールバック
        /// </summary>
        private void navComplete()
        {
            this.result = AINavigationHelper.ResultType.Complete;
            // End falls under the default case in updateBefore, so it only marks the run as
            // finished.
            this.State = StateType.End;
        }

        /// <summary>
        /// フェイルコールバック
        /// </summary>
        private void navFail(FailReport failReport)
        {
            this.result = AINavigationHelper.ResultType.Fail;
            
            // Arms the one-second retry that updateBefore checks.
            this.RestartTimer.set(1.0f, false, TinyTimer.Mode.Up);

            var logText = new StringBuilder();
            logText.Append("VolumeSpaceNavi failed!! ");
            // Because of the break, only the first failed attribute in enum order is logged.
            foreach (FailReport.FailAttribute element in Enum.GetValues(typeof(FailReport.FailAttribute)))
            {
                if (failReport.isFailed(element))
                {
                    logText.Append(element);
                    break;
                }
            }
            debug.infoLine(logText.ToString());
        }

        /// <summary>
        /// デリゲートの登録
        /// </summary>
        private void registerDelegate()
        {
            if (this.IsRegisterDelegate == false)
            {
                var delegateHandle = this.NavigationVolumeSpace.DelegateHandle;
                delegateHandle.NavigationUpdateDelegate += this.navUpdate;
                delegateHandle.NavigationCompleteDelegate += this.navComplete;
                // All three handlers are added together under one flag, so they are always
                // subscribed or removed as a set.
                delegateHandle.NavigationFailDelegate += this.navFail;

                this.IsRegisterDelegate = true;
            }
        }

        /// <summary>
        /// デリゲートの解除
        /// </summary>
        private void unregisterDelegate()
        {
            if (this.IsRegisterDelegate == true)
            {
                // Each handler is removed only when the handle and that delegate are non-null. The
                // flag is reset either way, so a later restart subscribes again.
                if(this.NavigationVolumeSpace.DelegateHandle != null)
                {
                    if (this.NavigationVolumeSpace.DelegateHandle.NavigationUpdateDelegate != null)
                    {
                        var delegateHandle = this.NavigationVolumeSpace.DelegateHandle;
                        delegateHandle.NavigationUpdateDelegate -= this.navUpdate;
                    }
                    if (this.NavigationVolumeSpace.DelegateHandle.NavigationCompleteDelegate != null)
                    {
                        var delegateHandle = this.NavigationVolumeSpace.DelegateHandle;
                        delegateHandle.NavigationCompleteDelegate -= this.navComplete;
                    }
                    if (this.NavigationVolumeSpace.DelegateHandle.NavigationFailDelegate != null)
                    {
                        var delegateHandle = this.NavigationVolumeSpace.DelegateHandle;
                        delegateHandle.NavigationFailDelegate -= this.navFail;
                    }
                }

                this.IsRegisterDelegate = false;
            }
        }

    }
}
