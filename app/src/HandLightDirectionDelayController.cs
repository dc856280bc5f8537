/*
 * Aims this object at a point ahead of the parent camera and lets the aim trail the camera's own
 * point with a lag. doStart finds the camera among the parents and takes the PlayerCamera and
 * SequenceController from the player. doStartNext seeds the trailing point. Each doLateUpdate then
 * either aims straight at the camera's point when VrManager reports stereo mode, or runs delay(),
 * which moves the trailing point at a rate chosen by a three-state machine.
 */
using via;
using via.attribute;
using app;
using app.vr;

namespace app
{
[MenuCategoryAttribute("Behavior/Weapons")]
[UpdateOrderAttribute(120)]
/// <summary>
/// カメラの向きに対して遅延して追従を行うコンポーネント
/// </summary>
public class HandLightDirectionDelayController : DoomsUpdater
{
    /// <summary>
    /// モーションシーケンスからのキャンセルトラックの情報
    /// </summary>
    private SequenceTrackObject.PlayerHandLightDirectionalDelayCanceller _CancellerTrack = new SequenceTrackObject.PlayerHandLightDirectionalDelayCanceller();

    /// <summary>
    /// カメラ
    /// </summary>
    private Camera _Camera;

    /// <summary>
    /// プレイヤーカメラ
    /// </summary>
    private PlayerCamera _PlayerCamera;

    /// <summary>
    /// プレイヤーのシーケンスコントローラー
    /// </summary>
    private SequenceController _PlayerSequenceController;

    /// <summary>
    /// 遅延して追跡する動作の状態
    /// </summary>
    private enum FollowState
    {
        /// <summary>
        /// 待機中
        /// </summary>
        Wait = 0,

        /// <summary>
        /// ゆっくり追跡中
        /// </summary>
        FollowSlow,

        /// <summary>
        /// すぐに追跡中
        /// </summary>
        FollowFast,
    }

    /// <summary>
    /// 前回追跡した注視点位置
    /// </summary>
    private vec3 _FollowLookPos = vec3.Zero;

    /// <summary>
    /// 遅延して位置追跡を開始する注視点との距離
    /// </summary>
    [DescriptionAttribute("遅延して位置追跡を開始する注視点との距離"), DataMemberAttribute]
    private float _FollowFastLimitDistance = 0.5f;
    
    /// <summary>
    /// モーションシーケンスからの遅延処理キャンセルの有効/無効
    /// </summary>
    [DataMemberAttribute, DescriptionAttribute("モーションシーケンスからの遅延処理キャンセルの有効/無効")]
    private bool _DelayCancellerEnable = true;
    
    /// <summary>
    /// 追跡状態
    /// </summary>
    private FollowState _FollowState;

    /// <summary>
    /// 追跡スピード（遅/近)
    /// </summary>
    [DataMemberAttribute, DescriptionAttribute("追跡スピード（遅/近)")]
    private float _FollowSlowSpeedCoef = 0.5f;
    
    /// <summary>
    /// 追跡スピード（速/遠)
    /// </summary>
    [DescriptionAttribute("追跡スピード（速/遠)"), DataMemberAttribute]
    private float _FollowFastSpeedCoef = 0.5f;
    
    /// <summary>
    /// カメラの揺れパラメータをライトに反映する割合
    /// </summary>
    [DescriptionAttribute("カメラの揺れパラメータをライトに反映する割合"), DataMemberAttribute]
    private float _CameraShakeFollowRate;

    /// <summary>
    /// 初期化。
    /// 
    /// 生成時に一回だけ起動する初期化処理をこちらに記載します。
    /// </summary>
    protected override void doAwake()
    {
        base.doAwake();
    }

    /// <summary>
    /// 開始。
    /// 
    /// アタッチ時に起動される処理をこちらに記載します。
    /// </summary>
    protected override void doStart()
    {
        base.doStart();

        _Camera = Util.getComponentInParent<Camera>(GameObject);

        GameObject playerGo = ObjectManager.Instance.getPlayer();
        // Without a player object both references stay null, and delay() then skips the canceller
        // check and the shake.
        if (playerGo) {
            _PlayerCamera           = playerGo.getComponent<PlayerCamera>();
            _PlayerSequenceController = playerGo.getComponent<SequenceController>();
        }
    }

