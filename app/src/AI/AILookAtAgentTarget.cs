
/*
 * Holds one look-at candidate's settings and the positions found for it by path queries that an
 * AILookAtAgent runs toward this object. Its success and fail handlers are combined into the
 * agent's query delegates. They record whether a path exists and store three positions: the end
 * node's, this object's, and a blend of the two. The previous values are kept as last-known
 * fallbacks. updateLifeTime, called each late update by the agent, drops those fallbacks after
 * LastPosLifeTime seconds without a fresh result. clear wipes everything, while a disabled target
 * gives out no handlers and ignores clear.
 */
namespace app.AI
{
    public class AILookAtAgentTarget : DoomsBehavior
    {
        private object LockObj = new object();

        [via.attribute.DataMember]
        private bool IsEnable = true;
        [via.attribute.Description("空欄の場合、実行時にDirectionとDistanceから自動生成される")]
        [via.attribute.DataMember]
        private string Alias = "";
        [via.attribute.DataMember]
        private AILookAtAgent.Direction Direction;
        [via.attribute.DataMember]
        private AILookAtAgent.Distance Distance = AILookAtAgent.Distance.Far;
        [via.attribute.DataMember]
        private AILookAtAgent.Priority Priority = AILookAtAgent.Priority.Normal;
        [via.attribute.Description("最後に取得した座標のライフタイム")]
        [via.attribute.DataMember]
        private float LastPosLifeTime = 3f;
        /// <summary>
        /// Seconds since the fallbacks were last refreshed; it counts only while at least one of
        /// them is set.
        /// </summary>
        private float LastPosLifeTimeCount = 0f;

        private bool HasPath = false;
        private via.vec3? NodePos = null;
        private via.vec3? AgentPos = null;
        private via.vec3? BlendPos = null;
        private via.vec3? LastNodePos = null;
        private via.vec3? LastAgentPos = null;
        private via.vec3? LastBlendPos = null;

        internal bool isEnable
        {
            get => this.IsEnable;
        }
        internal string alias
        {
            get => this.Alias;
        }
        internal AILookAtAgent.Direction direction
        {
            get => this.Direction;
        }
        internal AILookAtAgent.Distance distance
        {
            get => this.Distance;
        }
        internal AILookAtAgent.Priority priority
        {
            get => this.Priority;
        }
        internal bool hasPath
        {
            get => this.HasPath;
            private set => this.HasPath = value;
        }
        internal via.vec3? nodePos
        {
            get => this.NodePos;
            private set => this.NodePos = value;
        }
        internal via.vec3? agentPos
        {
            get => this.AgentPos;
            set => this.AgentPos = value;
        }
        internal via.vec3? blendPos
        {
            get => this.BlendPos;
            set => this.BlendPos = value;
        }
        internal via.vec3? lastNodePos
        {
            get => this.LastNodePos;
            private set => this.LastNodePos = value;
        }
        internal via.vec3? lastAgentPos
        {
            get => this.LastAgentPos;
            set => this.LastAgentPos = value;
        }
        internal via.vec3? lastBlendPos
        {
            get => this.LastBlendPos;
            set => this.LastBlendPos = value;
        }

        protected override void doAwake()
        {
            base.doAwake();

            //空欄の場合はDirectionとDistanceから生成
            if (this.Alias == "")
            {
                // Example: Direction Left with Distance Near gives the alias "Left_Near".
                this.Alias = this.Direction.ToString() + "_" + this.distance.ToString();
            }
        }

        internal AINavigationHelper.DelegateExistPathSuccess getHandlerSuccess()
        {
            if (this.isEnable == false) return null;
            return new AINavigationHelper.DelegateExistPathSuccess(handlerSuccess);
        }

        internal AINavigationHelper.DelegateExistPathFail getHandlerFail()
        {
            if (this.isEnable == false) return null;
            return new AINavigationHelper.DelegateExistPathFail(handlerFail);
        }

        internal void clear()
        {
            if (this.isEnable == false) return;
            this.hasPath = false;
            this.nodePos = null;
            this.agentPos = null;
            this.blendPos = null;
            this.lastNodePos = null;
            this.lastAgentPos = null;
            this.lastBlendPos = null;
        }

        /// <summary>
        /// 最後に取得した座標のライフタイムを更新
        /// </summary>
        internal void updateLifeTime()
        {
            // With no fallback stored, the timer is held at 0. Otherwise it runs, and on reaching
            // LastPosLifeTime (3 seconds by default) all three fallbacks are dropped together.
            if (this.LastNodePos.HasValue == false && this.LastAgentPos.HasValue == false && this.LastBlendPos.HasValue == false)
            {
                this.LastPosLifeTimeCount = 0f;
                return;
            }
            this.LastPosLifeTimeCount += via.Application.ElapsedSecond;
            if (this.LastPosLifeTimeCount >= this.LastPosLifeTime)
            {
                this.LastPosLifeTimeCount = 0f;
                this.LastNodePos = null;
                this.LastAgentPos = null;
                this.LastBlendPos = null;
            }
        }

        /// <summary>
        /// Called before new results are written, so the previous query's values become the
        /// fallbacks. A null current value leaves the older fallback in place, and the timer
        /// restarts only when at least one current value existed.
        /// </summary>
        private void updateLastPos()
        {
            this.lastNodePos = this.nodePos.HasValue ? this.nodePos : this.lastNodePos;
            this.lastAgentPos = this.agentPos.HasValue ? this.agentPos : this.lastAgentPos;
            this.lastBlendPos = this.blendPos.HasValue ? this.blendPos : this.lastBlendPos;
            if (this.NodePos.HasValue || this.AgentPos.HasValue || this.BlendPos.HasValue)
            {
                this.LastPosLifeTimeCount = 0f;
            }
        }

        private void handlerSuccess(via.navigation.map.PathInfo pathInfo)
        {
            lock (this.LockObj)
            {
                if (this.isEnable == false) return;
                updateLastPos();
                this.hasPath = true;
                // Takes the position of the path's final node, and the blend below takes only its
                // y. Example: this object at (4,2,7) with node y 0.5 gives blendPos (4,0.5,7).
                this.nodePos = pathInfo.Node[(int)pathInfo.getNodeCount() - 1].Pos;
                this.agentPos = this.GameObject.Transform.Position;
                //Y軸はNodeの位置を使用する
                this.blendPos = (this.nodePos.HasValue && this.agentPos.HasValue)
                    ? new via.vec3(this.agentPos.Value.x, this.nodePos.Value.y, this.agentPos.Value.z)
                    : null;
            }
        }

        private void handlerFail(via.navigation.FailReport failReport)
        {
            lock (this.LockObj)
            {
                if (this.isEnable == false) return;
                updateLastPos();
                // A failed query clears the current values but keeps the previous ones as
                // fallbacks. hasPath false then excludes this target from selection, yet a
                // position can still be reported for it.
                this.hasPath = false;
                this.nodePos = null;
                this.agentPos = null;
                this.blendPos = null;
            }
        }
    }
}
