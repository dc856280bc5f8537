using via;
using via.attribute;
using System;

namespace app {

//ブレンド比率を使用してフェードさせるためのコンポーネント
internal class MaterialBloodRateController : DoomsBehavior
{
    /// <summary>
    /// Fade parameters for the Blood updater; requestStart uses this setting for every type other
    /// than Risotto.
    /// </summary>
    [DataMember]
    Setting BloodSetting = new Setting();
    [DataMember]
    Setting RisottoSetting = new Setting();

    /// <summary>
    /// One updater per BloodType value, indexed by the enum's integer value; doAwake creates them
    /// and doStart binds them to material variables, so requestStart and update need both to have
    /// run first.
    /// </summary>
    MaterialRateUpdater[] Updaters;

    //シーケンサから操作するための情報
    VFXMaterialBloodRateTrack TrackObj = new VFXMaterialBloodRateTrack();
    SequenceController SeqController;
    
    /// <summary>
    /// Material variable names indexed by BloodType, so the entry order must match the enum's
    /// declaration order because doStart uses (int)type as the index here.
    /// </summary>
    private static readonly string[] ValiableNames = new string[]
    {
        "Blood_Rate",
        "Risotto_Rate",
    };

    /// <summary>
    /// Cached once; the updater array length in doAwake and the loops in doStart and update all
    /// come from this array.
    /// </summary>
    private static readonly Array EnumValues = Enum.GetValues(typeof(BloodType));
    
    public enum BloodType
    {
        Blood,
        Risotto,
    }

    /// <summary>
    /// Restarts the fade for the type from startRate, converting frames to seconds by dividing by
    /// 60, so the default 36000 frames gives a 600 second fade.
    /// </summary>
    public void requestStart(BloodType type)
    {
        var setting = BloodSetting;
        if (type == BloodType.Risotto)
        {
            setting = RisottoSetting;
        }
        Updaters[(int)type].start(setting.startRate, setting.endRate, setting.durationFrame / 60f);
    }

    protected override void doAwake()
    {
        base.doAwake();

        //Updater初期化
        Updaters = new MaterialRateUpdater[EnumValues.Length];
        for (int i = 0; i < Updaters.Length; ++i)
        {
            Updaters[i] = new MaterialRateUpdater();
        }
    }

    protected override void doStart()
    {
        base.doStart();

        // Binding happens in doStart, after doAwake has filled the array, because setup reads
        // components on the GameObject.
        foreach (BloodType type in EnumValues)
        {
            Updaters[(int)type].setup(GameObject, ValiableNames[(int)type]);
        }

        var go = GameObject;

        //武器の場合、持ち主のシーケンスコントローラーを参照する
        {
            // A weapon uses its equipOwner's SequenceController; if equipOwner is null,
            // SeqController stays null and no sequencer requests are polled.
            var weapon = go.getComponent<Weapon>();
            if (weapon != null)
            {
                go = weapon.equipOwner;
            }
        }

        if (go != null)
        {
            SeqController = go.getComponent<SequenceController>();
        }
    }

    public override void update()
    {
        foreach (BloodType type in EnumValues)
        {
            Updaters[(int)type].update();
        }

        if (SeqController != null)
        {
            SeqController.foreachTrackObjAtAllLayers(TrackObj, (obj) => 
            {
                // Only tracks with positive weight act, and Blood wins when both flags are true. A
                // flag that stays keyed true calls requestStart every frame, which keeps
                // restarting that fade.
                if (obj.Weight > 0)
                {
                    if (obj.RequestBlood)
                    {
                        requestStart(BloodType.Blood);
                    }
                    else if (obj.RequestRisotto)
                    {
                        requestStart(BloodType.Risotto);
                    }
                }
            });
        }
    }

    //シーケンサの操作情報
    class VFXMaterialBloodRateTrack : SequenceController.TrackObject
    {
        [via.attribute.Keyable]
        public bool RequestBlood;
        [via.attribute.Keyable]
        public bool RequestRisotto;

        /// <summary>
        /// Resetting both flags means an unkeyed track requests nothing.
        /// </summary>
        protected override void onInitialize()
        {
            RequestBlood = false;
            RequestRisotto = false;
        }
    }

    private class Setting
    {
        [DataMember]
        float StartRate = 1.0f;
        [DataMember]
        float EndRate = 0.1f;
        /// <summary>
        /// Counted in frames; requestStart divides it by 60 before passing it on.
        /// </summary>
        [DataMember]
        float DurationFrame = 36000;

        public float startRate
        {
            get
            {
                return StartRate;
            }
        }

        public float endRate
        {
            get
            {
                return EndRate;
            }
        }

        public float durationFrame
        {
            get
            {
                return DurationFrame;
            }
        }
    }
}
}
