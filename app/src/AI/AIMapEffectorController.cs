/*
 * Wraps the AIMapEffector on the same object: it forwards enabled state, attributes and map names
 * to it, and creates or deletes extra links to another controller's effector. setEnabled and
 * setAttribute clear the effector's Fixed flag at once and remember whether fixing was requested.
 * lateUpdate then sets Fixed back to true. Link creation and deletion each run under one lock and
 * read their options from the query object.
 */
using via;
using via.navigation;

namespace app.AI {
public class AIMapEffectorController : DoomsBehavior
{
    private  AIMapEffector AIMapEffector;
    private  bool IsFixed;
    private  object LockQueryProcess = new object();

    /// <summary>
    /// Fixed is cleared at once; lateUpdate sets it true again when isFixed was passed.
    /// </summary>
    public  void setEnabled(bool enabled, bool isFixed = false) {
        if (this.AIMapEffector != null) {
            this.AIMapEffector.Enabled = enabled;
            this.AIMapEffector.Fixed   = false;
            this.IsFixed               = isFixed;
        }
    }

    public  void setAttribute(string attrName, bool enabled, bool isFixed) {
        if (this.AIMapEffector != null) {
            this.AIMapEffector.setAttribute(attrName, enabled);
            this.AIMapEffector.Fixed = false;
            this.IsFixed             = isFixed;
        }
    }

    public void addMapName(string mapName) {
        if (this.AIMapEffector != null) {
            // Names already present are not added twice.
            if (this.AIMapEffector.MapNames.Contains(mapName) == false) this.AIMapEffector.MapNames.Add(mapName);
        }
    }

    public void addMapNames(string[] mapNames) {
        foreach (string name in mapNames) {
            this.addMapName(name);
        }
    }

    public void removeMapName(string mapName) {
        if (this.AIMapEffector != null) {
            this.AIMapEffector.MapNames.Remove(mapName);
        }
    }

    public void removeMapNames(string[] mapNames) {
        foreach (string name in mapNames) {
            this.removeMapName(name);
        }
    }

    protected override void doAwake()
    {
        base.doAwake();

        this.AIMapEffector = this.GameObject.getComponent<AIMapEffector>();

        // A fixed list of map names is registered at awake.
        this.addMapNames(new string[] {"c01_AIMap", "c03_AIMap", "c03_4_AIMap", "c03_GreenHouseMap", "c04_1_AIMap", "c04_2_AIMap", "ff030_AIMap"});
    }

    public override void lateUpdate() {
        base.lateUpdate();

        // Fixed is reapplied only while it is false, that is, after setEnabled or setAttribute
        // cleared it.
        if (this.AIMapEffector != null && this.IsFixed == true && this.AIMapEffector.Fixed == false) {
            this.AIMapEffector.Fixed = true;
        }
    }

    /*
     * [説明]新規リンクの確立をリクエストする
     * [@param1]AIMap上にエフェクターがある対象のエッジ(ポリゴンは問わない)
     * [@return] true:リンクの確立に成功した false:リンクの確立に失敗、もしくは終了条件を満たしていなかった
     */
    public  bool requestCreateExtraLink(QueryCreateExtraLink query) {
        // A query that is invalid, or whose checkUpdateTryCount() reports true, returns false
        // without an attempt. Otherwise the presence of a filter set and the one-way flag choose
        // among four createExtraLinkTo calls.
        lock (this.LockQueryProcess) {
            if (query.IsValid     == false) return false;
            if (query.checkUpdateTryCount() == true) return false;

            if (query.FilterSet == null) {
                if (query.IsOneWay == false) {
                    return this.AIMapEffector.createExtraLinkTo(query.TargetController.AIMapEffector);
                }
                else {
                    return this.AIMapEffector.createExtraLinkTo(query.TargetController.AIMapEffector, true);
                }
            }
            else {
                if (query.IsOneWay == false) {
                    return this.AIMapEffector.createExtraLinkToWithAttribute(query.TargetController.AIMapEffector, query.FilterSet);
                }
                else {
                    return this.AIMapEffector.createExtraLinkToWithAttribute(query.TargetController.AIMapEffector, query.FilterSet, true);
                }
            }
        }
    }

    public  bool deleteExtraLink(AIMapEffectorController targetController) {
        lock (this.LockQueryProcess) {
            if (targetController == null) return false;

            // Removes the link from this effector toward the target's effector; any non-null
            // target yields true.
            this.AIMapEffector.deleteExtraLink(targetController.AIMapEffector);

            return true;
        }
    }
}
}
