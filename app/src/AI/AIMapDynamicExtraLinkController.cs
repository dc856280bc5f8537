/*
 * Joins two target objects, referenced as Target A and Target B, with a dynamic navigation extra
 * link and tracks which end owns the link. requestSetup, or doStart when IsSetupInStart is set,
 * resolves both target components and subscribes to their success and failure callbacks. It also
 * turns the attribute list into a FilterSet. requestCreateExtraLink hands the request to target A;
 * the result arrives later through those callbacks, which record the owner and raise the create
 * event. requestDeleteExtraLink asks the owner to delete the link and raises the delete event, and
 * applyEnable switches both target objects and their colliders on or off.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using via.navigation;

namespace app.AI {
public class AIMapDynamicExtraLinkController : DoomsBehavior
{
    /// <summary>
    /// One serialized name and enabled pair, used as a navigation filter; the parameterless
    /// constructor gives an enabled entry with an empty name.
    /// </summary>
    public class LinkAttribute {
        public LinkAttribute():this(true, "") { }
        [DisplayName("IsEnable")]
        [DataMember]
        private  bool MyIsEnable = true;
        [DataMember]
        [DisplayName("Name")]
        private  string MyName = "";

        public  LinkAttribute(bool isEnable, string name)
        {
            this.IsEnable = isEnable;
            this.Name     = name;
        }

        public  bool IsEnable { get { return MyIsEnable; } private set { MyIsEnable = value; } }
        public  string Name   { get { return MyName; }    private set { MyName = value; } }

        /// <summary>
        /// setup gathers one of these per attribute into the shared FilterSet.
        /// </summary>
        public  FilterInfo toFilterInfo() {
            FilterInfo outValue = new FilterInfo();
            outValue.Name = this.Name;
            outValue.Enabled = this.IsEnable;
            return outValue;
        }
    }

    /// <summary>
    /// Set only by requestSetup; once true, later setup requests return early, so the targets are
    /// resolved and subscribed at most once.
    /// </summary>
    public  bool IsSuccessSetup { get { return MyIsSuccessSetup; } private set { MyIsSuccessSetup = value; } }

    private  System.Action EventCompleteCreate;
    private  System.Action EventCompleteDelete;
    private  bool MyIsSuccessSetup;

    private  FilterSet MyFilterSet;
    private  AIMapDynamicExtraLinkTarget DynamicExtraLinkTargetA;
    private  AIMapDynamicExtraLinkTarget DynamicExtraLinkTargetB;
    /// <summary>
    /// The target whose query succeeded and which therefore owns the link; null while no link
    /// exists. With OneWay_BtoA the request is forwarded from A to B, so this can be target B.
    /// </summary>
    private  AIMapDynamicExtraLinkTarget CreateExtraLinkOwner;

    [DataMember]
    [DisplayName("ExtraLinkType")]
    private  ExtraLinkType MyLinkType;
    [DataMember]
    [DisplayName("AttributeList")]
    private  List<LinkAttribute> MyAttributeList;
    [DataMember]
    [DisplayName("Target A")]
    private  GameObjectRef ObjRefTargetA = new GameObjectRef();
    [DataMember]
    [DisplayName("Target B")]
    private  GameObjectRef ObjRefTargetB = new GameObjectRef();
    /// <summary>
    /// Changed only through applyEnable; when false, create and delete requests return false.
    /// </summary>
    [DataMember]
    [ReadOnly(true)]
    private  bool IsEnableDynamicExtraLink = true;
    [DataMember]
    [Description("読み込み時に自動でリンクセットアップを行う")]
    private  bool IsSetupInStart = false;

    /// <summary>
    /// Serializes the request methods against the target callbacks that update the owner and raise
    /// events.
    /// </summary>
    private  object LockObj = new object();

    protected override void doStart()
    {
        base.doStart();

        if (this.IsSetupInStart == true) {
            this.requestSetup();
        }
    }

    protected override void doOnDestroy()
    {
        base.doOnDestroy();

        // Unsubscribing keeps the targets from calling back into this controller after it is
        // destroyed; null targets are skipped because setup may never have run.
        System.Action<AIMapDynamicExtraLinkTarget> lambdaRemoveHandler = (target) => {
            if (target == null) return;

            if (target.SuccessHandler != null) target.SuccessHandler -= this.handlerSuccessCreate;
            if (target.FailedHandler  != null) target.FailedHandler  -= this.handlerFailedCreate;
        };
        lock (this.LockObj) {
            lambdaRemoveHandler(this.DynamicExtraLinkTargetA);
            lambdaRemoveHandler(this.DynamicExtraLinkTargetB);

            this.EventCompleteCreate = null;
            this.EventCompleteDelete = null;
        }
    }

    public void requestSetup() {
        lock (this.LockObj) {
            if (this.IsSuccessSetup == true) return;

            // A failed setup leaves the flag false, so a later call retries it.
            this.IsSuccessSetup = this.setup();
            if (this.IsSuccessSetup == false) {
                debug.errorLine("[" + this.ToString() + "]setup() failed !!");
                return;
            }
        }
    }

    public bool requestCreateExtraLink() {
        lock (this.LockObj) {
            // A true result only means target A received the request; completion comes later
            // through handlerSuccessCreate or handlerFailedCreate, and an existing owner blocks a
            // second link.
            if (this.IsEnableDynamicExtraLink == false) return false;
            if (this.IsSuccessSetup           == false) return false;
            if (this.CreateExtraLinkOwner     != null)  return false;

            this.DynamicExtraLinkTargetA.createExtraLink(this.DynamicExtraLinkTargetB, this.MyLinkType, this.MyFilterSet);

            return true;
        }
    }

    public bool requestDeleteExtraLink() {
        lock (this.LockObj) {
            if (this.IsEnableDynamicExtraLink ==   false) return false;
            if (this.IsSuccessSetup           ==   false) return false;
            if (this.CreateExtraLinkOwner     ==   null)  return false;

            // True is returned once the guards pass, even if the owner's delete reports false; in
            // that case the owner stays set and no delete event is raised.
            if (this.CreateExtraLinkOwner.deleteExtraLink() == true) {
                this.CreateExtraLinkOwner = null;

                if (this.EventCompleteDelete != null) this.EventCompleteDelete();
            }

            return true;
        }
    }

    /// <summary>
    /// Handlers accumulate and are only cleared by doOnDestroy.
    /// </summary>
    public void addHandlerEventCompleteCreate(System.Action handler) {
        lock (this.LockObj) {
            if (this.EventCompleteCreate == null) { this.EventCompleteCreate  = handler; }
            else                                  { this.EventCompleteCreate += handler; }
        }
    }

    public void addHandlerEventCompleteDelete(System.Action handler) {
        lock (this.LockObj) {
            if (this.EventCompleteDelete == null) { this.EventCompleteDelete  = handler; }
            else                                  { this.EventCompleteDelete += handler; }
        }
    }

    private  bool setup() {
        // Returns null when the reference has no object or the object has no target component; a
        // missing end fails setup before any field is assigned.
        System.Func<GameObjectRef, AIMapDynamicExtraLinkTarget> lambdaGetScript = (objRef) => {
            if (objRef.Target == null) return null;

            return objRef.Target.getComponent<AIMapDynamicExtraLinkTarget>();
        };
        AIMapDynamicExtraLinkTarget targetA = lambdaGetScript(this.ObjRefTargetA);
        if (targetA == null) return false;
        AIMapDynamicExtraLinkTarget targetB = lambdaGetScript(this.ObjRefTargetB);
        if (targetB == null) return false;

        this.DynamicExtraLinkTargetA = targetA;
        this.DynamicExtraLinkTargetB = targetB;

        // Both ends are subscribed because, depending on link type and IDs, either end may issue
        // the query.
        System.Action<AIMapDynamicExtraLinkTarget> lambdaAddHandler = (target) => {
            target.SuccessHandler += this.handlerSuccessCreate;
            target.FailedHandler  += this.handlerFailedCreate;
        };
        lambdaAddHandler(this.DynamicExtraLinkTargetA);
        lambdaAddHandler(this.DynamicExtraLinkTargetB);

        FilterSet lambdaCreateFilterSet = new FilterSet();
        // Each attribute becomes one filter, in list order.
        foreach (LinkAttribute attr in this.MyAttributeList) {
            lambdaCreateFilterSet.Filters.Add(attr.toFilterInfo());
        }
        if (lambdaCreateFilterSet != null) {
            this.MyFilterSet = lambdaCreateFilterSet;
        }

        return true;
    }

    /// <summary>
    /// Called from the target's update while that target holds its own lock; the owner is recorded
    /// before the create event is raised.
    /// </summary>
    private  void handlerSuccessCreate(AIMapDynamicExtraLinkTarget target) {
        lock (this.LockObj) {
            this.CreateExtraLinkOwner = target;

            if (this.EventCompleteCreate != null) this.EventCompleteCreate();
        }
    }

    /// <summary>
    /// A failed query leaves no owner, so a new create request is accepted.
    /// </summary>
    private  void handlerFailedCreate(AIMapDynamicExtraLinkTarget target) {
        lock (this.LockObj) {
            this.CreateExtraLinkOwner = null;
        }
    }

    /// <summary>
    /// Looks the targets up again from the references rather than using the cached fields, so it
    /// also works before setup. A target without a Colliders component logs an error and is left
    /// unchanged, and this component's own Enabled follows the flag last.
    /// </summary>
    public void applyEnable(bool enable) {
        this.IsEnableDynamicExtraLink = enable;

        System.Func<GameObjectRef, AIMapDynamicExtraLinkTarget> lambdaGetTarget = (objRef) => {
            if (objRef.Target == null) return null;

            return objRef.Target.getComponent<AIMapDynamicExtraLinkTarget>();
        };

        AIMapDynamicExtraLinkTarget targetA = lambdaGetTarget(this.ObjRefTargetA);
        AIMapDynamicExtraLinkTarget targetB = lambdaGetTarget(this.ObjRefTargetB);

        System.Action<AIMapDynamicExtraLinkTarget> lambda = (target) => {
            if (target == null) return;

            GameObject rootObject = target.GameObject;

            via.physics.Colliders colliders = rootObject.getComponent<via.physics.Colliders>();
            if (colliders == null) {
                debug.errorLine("[" + rootObject.Name + "]colliders is null !!");
                return;
            }

            Util.setActive(rootObject, this.IsEnableDynamicExtraLink);
            colliders.Enabled = this.IsEnableDynamicExtraLink;
        };
        lambda(targetA);
        lambda(targetB);

        this.Enabled = this.IsEnableDynamicExtraLink;
    }

#region : デバッグ用

    [Action]
    public void changeEnable() {
        // Flips the current flag through applyEnable.
        this.applyEnable(!this.IsEnableDynamicExtraLink);
    }

    [Action]
    public void debugRequestSetup() {
    }

    [Action]
    public void debugCreateExtlaLink() {
    }

    [Action]
    public void debugDeleteExtlaLink() {
    }

#endregion

}
}
