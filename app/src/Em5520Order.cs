/*
 * Order component for the Em5520 enemy that passes AI requests on to its think, action controller
 * and status, all found in doAwake. Think order requests and state changes run under LockObj. A
 * matching order set is remembered, and each new think state is forwarded to the action
 * controller. Appear arguments are copied into the think's currentAppearType, which the Appear
 * goal reads, and activation starts or stops the think updater according to drawing.
 */
using System;
using via;
using via.attribute;
using app.AI;
using app.Em5520;

namespace app
{
[via.attribute.MenuCategoryAttribute("Behavior/Enemy/Em5520/")]
public class Em5520Order : EnemyOrder
  , IEm5520Order
{
    [Serializable]
    public class Appear
    {
        // 敵のappear引数
        public enum Type
        {
            None,
            Born,   // 直接生成
            Gather, // クエスト開始時に指定された位置から移動
            Call,   // プレイヤーに呼び出し
        };
    }

    protected override void doAwake()
    {
        base.doAwake();

        MyThink = GameObject.getComponent<Em5520Think>();
        MyAction = GameObject.getComponent<Em5520ActionController>();
        MyStatus = Util.getCharacterStatus<IEm5520Status>(GameObject);
    }

    public override AIThinkOrderSetBase.Handle requestThinkOrder(AIThinkOrderSet orderSet)
    {
        lock (LockObj)
        {
            {
                // Only an Em5520ThinkOrderSet is stored; any other set still goes to the base
                // request.
                if (orderSet is Em5520ThinkOrderSet)
                {
                    MyOrderSet = (Em5520ThinkOrderSet)orderSet;
                }
            }

            return base.requestThinkOrder(orderSet);
        }
    }

    public override void setThinkState(AIThinkStateSet stateSet)
    {
        lock (LockObj)
        {
            base.setThinkState(stateSet);

            MyAction.onSetThinkStateSet(stateSet);
        }
    }

    protected override void onAppear(AIThinkAppearSet appearSet)
    {
        base.onAppear(appearSet);
        Appear.Type appearType = getAppearType<Appear.Type>(appearSet);

        // Each known value is copied as is; an unrecognised value leaves the think's previous type
        // untouched.
        switch (appearType)
        {
            case Appear.Type.None:
                MyThink.currentAppearType = Appear.Type.None;
                break;
            case Appear.Type.Born:
                MyThink.currentAppearType = Appear.Type.Born;
                break;
            case Appear.Type.Gather:
                MyThink.currentAppearType = Appear.Type.Gather;
                break;
            case Appear.Type.Call:
                MyThink.currentAppearType = Appear.Type.Call;
                break;
            default:
                break;
        }
    }

    public override void onActivate(bool isUpdate, bool isDraw)
    {
        base.onActivate(isUpdate, isDraw);

        // Without a think component there is no updater to toggle.
        if (MyThink == null)
        {
            return;
        }

        lock (LockObj)
        {
            // Drawing resets the follow state to the current position and then resumes the think
            // updater. Not drawing stops it, whatever isUpdate is.
            if (isDraw)
            {
                MyThink.resetFollowBug(GameObject.Transform.Position);
                MyThink.resumeUpdater();
            }
            else
            {
                MyThink.stopUpdater();
            }
        }
    }

    private app.Em5520.Em5520ThinkOrderSet MyOrderSet;

    private Em5520ActionController MyAction;

    private IEm5520Status MyStatus;

    private Em5520Think MyThink;
}
}
