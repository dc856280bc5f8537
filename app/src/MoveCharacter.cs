/*
 * Moves the character on its ground plane from the left stick and plays sound cues tied to that
 * movement. Each update reads buttons first, then runs the run-breath timer while running and the
 * footstep timer while moving, and finally applies movement unless IsCharacterNoneOperatable is
 * set. Because parallelShift sets _isMove at the end, the footstep timer runs on the previous
 * update's movement. Pressing R2 starts running; running ends on R2 release while moving, or
 * whenever the stick is idle.
 */
using System;
using via;
using via.attribute;
using via.hid;
using via.behaviortree;
using app;

namespace app
{
    /// <summary>
    /// キャラクター移動クラス
    /// </summary>
    public class MoveCharacter : via.Behavior
    {
        /// <summary>
        /// Speeds in world units per second, scaled by stick deflection in parallelShift.
        /// </summary>
        public float MeterPerSec = 1.0f;
        public float MeterPerSecRun = 3.0f;

        // 足音_歩き
        public float NormalFootStepCnt = 1.0f;

        // 足音_Run
        public float RunFootStepCnt = 0.5f;

        /// <summary>
        /// ステートパラメータ
        /// </summary>
        public enum TEST_RE_STATE_PITCH
        {
            PITCH_DOWN,
            PITCH_NORMAL,
        }
        /// <summary>
        /// Written every update from the L2 state.
        /// </summary>
        public TEST_RE_STATE_PITCH StateParam = TEST_RE_STATE_PITCH.PITCH_NORMAL;

        /// <summary>
        /// Switch変更パラメータ
        /// </summary>
        public enum TEST_RE_SWITCH_MT
        {
            MT_CONCRETE,
            MT_SOIL,
        }
        public TEST_RE_SWITCH_MT SwitchParam = TEST_RE_SWITCH_MT.MT_SOIL;

        /// <summary>
        /// Counter stepped by rtpcParamControl, wrapping within 0–99.
        /// </summary>
        [DataMember()]
        private float Range;

        /// <summary>
        /// キャラクター動作中フラグ
        /// </summary>
        public bool IsCharacterNoneOperatable = false;

        public bool DebugString = false;    // デバック用文字列出力

        /// <summary>
        /// パラレル移動中
        /// </summary>
        private bool _isMove = false;

        /// <summary>
        /// Run状態
        /// </summary>
        private bool _speedUp = false;

        /// <summary>
        /// 息声呼び出し
        /// </summary>
        private bool _BreathCall = false;

        /// <summary>
        /// Run計算用
        /// </summary>
        private float _calcRunCnt = 0.0f;

        /// <summary>
        /// Seconds accumulated since the last footstep sound.
        /// </summary>
        private float _moveCnt = 0.0f;

        //============================
        public override void update()
        {
            // コマンド状態
            inputProc();

            // 再生中のSoundRTPCをRun時の加速を行う
            if (_speedUp)
            {
                rtpcParamControl();
            }

            // パラレル移動
            if (_isMove)
            {
                calcFootSetp();
            }

            if (!IsCharacterNoneOperatable)
            {
                parallelShift();
            }

        }

        //============================
        private void inputProc()
        {
            // HACK: RStickButton押し込み
            if (MergeDevice.getButtonDown(GamePadButton.R2))
            {
                // Each R2 press restarts running and re-arms the breath cue with a fresh timer.
                _speedUp = true;
                _BreathCall = false;
                _calcRunCnt = 0.0f;
            }
            // HACK: RStickButton押し込み解除
            else if (MergeDevice.getButtonUp(GamePadButton.R2) && _isMove)
            {
                // Release only ends running while moving; when standing still, parallelShift
                // already clears _speedUp.
                _speedUp = false;
            }

            // The two checks act as a held/not-held switch for StateParam.
            if (MergeDevice.getButton(GamePadButton.L2))
            {
                StateParam = TEST_RE_STATE_PITCH.PITCH_DOWN;
            }
            if (!MergeDevice.getButton(GamePadButton.L2))
            {
                StateParam = TEST_RE_STATE_PITCH.PITCH_NORMAL;
            }
        }

        //============================
        private void calcFootSetp()
        {
            // The step interval depends on run state: 0.5 s when running, 1.0 s when walking.
            _moveCnt += 1.0f * Application.ElapsedSecond;
            if (_speedUp)
            {
                callFootStep(RunFootStepCnt);
            }
            else
            {
                callFootStep(NormalFootStepCnt);
            }
        }

        //============================
        private void callFootStep(float count)
        {
            if (_moveCnt >= count)
            {
                // The counter restarts at zero, so any time past the interval is dropped.
                _moveCnt = 0.0f;

                WwiseContainerApp wcApp;
                wcApp = GameObject.getComponent<WwiseContainerApp>();
                if (wcApp != null)
                {
                    // Fires the fixed sound event used for footsteps, only if a WwiseContainerApp
                    // component is present.
                    wcApp.trigger(3187941014);
                }
                // SwitchParam alternates on every footstep, whether or not the sound fired.
                if (SwitchParam == TEST_RE_SWITCH_MT.MT_SOIL)
                {
                    SwitchParam = TEST_RE_SWITCH_MT.MT_CONCRETE;
                }
                else
                {
                    SwitchParam = TEST_RE_SWITCH_MT.MT_SOIL;
                }
            }
        }

        //============================
        private void rtpcParamControl()
        {
            _calcRunCnt += 1.0f * Application.ElapsedSecond;
            // After more than 1 s of running the breath cue fires once per R2 press. From then on
            // Range rises by 1 per call and wraps at 100, which is about every 1.67 s at 60 fps.
            if (_calcRunCnt > 1.0f)
            {
                if (!_BreathCall)
                {
                    WwiseContainerApp wcApp;
                    wcApp = GameObject.getComponent<WwiseContainerApp>();
                    if (wcApp != null)
                    {
                        wcApp.trigger(3798535087);
                        // The flag is set only when the component exists; without it the trigger
                        // is attempted again on each call.
                        _BreathCall = true;
                    }
                }

                Range += 1.0f;
                if (Range >= 100)
                {
                    Range = 0.0f;
                }
            }
        }

        //============================
        private void parallelShift()
        {
            // HACK: 方向取得は、正面ベクトルと右ベクトルがあればこのままで使用可能
            vec3 moveVec = GameObject.Transform.AxisZ * MergeDevice.getAxisRaw_L().y;
            // moveVec = AxisZ × stick.y + AxisX × (−stick.x).
            moveVec += GameObject.Transform.AxisX * (MergeDevice.getAxisRaw_L().x * -1);    // アーム回転が180°のため判定逆

            float tempValue = MeterPerSec;
            if (_speedUp)
            {
                tempValue = MeterPerSecRun;
            }
            // The step is speed × elapsed time; for example, full forward stick while walking at
            // 60 fps moves 1/60 unit per call.
            moveVec *= tempValue * Application.ElapsedSecond;

            GameObject.Transform.Position += moveVec;

            // A zero step marks the character as stopped and also ends running.
            if (vector.lengthSq(moveVec) > 0.0f)
            {
                _isMove = true;
            }
            else
            {
                _isMove = false;
                _speedUp = false;
            }
        }

    }
}
