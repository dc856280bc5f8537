/*
 * Fades one named float variable across every material of a mesh. A MaterialIndexGetter on the
 * GameObject, created if absent, maps each material to that variable's index. setup registers the
 * name for each material and builds the index list, start stores the begin and end values and arms
 * a timer in seconds, and update advances the timer and writes the interpolated value.
 */
using via;
using System.Collections.Generic;

namespace app {
// UI用に使いやすくしたMaterialIndexGetterで任意のマテリアル変数を操作する
public class MaterialRateUpdater
{
    /// <summary>
    /// Null if both the lookup and the creation fail, in which case update does nothing.
    /// </summary>
    MaterialIndexGetter IndexGetter;
    List<uint> TargetIndexList = new List<uint>();
    TinyTimer Timer = new TinyTimer();
    float Begin;
    float End;
    bool IsRequestStart;
    bool IsEnable;

    public void setup(via.GameObject go, string valiablesName)
    {
        IndexGetter = go.getComponent<MaterialIndexGetter>();
        if (IndexGetter == null)
        {
            IndexGetter = go.createComponent<MaterialIndexGetter>();
        }

        if (IndexGetter != null)
        {
            //モデルのマテリアル数だけ設定を呼ぶ
            for (uint i = 0; i < IndexGetter.MeshRef.MaterialNum; ++i)
            {
                // One target index per material, so updateRate can index TargetIndexList by
                // material number.
                TargetIndexList.Add(IndexGetter.inputTargetName(i, valiablesName));
            }
            IndexGetter.setIndexList();
        }
    }

    public void start(float begin, float end, float sec)
    {
        Begin = begin;
        End = end;
        Timer.set(sec, false, TinyTimer.Mode.Up);
        IsRequestStart = true;
        IsEnable = true;
    }

    public void update()
    {
        if (IndexGetter == null)
        {
            return;
        }

        if (!IsEnable)
        {
            return;
        }

        // On the frame start was called, the timer is not advanced, so the first write uses the
        // freshly set timer.
        if (!IsRequestStart)
        {
            Timer.update();
        }

        updateRate();

        IsRequestStart = false;
    }

    void updateRate()
    {
        // With begin 1.0, end 0.1 and a ratio of 0.5, rate is 0.55.
        var rate = Timer.timerRatio * (End - Begin) + Begin;
        for (uint i = 0; i < IndexGetter.MeshRef.MaterialNum; ++i)
        {
            //対象の変数が見つかった場合、渡された値で更新
            var variable = IndexGetter.getVariableIndex((int)TargetIndexList[(int)i]);
            // Materials without the variable give null and are left unchanged.
            if (variable != null)
            {
                IndexGetter.MeshRef.setMaterialFloat(i, variable.Value, rate);
            }
        }
    }
}
}
