/*
 * Fades float variables on this object's Mesh from a start rate to an end rate over a number of
 * frames, with one Updater for each configured Setting. setupUpdaters builds an Updater for each
 * Setting that has a non-blank variable name, and each Updater finds its material and variable
 * index pairs once. requestStart, by ID or by names, restarts the first matching Updater. update
 * polls SequenceController tracks for keyed IDs, then advances every Updater. All access to
 * Updaters goes through LockObj, and Monitor locks are reentrant, so requestStart can take LockObj
 * again when update calls it on the same thread.
 */
using via;
using via.attribute;
using System.Collections.Generic;
using app;
using System;
using System.Threading;

namespace app {
// シーケンサを使用して任意のマテリアル変数を操作する
public class MaterialRateController : DoomsBehavior
{
    /// <summary>
    /// When true and this GameObject has no SequenceController of its own, doStart searches the
    /// parents for one.
    /// </summary>
    [DataMember]
    bool IsUseSequenceInParent;

    [DataMember]
    List<Setting> TargetSettings = new List<Setting>();

    /// <summary>
    /// Built from TargetSettings in doStart, skipping settings with blank variable names, so its
    /// count can be smaller than TargetSettings.Count.
    /// </summary>
    List<Updater> Updaters = new List<Updater>();

    //シーケンサから操作するための情報
    VFXMaterialRateTrack TrackObj = new VFXMaterialRateTrack();
    SequenceController SeqController;

    object LockObj = new object();

    /// <summary>
    /// Only the first updater with a matching ID is restarted because of the break; other updaters
    /// with the same ID are left untouched, and an unknown ID does nothing.
    /// </summary>
    public void requestStart(uint id)
    {
        bool lockTaken = false;

        try
        {
            //マルチスレッドによる不安定な挙動を防ぐ
            Monitor.Enter(LockObj, ref lockTaken);

            foreach (var updater in Updaters)
            {
                if (updater.isTarget(id))
                {
                    updater.start();
                    break;
                }
            }
        }
        finally
        {
            if (lockTaken)
                Monitor.Exit(LockObj);
        }
    }

    /// <summary>
    /// A null material name matches only updaters whose configured material name is blank (see
    /// Updater.isTarget).
    /// </summary>
    public void requestStart(string variableName)
    {
        requestStart(null, variableName);
    }

    public void requestStart(string materialName, string variableName)
    {
        // No updater has a blank variable name, because setupUpdaters skips those settings, so
        // this returns before taking the lock.
        if (string.IsNullOrWhiteSpace(variableName))
        {
            return;
        }

        bool lockTaken = false;

        try
        {
            //マルチスレッドによる不安定な挙動を防ぐ
            Monitor.Enter(LockObj, ref lockTaken);

            foreach (var updater in Updaters)
            {
                if (updater.isTarget(materialName, variableName))
                {
                    updater.start();
                    break;
                }
            }
        }
        finally
        {
            if (lockTaken)
                Monitor.Exit(LockObj);
        }
    }

    /// <summary>
    /// setupUpdaters runs before the sequencer lookup so that update has a populated list to
    /// iterate.
    /// </summary>
    protected override void doStart()
    {
        setupUpdaters();

        SeqController = GameObject.getComponent<SequenceController>();

        //自分になければ親を参照する
        if (SeqController == null && IsUseSequenceInParent)
        {
            SeqController = Util.getComponentInParents<SequenceController>(GameObject);
        }
    }

    /// <summary>
    /// Sequencer requests are applied before the updater pass inside the same locked section. An
    /// updater restarted by a track therefore writes its rate in this same frame, without checking
    /// for timer expiry.
    /// </summary>
    public override void update()
    {
        bool lockTaken = false;

        try
        {
            //マルチスレッドによる不安定な挙動を防ぐ
            Monitor.Enter(LockObj, ref lockTaken);

            if (SeqController != null)
            {
                SeqController.foreachTrackObjAtAllLayers(TrackObj, (obj) =>
                {
                    // -1 is the unkeyed default set in onInitialize, so the cast to uint below
                    // only sees non-negative IDs; tracks with zero weight are ignored.
                    if (obj.Weight <= 0 || obj.ID < 0)
                    {
                        return;
                    }

                    requestStart((uint)obj.ID);
                });

            }

            // アップデータの回転
            foreach (var updater in Updaters)
            {
                updater.update();
            }
        }
        finally
        {
            if (lockTaken)
                Monitor.Exit(LockObj);
        }
    }

    void setupUpdaters()
    {
        // Equal counts are treated as already built; if any setting has a blank name the counts
        // differ, so a later call clears and rebuilds the list.
        if (TargetSettings.Count == Updaters.Count)
        {
            return; // セッティングの数と、Updaterの数が同じならばすでに初期化済み
        }

        Updaters.Clear();

        foreach(var setting in TargetSettings)
        {
            if (string.IsNullOrWhiteSpace(setting.variableName))
            {
                continue;
            }
            var updater = new Updater(GameObject, setting);
            Updaters.Add(updater);
        }
    }

    //シーケンサの操作情報
    class VFXMaterialRateTrack : SequenceController.TrackObject
    {
        /// <summary>
        /// Keyed from the sequencer; -1 means no request this frame.
        /// </summary>
        [via.attribute.Keyable]
        public int ID = -1;

        protected override void onInitialize()
        {
            ID = -1;
        }
    }

    /// <summary>
    /// The inspector labels each list entry with displayName.
    /// </summary>
    [via.attribute.DynamicDisplayName("displayName")]
    class Setting
    {
        [DataMember]
        string Comment = "";

