/*
 * Drives the two rumble motors of the Pad1 device from a queue of timed requests. The request
 * methods only append a preset and a duration. In each late update, every queued request is
 * offered to requestUpdate, where priority picks the frame's motor powers; timers then count down
 * and expired requests are dropped. The chosen powers are then written to the device, or the
 * motors are stopped when nothing was queued, vibration is off in the options, or vibration has
 * run past the duration limit.
 */
using System.Collections.Generic;
using via;
using via.hid;
using via.attribute;

namespace app
{
  [MenuCategory("Behavior/System/")]
  [UpdateOrder(0)]
  public class VibrationManager : SingletonBehavior<VibrationManager>
  {
    /// <summary>
    /// 振動の振幅の設定値構造体
    /// </summary>
    public class MotorController
    {
      /// <summary>
      /// モーターの種類
      /// </summary>
      public GamePadMotor Motor;
      /// <summary>
      /// 設定値
      /// </summary>
      public float Power;

      public MotorController(GamePadMotor motorType)
      {
        Motor = motorType;
      }

      public void applyPower(GamePadDevice device)
      {
        device.setMotorPower(Motor, Power);
      }

      public void stopMotor(GamePadDevice device)
      {
        device.setMotorPower(Motor, 0f);
      }
    }

    /// <summary>
    /// Low drives the left asymmetric motor and High the right one; their Power fields hold the
    /// values chosen in the current frame and start at 0.
    /// </summary>
    private MotorController LowMotor = new MotorController(GamePadMotor.ASYMMETRIC_LEFT_1);

    private MotorController HighMotor = new MotorController(GamePadMotor.ASYMMETRIC_RIGHT_1);

    public static readonly VibrationParam PowerS = new VibrationParam(100, 0.4f, 0.4f);

    public static readonly VibrationParam PowerM = new VibrationParam(500, 0.7f, 0.7f);

    public static readonly VibrationParam PowerL = new VibrationParam(1000, 1f, 1f);

    /// <summary>
    /// Priority 10000 outranks every public preset, and with both powers at 0 it counts as a stop
    /// parameter, which resets the running-duration count when it wins.
    /// </summary>
    private static readonly VibrationParam PowerStop = new VibrationParam(10000, 0f, 0f);

    private int Priority;
    private bool IsEnable;
    private bool IsStopReq;
    private float VibDuration;

    /// <summary>
    /// Seconds of uninterrupted non-stop vibration after which the motors are forced off each
    /// frame; the count resets only on a frame with no requests or when a stop request wins.
    /// </summary>
    private static readonly float VibDurationLimit = 9f;

    private List<VibrationRequestParam> RequestList = new List<VibrationRequestParam>();

    private via.hid.GamePadDevice device
    {
      get;
      set;
    }

    public bool isOptionSettingVibrationOff { get; set; }

    public bool isOptionSettingVibrationValueChanged { get; set; }

    /// <summary>
    /// 振動を経過時間（time）の間リクエストします
    /// </summary>
    /// <param name="time"></param>
    public void requestVibrationS(float time = 0f)
    {
      // With the default time of 0, the request lasts one late update: it is applied once, its
      // timer drops to 0 or below, and it is removed.
      requestAdd(VibrationManager.PowerS, time);
    }

    public void requestVibrationM(float time = 0f)
    {
      requestAdd(VibrationManager.PowerM, time);
    }

    public void requestVibrationL(float time = 0f)
    {
      requestAdd(VibrationManager.PowerL, time);
    }

    public void requestStop()
    {
      requestAdd(VibrationManager.PowerStop, 0f);
    }

    protected override void doAwake()
    {
      clear();
      isOptionSettingVibrationOff = false;
      isOptionSettingVibrationValueChanged = false;

      PadManager.Instance.ChangeDeviceHandler += onChangeDeviceHandler;

      Pad pad = PadManager.Instance.getPad(PadManager.PadNo.Pad1);
      if (pad != null)
      {
        device = pad.getDevice();
      }
    }

    protected override void doOnDestroy()
    {
      if (device != null)
      {
        LowMotor.stopMotor(device);
        HighMotor.stopMotor(device);
      }
      if (PadManager.Instance != null)
      {
        PadManager.Instance.ChangeDeviceHandler -= onChangeDeviceHandler;
      }
      base.doOnDestroy();
    }

