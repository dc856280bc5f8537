/*
 * Acts as one end of a dynamic extra link, holding at most one pending creation query and a
 * reference to the linked partner. createExtraLink uses the link type and the IDs of the two ends
 * to choose which end issues the query. Each update retries that query through the effector
 * controller. On success it raises SuccessHandler and makes both ends point to each other, and on
 * invalidation it raises FailedHandler; deleteExtraLink cancels any pending query and removes the
 * link.
 */
using via;
using via.attribute;
using via.navigation;

namespace app.AI {
[UpdateOrder(0)]
public class AIMapDynamicExtraLinkTarget : DoomsUpdater
{
    [DataMember]
    private  DynamicExtraLinkTargetID ID;

    private  AIMapEffectorController AIMapEffectorController;
    /// <summary>
    /// Partner end of an established link; after success both ends refer to each other.
    /// </summary>
    private  AIMapDynamicExtraLinkTarget ExtraLinkTarget;
    /// <summary>
    /// At most one pending query; while it is set, new createExtraLink calls are ignored.
    /// </summary>
    private  QueryTargetCreateExtaLink MyQuery;

    private  object LockObj = new object();

    public  System.Action<AIMapDynamicExtraLinkTarget> SuccessHandler;
    public  System.Action<AIMapDynamicExtraLinkTarget> FailedHandler;

    protected override void doAwake()
    {
        base.doAwake();

        this.AIMapEffectorController = this.GameObject.getComponent<AIMapEffectorController>();

        // These logging subscribers run before any handlers the controller adds later.
        this.SuccessHandler += (target) => { debug.infoLine(this.ToString() + ":query success"); };
        this.FailedHandler  += (target) => { debug.infoLine(this.ToString() + ":query failed");  };
    }

    protected override void doUpdate()
    {
        base.doUpdate();

        // Calling with no argument retries the pending query.
        this.updateQuery();
    }

    internal void createExtraLink(AIMapDynamicExtraLinkTarget target, ExtraLinkType linkType, FilterSet filterSet = null) {
        lock (this.LockObj) {
            // Requests are dropped silently when the target has no effector controller, both ends
            // share one ID, or a query is already pending.
            if (target.AIMapEffectorController == null) return;
            if (target.ID == this.ID)                   return;
            if (this.MyQuery != null)                   return;

            switch (linkType) {
            case ExtraLinkType.TwoWay:
                this.requestCreateExtraLink(target, filterSet, false);
                break;
            case ExtraLinkType.OneWay_AtoB:
                // Example: A.createExtraLink(B, OneWay_BtoA), with A's ID A and B's ID B, forwards
                // to B.createOneWayExtraLink(A, B); the IDs then match, so B issues a one-way
                // query toward A.
                this.createOneWayExtraLink(target, DynamicExtraLinkTargetID.A, filterSet);
                break;
            case ExtraLinkType.OneWay_BtoA:
                this.createOneWayExtraLink(target, DynamicExtraLinkTargetID.B, filterSet);
                break;
            }
        }
    }

    internal bool deleteExtraLink() {
        lock (this.LockObj) {
            // A pending query is cancelled first; the result is false when no partner is linked.
            if (this.MyQuery != null) this.deleteQuery();

            if (this.requestDeleteExtraLink() == true) {
                // The partner's back-reference is cleared only if it still points here.
                if (this.ExtraLinkTarget.ExtraLinkTarget == this) this.ExtraLinkTarget.ExtraLinkTarget = null;
                this.ExtraLinkTarget = null;

                return true;
            }
        }

        return false;
    }

    private  void createOneWayExtraLink(AIMapDynamicExtraLinkTarget target, DynamicExtraLinkTargetID ownerID, FilterSet filterSet = null) {
        if (this.ID == ownerID) {
            this.requestCreateExtraLink(target, filterSet, true);
        }
        else {
            target.createOneWayExtraLink(this, ownerID, filterSet);
        }
    }

    private  void requestCreateExtraLink(AIMapDynamicExtraLinkTarget target, FilterSet filterSet = null, bool isOneWay = false) {
        // A query is not started if either end is already linked.
        if (this.ExtraLinkTarget        != null) return;
        if (target.ExtraLinkTarget      != null) return;

        this.updateQuery(new QueryTargetCreateExtaLink(
            QueryTargetCreateExtaLink.Type.Create, target.AIMapEffectorController, filterSet, isOneWay, target
        ));
    }

    private  void updateQuery(QueryTargetCreateExtaLink query = null) {
        lock (this.LockObj) {
            // A new query replaces any pending one, which is deleted.
            if (query != null) {
                if (this.MyQuery != null) this.MyQuery.delete();
                this.MyQuery = query;
            }
            if (this.MyQuery == null) {
                this.Enabled = false;
                return;
            }

            // Example: if the query is valid but the controller returns false and the query stays
            // valid, it is kept and retried next update; if it has become invalid, the failed
            // handler runs and the query is deleted.
            if (this.MyQuery.IsValid == true) {
                if (this.AIMapEffectorController.requestCreateExtraLink(this.MyQuery) == true) {
                    // The success handler runs before the partner links are set, still under this
                    // lock.
                    if (this.SuccessHandler != null) this.SuccessHandler(this);
                    this.ExtraLinkTarget = this.MyQuery.DynamicExtraLinkTarget;
                    if (this.ExtraLinkTarget != null) this.ExtraLinkTarget.ExtraLinkTarget = this;
                    this.deleteQuery();
                }
                else if (this.MyQuery.IsValid == false) {
                    if (this.FailedHandler != null) this.FailedHandler(this);
                    this.deleteQuery();
                }
            }
            else {
                if (this.FailedHandler != null) this.FailedHandler(this);
                this.deleteQuery();
            }

            // Enabled tracks whether a query remains pending.
            this.Enabled = !(this.MyQuery == null);
        }
    }

    private  bool requestDeleteExtraLink() {
        if (this.ExtraLinkTarget == null) {
            debug.infoLine("this.ExtraLinkTarget is null");
            return false;
        }

        this.AIMapEffectorController.deleteExtraLink(this.ExtraLinkTarget.AIMapEffectorController);

        return true;
    }

    private  void deleteQuery() {
        lock (this.LockObj) {
            // Callers check that MyQuery is set before calling this.
            this.MyQuery.delete();
            this.MyQuery = null;
        }
    }
}
}
