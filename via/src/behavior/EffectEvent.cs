/*
 * Base class for per-effect scripts: a subclass overrides the empty virtual hooks and reads the
 * protected properties describing the emitter and the current particle. Every property has a
 * private setter that skips the write when the new value equals the stored one, so subclasses can
 * read this state but never assign it. The hooks have empty bodies, so an override need not call
 * the base version.
 */
using via;
using via.attribute;
using via.render;
using random = System.Random;

namespace via.behavior
{
    /// <summary>
    /// エッフェクトと同じタイミングで処理が行われます
    /// </summary>
    public class EffectEvent
    {
        /// <summary>
        /// Protected getter with a private setter, so derived scripts can read the value but not
        /// assign it; every property below follows the same split.
        /// </summary>
        protected GameObject GameObject
        {
            get => _GameObject;
            private set
            {
                // Equality check before assignment; the same guard repeats for every property
                // below, each using its type's == operator.
                if (this._GameObject == value) return;

                this._GameObject = value;
            }
        }
        private GameObject _GameObject;

        protected uint ActiveParticleCount
        {
            get => _ActiveParticleCount;
            private set
            {
                if (this._ActiveParticleCount == value) return;

                this._ActiveParticleCount = value;
            }
        }
        private uint _ActiveParticleCount;

        protected uint MaxParticleNum
        {
            get => _MaxParticleNum;
            private set
            {
                if (this._MaxParticleNum == value) return;

                this._MaxParticleNum = value;
            }
        }
        private uint _MaxParticleNum;

        protected vec3 EmitterPosition
        {
            get => _EmitterPosition;
            private set
            {
                if (this._EmitterPosition == value) return;

                this._EmitterPosition = value;
            }
        }
        private vec3 _EmitterPosition = new vec3();

        protected mat4 WorldMatrix
        {
            get => _WorldMatrix;
            private set 
            {
                if (this._WorldMatrix == value) return;

                this._WorldMatrix = value;
            }
        }
        /// <summary>
        /// WorldMatrix and ParticleWorldMatrix each get their own new mat4 instance at
        /// construction.
        /// </summary>
        private mat4 _WorldMatrix = new mat4();

        protected vec3 ParticleDirection
        {
            get => _ParticleDirection;
            private set
            {
                if (this._ParticleDirection == value) return;

                this._ParticleDirection = value;
            }
        }
        private vec3 _ParticleDirection = new vec3();

        protected mat4 ParticleWorldMatrix
        {
            get => _ParticleWorldMatrix;
            private set
            {
                if (this._ParticleWorldMatrix == value) return;

                this._ParticleWorldMatrix = value;
            }
        }
        private mat4 _ParticleWorldMatrix = new mat4();

        protected Color ParticleColor
        {
            get => _ParticleColor;
            private set
            {
                if (this._ParticleColor == value) return;

                this._ParticleColor = value;
            }
        }
        /// <summary>
        /// new Color() on the struct gives rgba 0, so the initial particle color has all four
        /// channels, alpha included, at zero.
        /// </summary>
        private Color _ParticleColor = new Color();

        protected float ParticleLife
        {
            get => _ParticleLife;
            private set
            {
                if (this._ParticleLife == value) return;

                this._ParticleLife = value;
            }
        }
        private float _ParticleLife;

        protected int ParticleIndex
        {
            get => _ParticleIndex;
            private set
            {
                if (this._ParticleIndex == value) return;

                this._ParticleIndex = value;
            }
        }
        /// <summary>
        /// Starts at -1, unlike the other numeric fields, which start at 0.
        /// </summary>
        private int _ParticleIndex = -1;

        protected bool EnableUpdate
        {
            get => _EnableUpdate;
            private set
            {
                if (this._EnableUpdate == value) return;

                this._EnableUpdate = value;
            }
        }
        /// <summary>
        /// Both update flags start false, as do LastSpawned and ActionBehavior.
        /// </summary>
        private bool _EnableUpdate;

        protected bool EnableParticleUpdate
        {
            get => _EnableParticleUpdate;
            private set
            {
                if (this._EnableParticleUpdate == value) return;

                this._EnableParticleUpdate = value;
            }
        }
        private bool _EnableParticleUpdate;

        /// <summary>
        /// The first eight members take implicit values 0 through 7 and Despawned is pinned at 8,
        /// so the enum runs without gaps from 0 to 16; adding a member among the first eight would
        /// give Terminate the value 8, the same as Despawned.
        /// </summary>
        protected enum LifeState
        {
            Unknown,
            Wait,
            Initialize,
            Appear,
            Keep,
            KeepHold,
            Vanish,
            Terminate,
            Despawned = 8,
            Spawned = 9,
            State_Born = 10,
            State_ChangeWait = 11,
            State_None = 12,
            State_Wait = 13,
            Terminated = 14,
            Unspawned = 15,
            Updated = 16,
        }

        protected LifeState ParticleLifeState
        {
            get => _ParticleLifeState;
            private set
            {
                if (this._ParticleLifeState == value) return;

                this._ParticleLifeState = value;
            }
        }
        /// <summary>
        /// Defaults to Unknown, the member with value 0.
        /// </summary>
        private LifeState _ParticleLifeState;

        protected bool LastSpawned
        {
            get => _LastSpawned;
            private set
            {
                if (this._LastSpawned == value) return;

                this._LastSpawned = value;
            }
        }
        private bool _LastSpawned;

        protected bool ActionBehavior
        {
            get => _ActionBehavior;
            private set
            {
                if (this._ActionBehavior == value) return;

                this._ActionBehavior = value;
            }
        }
        private bool _ActionBehavior;

        /// <summary>
        /// 最初の一回のみ
        /// </summary>
        public virtual void OnInitialize(){ }

        /// <summary>
        /// 終了するときに実行される
        /// </summary>
        public virtual void OnTerminate(){ }

        /// <summary>
        /// パーティクル放出直後に実行される
        /// </summary>
        public virtual void OnStart(){ }

        /// <summary>
        /// パーティクルの放出終了直前に実行される
        /// </summary>
        public virtual void OnStop() { }

        /// <summary>
        /// 毎フレーム呼ばれる
        /// </summary>
        public virtual void OnUpdate(){ }

        /// <summary>
        /// 放出中のパーティクル情報を毎フレーム呼ばれる
        /// </summary>
        public virtual void OnUpdateParticle() { }

        public virtual void OnFinish() { }
    }
}