    /// <summary>
    /// 開始(連鎖)。
    /// 
    /// 自身のアップデートの前に動作したいことを記載する。
    /// </summary>
    protected override void doStartNext()
    {
        base.doStartNext();

        // Seeding with the camera's current point keeps the first delay() from starting at
        // vec3.Zero, which would switch straight to FollowFast and sweep the aim in from the
        // origin.
        _FollowLookPos = getLookPos(_Camera);
    }

    /// <summary>
    /// 遅延追跡を行う
    /// </summary>
    protected override void doLateUpdate()
    {
        base.doLateUpdate();

        if (VrManager.IsStereoModeWithInstanceCheck) {
            // Stereo mode bypasses the lag, shake and canceller entirely and leaves _FollowLookPos
            // untouched.
            GameObject.Transform.lookAt(getLookPos(_Camera), _Camera.GameObject.Transform.AxisY);
            return;
        }

        delay();
    }

    /// <summary>
    /// 遅延処理
    /// </summary>
    private void delay()
    {
        if (_DelayCancellerEnable && _PlayerSequenceController) {
            bool delayCancel = false;
            // delayCancel ends up as the IsValid of the last track the callback visits. When it is
            // true the method returns before lookAt, so the transform keeps last frame's rotation
            // and _FollowLookPos does not advance.
            _PlayerSequenceController.foreachTrackObj(1, _CancellerTrack, track => {
                delayCancel = track.IsValid;
            });

            if (delayCancel) {
                return;
            }
        }

        vec3 shake = vec3.Zero;
        if (_PlayerCamera) {
            var shakeParam = _PlayerCamera.ShakeParam;
            if (!shakeParam.KeepTarget) {
                shake = shakeParam.Shake;
            }
        }

        vec3 lookPos  = getLookPos(_Camera);
             // _CameraShakeFollowRate defaults to 0, so shake moves the aim only once that rate is
             // set. While KeepTarget is set, no shake is added at all.
             lookPos += (shake * _CameraShakeFollowRate);

        float distance = vector.distance(lookPos, _FollowLookPos);
        // Any gap of at least _FollowFastLimitDistance gives FollowFast, which holds until the gap
        // falls under 0.001. From Wait, a gap of 0.001 or more gives FollowSlow. E.g. with the 0.5
        // default, a 0.2 gap from Wait gives FollowSlow, and a later 0.6 gap gives FollowFast.
        if (_FollowState != FollowState.FollowFast && distance >= _FollowFastLimitDistance) {
            _FollowState = FollowState.FollowFast;
        } else if (_FollowState == FollowState.Wait && distance >= 0.001f) {
            _FollowState = FollowState.FollowSlow;
        }
        else if (distance < 0.001f) {
            _FollowState = FollowState.Wait;
        }

        if (_FollowState != FollowState.Wait) {
            float coef = (_FollowState == FollowState.FollowSlow) ? _FollowSlowSpeedCoef : _FollowFastSpeedCoef;
            // The lerp factor is speed times frame time, so each frame closes a fixed share of the
            // gap: a speed of 0.5 at 1/60 s closes about 0.0083 of the remaining distance.
            _FollowLookPos = vector.lerp(_FollowLookPos, lookPos, coef * via.Application.DeltaTime);
        } else {
            _FollowLookPos = lookPos;
        }

        GameObject.Transform.lookAt(_FollowLookPos, _Camera.GameObject.Transform.AxisY);
    }

    /// <summary>
    /// 注視点を求める
    /// </summary>
    /// <param name="camera"></param>
    /// <returns></returns>
    private vec3 getLookPos(Camera camera)
    {
        if (camera) {
            var transform = camera.GameObject.Transform;
            // The point lies LookAtDistance along the camera's negative Z axis from the camera's
            // position.
            return transform.Position - transform.AxisZ * camera.LookAtDistance;
        }
        return vec3.Zero;
    }
}
}