        [DataMember]
        string MaterialName = "";
        [DataMember]
        string VariableName = "";
        [DataMember]
        uint ID = 0;
        [DataMember]
        float StartRate = 1.0f;
        [DataMember]
        float EndRate = 0.1f;
        /// <summary>
        /// Counted in frames; Updater passes it to TinyTimer.setFromFrame.
        /// </summary>
        [DataMember]
        float DurationFrame = 36000;

        public string materialName
        {
            get
            {
                return MaterialName;
            }
        }

        public string variableName
        {
            get 
            {
                return VariableName;
            }
        }

        public uint id
        {
            get
            {
                return ID;
            }
        }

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

        [via.attribute.IgnoreDataMember, via.attribute.Browsable(false)]
        public string displayName
        {
            get
            {
                // Example: ID 2, no comment, material "Body" and variable "Rate" give "[2] Body :
                // Rate"; a non-blank Comment replaces the names.
                var str = $"[{ID}] ";

                if (string.IsNullOrWhiteSpace(Comment))
                {
                    str += MaterialName + " : " + VariableName;
                }
                else
                {
                    str += Comment;
                }

                return str;
            }
        }
    }

    /// <summary>
    /// Holds one Setting's fade: the index pairs found once at construction and a timer. start arms
    /// it, and update writes the interpolated rate each frame until the timer reports completion.
    /// </summary>
    class Updater
    {
        Setting TargetSetting;

        string MaterialName;
        string VariableName;
        uint ID;
        via.render.Mesh Mesh;
        /// <summary>
        /// One entry per matching material, holding the first variable index in that material with
        /// the configured name.
        /// </summary>
        List<Index> IndexList = new List<Index>();

        TinyTimer Timer = new TinyTimer();
        /// <summary>
        /// IsRequestStart marks the frame in which start was called, so that frame's update skips
        /// the expiry check; IsEnable stays true until the timer reports completion.
        /// </summary>
        bool IsRequestStart;
        bool IsEnable;

        class Index
        {
            public uint Material;
            public uint Variable;

            public Index(uint material, uint variable)
            {
                Material = material;
                Variable = variable;
            }
        }

        /// <summary>
        /// setupVariable dereferences Mesh straight away, so the GameObject needs a Mesh component
        /// when the Updater is constructed.
        /// </summary>
        public Updater(via.GameObject go, Setting setting)
        {
            TargetSetting = setting;
            Mesh = go.getComponent<via.render.Mesh>();
            setupVariable();
        }

        public void start()
        {
            // Calling start again while a fade runs re-sets the timer to count up over the
            // setting's duration in frames.
            Timer.setFromFrame(TargetSetting.durationFrame, false, TinyTimer.Mode.Up);
            IsRequestStart = true;
            IsEnable = true;
        }

        public void update()
        {
            if (!IsEnable)
            {
                return;
            }

            // On the frame the timer completes, IsEnable is cleared but updateRate still runs
            // once, so the last write uses the timer's final ratio.
            if (!IsRequestStart && Timer.checkUpdate(false))
            {
                IsEnable = false;
            }

            updateRate();

            IsRequestStart = false;
        }

        public bool isTarget(uint id)
        {
            return ID == id;
        }

        public bool isTarget(string materialName, string variableName)
        {
            // A blank requested material matches only updaters whose own material name is blank; a
            // non-blank one needs an exact match, and then the variable names must be equal.
            if (string.IsNullOrWhiteSpace(materialName))
            {
                //切り替え先が未設定の時無条件では切り替え不正解
                if (!string.IsNullOrWhiteSpace(MaterialName))
                {
                    return false;
                }
            }
            else if (MaterialName != materialName)    // 文字が異なれば切り替えるべきでない
            {
                return false;
            }

            return VariableName == variableName;
        }

        void setupVariable()
        {
            // The rescan is skipped when the name was already searched; on the first call
            // VariableName is still null, so a non-blank setting name always triggers the scan.
            if (TargetSetting.variableName == VariableName)
            {
                //すでに検索済みである
                return;
            }

            //検索対象を変更
            MaterialName = TargetSetting.materialName;
            VariableName = TargetSetting.variableName;
            ID = TargetSetting.id;

            //メッシュのマテリアルをすべて走査
            var materialNum = Mesh.MaterialNames.Count;
            for (uint i = 0; i < materialNum; ++i)
            {
                //マテリアル名が一致するか
                //切り替え先未設定の時は検索しない
                if ((!string.IsNullOrWhiteSpace(MaterialName)) && Mesh.MaterialNames[(int)i] != MaterialName)
                {
                    continue;
                }

                var variableNum = Mesh.getMaterialVariableNum(i);
                for (uint j = 0; j < variableNum; ++j)
                {
                    //マテリアル内の変数名が一致するか
                    if (Mesh.getMaterialVariableName(i, j) != VariableName)
                    {
                        continue;
                    }
                    IndexList.Add(new Index(i, j));
                    // Only the first matching variable in each material is recorded.
                    break;
                }
            }
        }

        void updateRate()
        {
            // With startRate 1.0, endRate 0.1 and a timer ratio of 0.5, rate is 0.55, and that
            // value is written to every recorded index.
            var rate = math.lerp(TargetSetting.startRate, TargetSetting.endRate, Timer.timerRatio);
            foreach (var index in IndexList)
            {
                Mesh.setMaterialFloat(index.Material, index.Variable, rate);
            }
        }
    }
}
}
