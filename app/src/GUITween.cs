/*
 * Drives timed interpolation of a GUI transform object's position, scale, rotation and color
 * scale. init stores the target. moveTo, scaleTo, rotateTo and colorTo each record a start value
 * read from the target, an end value, a duration and an easing, and return the same instance so
 * calls can be chained. update must be called once per frame: for each active channel it adds
 * Application.ElapsedSecond to the elapsed time and writes the eased value per component through
 * _GetNext. When the duration is reached it writes the exact end value, clears the flag and
 * invokes the callback, and the four channels run independently.
 */
using via;
using via.gui;
using via.behaviortree;

namespace app
{
    public class GUITween<T> where T : via.gui.TransformObject
    {
        /// <summary>
        /// Per-channel state: Flg marks the channel active, Past accumulates elapsed seconds toward
        /// Time, and From is captured when the tween starts.
        /// </summary>
        protected struct GUITweenData
        {
            public bool Flg;
            public vec3 From;
            public vec3 To;
            public float Time;
            public float Past;
            public Easing Easing;
            public onComplete Callback;
        }
        /// <summary>
        /// Same as GUITweenData but with four components, for ColorScale.
        /// </summary>
        protected struct GUIColorTweenData
        {
            public bool Flg;
            public Float4 From;
            public Float4 To;
            public float Time;
            public float Past;
            public Easing Easing;
            public onComplete Callback;
        }

        public delegate void onComplete();

        private GUITweenData _MoveData;
        private GUITweenData _ScaleData;
        private GUITweenData _RotateData;
        private GUIColorTweenData _ColorData;
        private T _Target { get; set; }

        /// <summary>
        /// Channel state is not reset here, so a running tween continues on the new target using
        /// the From captured from the old one.
        /// </summary>
        public GUITween<T> init(ref T target)
        {
            _Target = target;
            return this;
        }
        /// <summary>
        /// Calling this again while a move is running restarts it from the target's current
        /// position and replaces the callback; with no target nothing is recorded and only this is
        /// returned.
        /// </summary>
        public GUITween<T> moveTo(vec3 to, float time, Easing ease = Easing.Linear, onComplete callback = null)
        {
            if (_Target != null)
            {
                _MoveData.Past = 0.0f;
                _MoveData.Flg = true;
                _MoveData.To = to;
                _MoveData.From = _Target.Position;
                _MoveData.Time = time;
                _MoveData.Easing = ease;
                _MoveData.Callback = callback;
            }
            return this;
        }
        public GUITween<T> scaleTo(vec3 to, float time, Easing ease = Easing.Linear, onComplete callback = null)
        {
            if (_Target != null)
            {
                _ScaleData.Past = 0.0f;
                _ScaleData.Flg = true;
                _ScaleData.To = to;
                _ScaleData.From = _Target.Scale;
                _ScaleData.Time = time;
                _ScaleData.Easing = ease;
                _ScaleData.Callback = callback;
            }
            return this;
        }
        public GUITween<T> rotateTo(vec3 to, float time, Easing ease = Easing.Linear, onComplete callback = null)
        {
            if (_Target != null)
            {
                _RotateData.Past = 0.0f;
                _RotateData.Flg = true;
                _RotateData.To = to;
                _RotateData.From = _Target.Rotation;
                _RotateData.Time = time;
                _RotateData.Easing = ease;
                _RotateData.Callback = callback;
            }
            return this;
        }
        /// <summary>
        /// Requires the target to be a Control, since the start color is read from its ColorScale
        /// through a cast.
        /// </summary>
        public GUITween<T> colorTo(Float4 to, float time, Easing ease = Easing.Linear, onComplete callback = null)
        {
            if (_Target != null)
            {
                Control ctrl = (_Target as Control);
                _ColorData.Past = 0.0f;
                _ColorData.Flg = true;
                _ColorData.To = to;
                _ColorData.From = ctrl.ColorScale;
                _ColorData.Time = time;
                _ColorData.Easing = ease;
                _ColorData.Callback = callback;
            }
            return this;
        }

