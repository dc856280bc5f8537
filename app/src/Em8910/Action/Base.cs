/*
 * Shared base for this enemy's actions. setup caches the think, action-controller, order, status
 * and motion components from the owner, and start copies the current target from the think
 * component. Subclasses then use getExtendedStateName to pick a motion state, isNearlyMotionEnd to
 * decide when to end, and getTargetCamPosition to aim. isPermitToNext here sets the transitions
 * that subclasses fall back to.
 */
using System;
using via;

namespace app.Em8910.Action {
  public abstract class Base : EnemyCommandActionBase {
    protected Em8910Think MyThink;
    protected Em8910ActionController MyAction;
    protected IEm8910Order MyOrder;
    protected IEm8910Status MyStatus;
    protected via.motion.Motion MyMotion;

    /// <summary>
    /// Must run before start and the handlers, since all of them read these cached references.
    /// </summary>
    public override void setup(via.GameObject owner, CommandActionController actionController) {
      base.setup(owner, actionController);
      this.MyThink = Owner.getComponent<Em8910Think>();
      this.MyAction = Owner.getComponent<Em8910ActionController>();
      this.MyOrder = app.Util.getCharacterOrder<IEm8910Order>(this.Owner);
      this.MyStatus = app.Util.getCharacterStatus<IEm8910Status>(this.Owner);
      this.MyMotion = Owner.getComponent<via.motion.Motion>();
    }

    /// <summary>
    /// Death, battle end, ready damage and ready end may interrupt any action that defers to this
    /// method; other codes go to the parent class's rule.
    /// </summary>
    public override bool isPermitToNext(ActionCode next) {
      if (next.No == ActionID.Dead) return true;
      if (next.No == ActionID.AttackBattleEnd) return true;
      if (next.No == ActionID.AttackReadyDamage) return true;
      if (next.No == ActionID.AttackReadyEnd) return true;
      return base.isPermitToNext(next);
    }

    public override void start(ActionCode actionCode) {
      base.start(actionCode);
      // Refreshed on every start, so an action aims at whatever the think component holds at that
      // moment.
      Target = MyThink.Target;
    }

    public string getExtendedStateName(string baseName) {
      string ret = "";

      //固有の状態ステートがないので、肢に応じたステート名を返す
      if (MyStatus.tentacleNo == StatusFlags.EnemyEm8910.TentacleNo.RightLower) {
        ret = "_RLower";
      } else if (MyStatus.tentacleNo == StatusFlags.EnemyEm8910.TentacleNo.RightUpper) {
        ret = "_RUpper";
      } else if (MyStatus.tentacleNo == StatusFlags.EnemyEm8910.TentacleNo.LeftLower) {
        ret = "_LLower";
      } else if (MyStatus.tentacleNo == StatusFlags.EnemyEm8910.TentacleNo.LeftUpper) {
        ret = "_LUpper";
      } else if (MyStatus.tentacleNo == StatusFlags.EnemyEm8910.TentacleNo.Right) {
        ret = "_R";
      } else if (MyStatus.tentacleNo == StatusFlags.EnemyEm8910.TentacleNo.Left) {
        ret = "_L";
      }

      return baseName + ret;
    }

    //モーションの再生終端から20フレーム以内か
    public bool isNearlyMotionEnd(int layerIndex) {
      via.motion.TreeLayer layer = MyMotion.Layer[layerIndex];
      //ループなら終端は無い
      if (layer.Loop) {
        return false;
      }
      // Strict comparison: exactly 20 remaining frames does not count as near the end.
      return 20.0f > (layer.EndFrame - layer.Frame);
    }
    
    //プレイヤーカメラのターゲットの座標を返す。取得できなかったらZero
    protected vec3 getTargetCamPosition() {
      // Callers get the zero vector when there is no target; setupHoming avoids this by returning
      // before asking.
      if (Target == null) {
        return vec3.Zero;
      } else {
        var targetCamJoint = Target.Transform.getJointByHash(PlayerJoint.Hash.Cam);
        return targetCamJoint.Position;
      }
    }
  }
}
