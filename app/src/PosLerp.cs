/*
 * Moves a Transform's position and/or rotation from their current values toward targets over a
 * number of seconds, in world or local space. Each set or setLocal call captures the owner and the
 * start value, stores the target, starts or restarts the shared timer through activate, and sets
 * that channel's bit. update must then run every frame to add Application.ElapsedSecond and apply
 * the lerp. Position and rotation share one timer, and world and local calls share the same start
 * and end fields. On the finishing frame the end value is applied and every bit is cleared.
 */
using System.Collections;
using via;

namespace app
{
    /// <summary>
    /// 座標/回転を徐々に変化させるクラス
    /// 
    /// Transform経由で内部の座標/回転情報を更新し続けるので、外部で使うとひょっとするとフレーム違うってことがあり得るかも
    /// TransformもしくはTransformから派生している情報しか見てないので、
    /// 人形が急回転した際、正しい向きを向いていないかもしれないので注意
    /// </summary>
    public class PosLerp
    {
        //StateはlocalとWorldで事実上別で管理しないと、StartとEndの情報が台無しになるため、管理してある
        private enum State
        {
            LerpPos,
            LerpRot,
            LerpLocalPos,
            LerpLocalRot,
            Num,
        }

        private Transform _Owner;
        private vec3 _StartPos;
        private vec3 _CurrentPos;
        private vec3 _EndPos;
        private Quaternion _StartRot;
        private Quaternion _EndRot;
        private float _TermSec;
        private float _TimeSec;

        /// <summary>
        /// One bit per State entry; update checks world before local, so when both bits of a kind
        /// are set only the world one is applied.
        /// </summary>
        private BitArray _Status = new BitArray((int)State.Num);
        
        /// <summary>
        /// 有効か
        /// </summary>
        public bool IsActive{get; private set;}
        
        /// <summary>
        /// 経過時間割合
        /// </summary>
        public float ElapsedTimeRate 
        {
            get
            {
                // A term within 0.0001 of zero counts as finished, so a zero-second request snaps
                // to the end on the first update. Example: term 2, elapsed 0.5 gives 0.25.
                if(MathEx.approximate(_TermSec, 0.0f, 0.0001f))
                    return 1.0f;
                if(_TermSec <= 0.0f)
                    return 1.0f;
                return MathEx.clamp01(_TimeSec / _TermSec);
            }
        }

        public Quaternion EndRot
        {
            get{return _EndRot;}
            set{_EndRot = value;}
        }
        
        /// <summary>
        /// 座標系にオフセットするためのメソッド
        /// </summary>
        public void addOffset(vec3 addPos, Quaternion addRot)
        {
            _StartPos = addPos + _StartPos;
            _EndPos = addPos + _EndPos;
            
            _StartRot = addRot * _StartRot;
            _EndRot = addRot * _EndRot;
        }

        public void set(Transform owner, vec3 targetPos, float sec)
        {
            if(owner == null)
                return;
            _Owner = owner;
            _StartPos = owner.Position;
            _CurrentPos = _StartPos;
            _EndPos = targetPos;

            activate(sec);
            _Status.Set((int)State.LerpPos, true);
        }
        public void set(Transform owner, Quaternion targetQuat, float sec)
        {
            if(owner == null)
                return;
            _Owner = owner;
            _StartRot = owner.Rotation;
            _EndRot = targetQuat;

            activate(sec);
            _Status.Set((int)State.LerpRot, true);
        }
        public void set(Transform owner, vec3 targetPos, Quaternion targetRot, float sec)
        {
            set(owner, targetPos, sec);
            set(owner, targetRot, sec);
        }
        public void setLocal(Transform owner, vec3 targetLocalPos, float sec)
        {
            if(owner == null)
                return;
            _Owner = owner;
            _StartPos = owner.LocalPosition;
            _CurrentPos = _StartPos;
            _EndPos = targetLocalPos;

            activate(sec);
            _Status.Set((int)State.LerpLocalPos, true);
        }
        public void setLocal(Transform owner, Quaternion targetLocalQuat, float sec)
        {
            if(owner == null)
                return;
            _Owner = owner;
            _StartRot = owner.LocalRotation;
            _EndRot = targetLocalQuat;

            activate(sec);
            _Status.Set((int)State.LerpLocalRot, true);
        }
        public void setLocal(Transform owner, vec3 targetLocalPos, Quaternion targetLocalRot, float sec)
        {
            setLocal(owner, targetLocalPos, sec);
            setLocal(owner, targetLocalRot, sec);
        }

        public void clear()
        {
            IsActive = false;
            _Status.SetAll(false);
        }
        
        /// <summary>
        /// 処理本体
        /// </summary>
        /// <returns>true=内部の処理は終了し、クリアされている</returns>
        public bool update()
        {
            //オーナー消失
            if(_Owner == null)
                return true;
            
            if(IsActive)
            {
                _TimeSec += Application.ElapsedSecond;
                
                float rate = ElapsedTimeRate;
                // Clamping makes the finishing frame land exactly on the end values before the
                // bits are cleared below.
                if(rate >= 1.0f)
                {
                    rate = 1.0f;
                    //終了
                    IsActive = false;                    
                }
                
                if(_Status.Get((int)State.LerpPos))
                    lerpPos(rate);
                else if(_Status.Get((int)State.LerpLocalPos))
                    lerpLocalPos(rate);
                if(_Status.Get((int)State.LerpRot))
                    lerpRot(rate);
                else if(_Status.Get((int)State.LerpLocalRot))
                    lerpLocalRot(rate);

                if(IsActive == false)//終了したフレーム
                {
                    _Status.SetAll(false);
                }
            }
            
            // True whenever nothing is running, including before any set and after clear; a lost
            // owner also gives true without changing IsActive.
            return !IsActive;
        }

        private void lerpPos(float rate)
        {
            vec3 pos = vector.lerp(_StartPos, _EndPos, rate);

            // Adds only the change since the last frame, so other movement applied to the owner in
            // the meantime is kept. Example: start 0 and end 10 on x at rate 0.3 give 3, so the
            // owner moves +3 on x wherever its y was moved to.
            _Owner.Position += pos - _CurrentPos;
            _CurrentPos = pos;
        }
        private void lerpRot(float rate)
        {
            Quaternion rot = quaternion.lerp(_StartRot, _EndRot, rate);
            // Assigned outright, so rotation changes made elsewhere are overwritten each frame.
            _Owner.Rotation = rot;
        }

        private void lerpLocalPos(float rate)
        {
            vec3 pos = vector.lerp(_StartPos, _EndPos, rate);

            _Owner.LocalPosition += pos - _CurrentPos;
            _CurrentPos = pos;
        }
        private void lerpLocalRot(float rate)
        {
            Quaternion rot = quaternion.lerp(_StartRot, _EndRot, rate);
            _Owner.LocalRotation = rot;
        }
        
        private void activate(float sec)
        {
            // While running, a positive sec restarts the timer from 0 with the new term; 0 or less
            // keeps the current term and elapsed time, so a channel added that way joins the
            // motion already in progress.
            if(IsActive)
            {
                //すでに動いている
                if(sec > 0f)//「0秒指定」は、動いているなら無視する
                {
                    _TermSec = sec;
                    _TimeSec = 0.0f;
                }
            }
            else
            {
                //動いていない
                _TermSec = math.max(sec, 0f);
                // A negative sec was clamped to 0 just above, which ElapsedTimeRate treats as
                // already finished.
                _TimeSec = 0.0f;
            }

            IsActive = true;
        }
    }
}
