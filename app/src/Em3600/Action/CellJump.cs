/*
 * Runs a jump between cells. request asks for the JumpCell tag, start shrinks the character
 * controller and clears the motion FSM flags, and end restores the controller's original radius
 * and height. While JumpCellStart runs with wall sticking enabled, a short sphere cast along the
 * owner's up axis looks for a wall; without wall sticking, landing decides the end.
 * JumpCellSuccess switches the leg state to FourLegRev on entry, and when its motion ends it turns
 * the root up axis to the wall normal the cast left in WallInfo.
 */
using app.Command;
using app.Collision;
using via;
using via.motion;

namespace app.Em3600.Action
{
  // セル移動ジャンプ
  public class CellJump : Base
  {
    private int CurrentType;

    /// <summary>
    /// Filled by the sphere cast in the start state and read in the success state, so the wall
    /// normal is still there when the success motion ends.
    /// </summary>
    private CollisionSystem.HitResult WallInfo = new CollisionSystem.HitResult();

    /// <summary>
    /// Controller radius during the jump; the height passed is twice this, so 0.05 gives 0.1.
    /// </summary>
    private static readonly float ChangeRadius = 0.05f;

    public override int ID { get { return (int)ActionNo.CellJump; } }

    public override bool request(ActionCode actionCode)
    {
      RequestParam = new CommandAction.RequestActionParam()
      {
        TagHash = Em3600ActionTag.JumpCell,
        CommandID = commandID
      };
      return requestAction();
    }

    public override void start(ActionCode actionCode)
    {
      base.start(actionCode);
      CurrentType = actionCode.Type;
      IsAutoActionEnd = false;
      // Both flags are cleared so values left from an earlier jump cannot steer the motion FSM
      // straight away.
      MotionMgr.setBoolToMotionFsmVariable(Em3600Hash.Variables.bEnd, false);
      MotionMgr.setBoolToMotionFsmVariable(Em3600Hash.Variables.bWall, false);
      MyThink.currentLegState = Em3600Think.LegState.FourLeg;

      MyAction.movementController.changeCharacterControllerShape(0.1f, ChangeRadius,
        ChangeRadius * 2.0f, 0, 0);
    }

    public override void end()
    {
      base.end();
      MyAction.movementController.changeCharacterControllerShape(0.1f,
         MyAction.movementController.OriginalControllerRadius,
         MyAction.movementController.OriginalControllerHeight, 0, 0);
    }

    public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
    {
      param.Hashes.Add(Em3600ActionTag.JumpCell);
      param.Hashes.Add(Em3600Hash.MotionStateTag.JumpCellStart);
      param.Hashes.Add(Em3600Hash.MotionStateTag.JumpCellEnd);
      param.Hashes.Add(Em3600Hash.MotionStateTag.JumpCellSuccess);

      param.Enter = (MotionDelegate.HandlerArg arg) =>
      {
        if (arg.TagHash == Em3600Hash.MotionStateTag.JumpCellSuccess)
        {
          MyThink.currentLegState = Em3600Think.LegState.FourLegRev;
        }
      };

      param.Run = (MotionDelegate.HandlerArg arg) =>
      {
        if (arg.TagHash == Em3600Hash.MotionStateTag.JumpCellStart)
        {
          if (MyStatus.IsWallStickEnable)
          {
            via.physics.FilterInfo filterInfo = CollisionSystem.Filter.TerrainCheckEnemy;

            vec3 pos = Owner.Transform.Position;
            vec3 dir = Owner.Transform.AxisY;

            // The cast runs 0.1 units from the current position along the local up axis, with a
            // radius of 0.1.
            vec3 endpos = pos + dir * 0.1f;
            float radius = 0.1f;

            // When there is no instance, no cast runs and neither flag is set this frame.
            if (CollisionSystem.Instance) // NOTE: CollisionSystemはシーンが出てるときだけあるような感じ
            {
              bool isHit = CollisionSystem.Instance.castSphere(radius, pos, endpos,
                ref WallInfo, filterInfo);
              if (isHit)
              {
                MotionMgr.setBoolToMotionFsmVariable(Em3600Hash.Variables.bWall, true);
                return;
              }
            }
          }
          else
          {
            // Landing only ends the jump after 20 percent of the motion. At normalized time 0.1
            // while grounded nothing happens, and at 0.25 bEnd is set. A finished motion sets bEnd
            // either way.
            if ((MotionMgr.getMotionNormalizedTime() > 0.2f && MyAction.movementController.IsGround) || MotionMgr.isMotionEnd())
            {
              MotionMgr.setBoolToMotionFsmVariable(Em3600Hash.Variables.bEnd, true);
              return;
            }
          }
        }
        else if (arg.TagHash == Em3600Hash.MotionStateTag.JumpCellSuccess)
        {
          if (MotionMgr.isMotionEnd())
          {
            // The normal from the last hit becomes the new root up axis before the action ends.
            MyAction.movementController.setRootAxisY(WallInfo.Normal);
            isActionEnd = true;
          }
        }
        else if (arg.TagHash == Em3600Hash.MotionStateTag.JumpCellEnd)
        {
          if (MotionMgr.isMotionEnd())
            isActionEnd = true;
        }
      };
    }
  }

}
