/*
 * Turns the character toward a target object by issuing the Turn action with a stick direction.
 * The turn rate, clamped to 0–1, sets how much of the angle is covered: above 0.95 the full target
 * angle, otherwise the current facing rotated by that fraction of the difference. Requester is
 * fetched in doSetup, so setup has to run before activation.
 */
using via;

using app.AI;
using app.AI.CommonGoal;
using app.Command;

namespace app.Em2100.Goal
{
  /// <summary>
  /// 方向転換
  /// </summary>
  public class Turn : Base
  {

    public Turn(GameObject target) : this(target, 1f)
    {
    }

    public Turn(GameObject target, float turnRate)
    {
      _Target = target;
      _TurnRate = MathEx.clamp01(turnRate);
    }

    protected override void doSetup()
    {
      base.doSetup();

      Requester = Context.GameObject.getComponent<CommandRequester>();
    }

    public override bool precondition()
    {
      if (Status.IsActionPermittedToNext(new ActionCode((int)Em2100.Action.ActionNo.Turn)))
      {
        return true;
      }
      return false;
    }

    protected override void activateOwn()
    {
      base.activateOwn();

      SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

      var goalTurn = new ActionWithStick
      {
        ActionCode = new ActionCode((int)Em2100.Action.ActionNo.Turn),
        StickValue = 1f,
        StickDirection = getTargetDirectionEx(),
      };

      // Recomputes the raw direction when the action executes, without the turn-rate scaling used
      // for StickDirection.
      goalTurn.ExecuteHandler += (code) =>
      {
        Requester.addRequestWithStickTargetDir(CommonID.MoveDirection, 1, getTargetDirection());
      };

      SubGoalUpdater.addBasicGoal(goalTurn);
    }

    protected override bool processOwn()
    {
      return true;
    }

    private float getTargetDirectionEx()
    {
      var targetDir = getTargetDirection();
      if (targetDir != vec3.Zero)
      {
        var targetAngle = MathEx.xzAngleDeg(targetDir);

        if (_TurnRate > 0.95f)
        {
          return targetAngle;
        }

        return adjustTurnRate(targetAngle);
      }

      // A missing target, or one at the same position, gives a zero direction and angle 0.
      return 0;
    }

    private vec3 getTargetDirection()
    {
      if (_Target != null)
      {
        return _Target.Transform.Position - Context.GameObject.Transform.Position;
      }
      return vec3.Zero;
    }

    private float adjustTurnRate(float targetAngle)
    {
      var baseAngle = MathEx.xzAngleDeg(Context.GameObject.Transform.AxisZ);

      var diff = MathEx.diffAngleDeg(baseAngle, targetAngle);

      // Example: a 90° difference at rate 0.7 rotates the facing axis by 63° about the Y axis.
      var newDir = vector.transformCoord(Context.GameObject.Transform.AxisZ, matrix.makeRotateAxis(vec3.AxisY, math.deg2rad(diff * _TurnRate)));

      return MathEx.xzAngleDeg(newDir);
    }

    private CommandRequester Requester;
    private GameObject _Target;
    private float _TurnRate;
  }

}