        /// <summary>
        /// A duration of zero or less completes on the first update. Each callback runs after its
        /// flag is cleared, so a callback can start a new tween on the same channel without it
        /// being cancelled.
        /// </summary>
        public void update()
        {
            if (_Target == null)
            {
                return;
            }

            if (_MoveData.Flg)
            {
                // Example: with Time 0.5 and frames of 0.016 s the move ends on the 32nd update,
                // since 31 × 0.016 = 0.496 is still below 0.5 and 32 × 0.016 = 0.512 is not.
                _MoveData.Past += Application.ElapsedSecond;
                if (_MoveData.Past >= _MoveData.Time)
                {
                    // The final step snaps to To instead of evaluating the easing, so Past running
                    // past Time never carries the value beyond the end.
                    _Target.Position = _MoveData.To;
                    _MoveData.Flg = false;
                    if (_MoveData.Callback != null)
                    {
                        _MoveData.Callback();
                    }
                }
                else
                {
                    vec3 to = _MoveData.To;
                    vec3 from = _MoveData.From;
                    float nx = _GetNext(_MoveData.Past, _MoveData.Time, to.x, from.x, _MoveData.Easing);
                    float ny = _GetNext(_MoveData.Past, _MoveData.Time, to.y, from.y, _MoveData.Easing);
                    float nz = _GetNext(_MoveData.Past, _MoveData.Time, to.z, from.z, _MoveData.Easing);
                    _Target.Position = new vec3(nx, ny, nz);
                }
            }
            if (_ScaleData.Flg)
            {
                _ScaleData.Past += Application.ElapsedSecond;
                if (_ScaleData.Past >= _ScaleData.Time)
                {
                    _Target.Scale = _ScaleData.To;
                    _ScaleData.Flg = false;
                    if (_ScaleData.Callback != null)
                    {
                        _ScaleData.Callback();
                    }
                }
                else
                {
                    vec3 to = _ScaleData.To;
                    vec3 from = _ScaleData.From;
                    float nx = _GetNext(_ScaleData.Past, _ScaleData.Time, to.x, from.x, _ScaleData.Easing);
                    float ny = _GetNext(_ScaleData.Past, _ScaleData.Time, to.y, from.y, _ScaleData.Easing);
                    float nz = _GetNext(_ScaleData.Past, _ScaleData.Time, to.z, from.z, _ScaleData.Easing);
                    _Target.Scale = new vec3(nx, ny, nz);
                }
            }
            if (_RotateData.Flg)
            {
                _RotateData.Past += Application.ElapsedSecond;
                if (_RotateData.Past >= _RotateData.Time)
                {
                    _Target.Rotation = _RotateData.To;
                    _RotateData.Flg = false;
                    if (_RotateData.Callback != null)
                    {
                        _RotateData.Callback();
                    }
                }
                else
                {
                    vec3 to = _RotateData.To;
                    vec3 from = _RotateData.From;
                    float nx = _GetNext(_RotateData.Past, _RotateData.Time, to.x, from.x, _RotateData.Easing);
                    float ny = _GetNext(_RotateData.Past, _RotateData.Time, to.y, from.y, _RotateData.Easing);
                    float nz = _GetNext(_RotateData.Past, _RotateData.Time, to.z, from.z, _RotateData.Easing);
                    _Target.Rotation = new vec3(nx, ny, nz);
                }
            }
            if (_ColorData.Flg)
            {
                // The cast is repeated every frame; this channel only works when the target is a
                // Control.
                Control ctrl = (_Target as Control);
                _ColorData.Past += Application.ElapsedSecond;
                if (_ColorData.Past >= _ColorData.Time)
                {
                    ctrl.ColorScale = _ColorData.To;
                    _ColorData.Flg = false;
                    if (_ColorData.Callback != null)
                    {
                        _ColorData.Callback();
                    }
                }
                else
                {
                    Float4 to = _ColorData.To;
                    Float4 from = _ColorData.From;
                    float nx = _GetNext(_ColorData.Past, _ColorData.Time, to.x, from.x, _ColorData.Easing);
                    float ny = _GetNext(_ColorData.Past, _ColorData.Time, to.y, from.y, _ColorData.Easing);
                    float nz = _GetNext(_ColorData.Past, _ColorData.Time, to.z, from.z, _ColorData.Easing);
                    float nw = _GetNext(_ColorData.Past, _ColorData.Time, to.w, from.w, _ColorData.Easing);
                    ctrl.ColorScale = new Float4(nx, ny, nz, nw);
                }
            }
        }
        /// <summary>
        /// Maps elapsed time t out of totaltime onto the range from min (the start value) to max
        /// (the end value); max may be smaller than min, which gives a decreasing value. Easings
        /// not listed fall back to linear.
        /// </summary>
        private float _GetNext(float t, float totaltime, float max, float min, Easing ease)
        {
            float rt;
            switch (ease)
            {
                case Easing.Linear: rt = _easingLinear(t, totaltime, max, min); break;
                case Easing.InQuad: rt = _easingInQuad(t, totaltime, max, min); break;
                case Easing.OutQuad: rt = _easingOutQuad(t, totaltime, max, min); break;
                case Easing.InOutQuad: rt = _easingInOutQuad(t, totaltime, max, min); break;
                case Easing.InCubic: rt = _easingInCubic(t, totaltime, max, min); break;
                case Easing.OutCubic: rt = _easingOutCubic(t, totaltime, max, min); break;
                case Easing.InOutCubic: rt = _easingInOutCubic(t, totaltime, max, min); break;
                default: rt = _easingLinear(t, totaltime, max, min); break;
            }
            return rt;
        }
        private float _easingLinear(float t, float totaltime, float max, float min)
        {
            // Example: from 10 to 20 over 2 s, t = 0.5 gives 10 × 0.5 / 2 + 10 = 12.5.
            return (max - min) * t / totaltime + min;
        }
        private float _easingInQuad(float t, float totaltime, float max, float min)
        {
            // max becomes the change and t the fraction done; at half time the result is min plus
            // a quarter of the change.
            max -= min;
            t /= totaltime;
            return max * t * t + min;
        }
        private float _easingOutQuad(float t, float totaltime, float max, float min)
        {
            max -= min;
            t /= totaltime;
            // Equals change × t(2 − t) + min, so at half time it is 0.5 × 1.5 = 0.75 of the
            // change.
            return -max * t * (t - 2) + min;
        }
        private float _easingInOutQuad(float t, float totaltime, float max, float min)
        {
            max -= min;
            // t is scaled to 0..2. The first half rises as a quadratic up to half the change, and
            // the second half uses b = t − 1 in −change/2 × (b(b − 2) − 1). Example with change 8:
            // t = 1.5 gives b = 0.5 and −4 × (−0.75 − 1) = 7, so 7 of 8.
            t /= totaltime * 0.5f;
            if (t < 1)
            {
                return max * 0.5f * t * t + min;
            }
            float a = -max * 0.5f;
            float b = t - 1;
            t = b;
            return a * (b * (t - 2) - 1) + min;
        }
        private float _easingInCubic(float t, float totaltime, float max, float min)
        {
            max -= min;
            t /= totaltime;
            // Cubic ease-in: at half time the result is min plus one eighth of the change.
            return max * t * t * t + min;
        }
        private float _easingOutCubic(float t, float totaltime, float max, float min)
        {
            max -= min;
            // t is shifted to run from −1 to 0, so t³ + 1 rises fast and then flattens; at half
            // time t = −0.5 gives 0.875 of the change.
            t = t / totaltime - 1;
            return max * (t * t * t + 1) + min;
        }
        private float _easingInOutCubic(float t, float totaltime, float max, float min)
        {
            max -= min;
            // Same halving as the quadratic in-out. In the second half t is shifted to −1..0,
            // giving change/2 × (t³ + 2), which reaches the full change at t = 0.
            t /= totaltime * 0.5f;
            if (t < 1)
            {
                return max / 2 * t * t * t + min;
            }
            t -= 2;
            return max / 2 * (t * t * t + 2) + min;
        }
    }
}