    /// <summary>
    /// Only a change on Pad1 matters; the old device is stopped first so it does not keep its last
    /// power once output moves to the new one.
    /// </summary>
    private void onChangeDeviceHandler(Pad pad)
    {
      if (pad.padNo == PadManager.PadNo.Pad1)
      {
        if (device != null)
        {
          LowMotor.stopMotor(device);
          HighMotor.stopMotor(device);
        }
        device = pad.getDevice();
      }
    }

    protected override void doLateUpdate()
    {
      base.doLateUpdate();

      // OFFの場合はStopをセットする 実際の停止は後続で行っています
      if (isOptionSettingVibrationOff && isOptionSettingVibrationValueChanged == false)
      {
        clear();
      }

      //requestupdateをよんで内部を更新する
      for (int i = 0, max = RequestList.Count; i < max; ++i)
      {
        requestUpdate(RequestList[i].VibrationParam);
        RequestList[i].Timer -= via.Application.ElapsedSecond;
      }
      RequestList.RemoveAll(req => req.Timer <= 0f);

      // IsEnable is true only if a request was accepted this frame and is cleared at the end of
      // this branch, so a frame with no queued requests falls to the stop branch.
      if (IsEnable)
      {
        if (IsStopReq)
        {
          VibDuration = 0f;
        }
        else
        {
          VibDuration += via.Application.ElapsedSecond;
        }

        if (device != null)
        {
          if (VibDurationLimit < VibDuration)
          {
            //ブラウザタブを開いたままにしていると、完了タイミングに
            //コールバック対象のエンティティが存在しないのでパッドハンドルが開放されずに、
            //長期間振動し続けるケース対策
            LowMotor.stopMotor(device);
            HighMotor.stopMotor(device);
          }
          else
          {
            if (isOptionSettingVibrationOff)
            {
              if (isOptionSettingVibrationValueChanged)
              {
                // ON/OFFを行き来していた場合は更新してクリアする
                LowMotor.applyPower(device);
                HighMotor.applyPower(device);
              }
            }
            else
            {
              LowMotor.applyPower(device);
              HighMotor.applyPower(device);
            }
          }
        }

        IsEnable = false;
      }
      else
      {
        //Stop時
        if (device != null)
        {
          LowMotor.stopMotor(device);
          HighMotor.stopMotor(device);
        }

        VibDuration = 0f;
        isOptionSettingVibrationValueChanged = false;
      }
    }

    private void requestAdd(VibrationParam vibParam, float time = 0f)
    {
      RequestList.Add(new VibrationRequestParam(vibParam, time));
    }

    private void requestUpdate(VibrationParam vibParam)
    {
      // IsEnable is false when each frame's loop starts, so the first request is always accepted
      // and later ones replace it unless their priority is lower.
      if (IsEnable && vibParam.Priority < Priority) return;

      IsEnable = true;
      Priority = vibParam.Priority;
      LowMotor.Power = vibParam.LowMotorPower;
      HighMotor.Power = vibParam.HighMotorPower;
      IsStopReq = vibParam.isStopParam;
    }

    private void clear()
    {
      RequestList.Clear();
    }
  }

  public class VibrationParam
  {
    public int Priority;

    [Slider(0.0, 1.0)]
    public float LowMotorPower;

    [Slider(0.0, 1.0)]
    public float HighMotorPower;

    public bool isStopParam
    {
      get
      {
        // With both powers in the 0 to 1 slider range, the sum is 0 only when both motors are at
        // 0.
        return LowMotorPower + HighMotorPower == 0;
      }
    }

    public VibrationParam()
    {
    }

    public VibrationParam(int priority, float low, float high)
    {
      Priority = priority;
      LowMotorPower = low;
      HighMotorPower = high;
    }
  }

  public class VibrationRequestParam
  {
    public VibrationParam VibrationParam;

    /// <summary>
    /// Remaining lifetime, reduced by ElapsedSecond in each late update; the request is removed
    /// once this reaches 0 or less.
    /// </summary>
    public float Timer;

    public VibrationRequestParam(VibrationParam vibParam, float time)
    {
      this.VibrationParam = vibParam;
      this.Timer = time;
    }
  }
}
