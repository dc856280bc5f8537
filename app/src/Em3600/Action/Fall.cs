/*
 * Moves the owner through a fall that it drives itself. request picks a motion tag from the fall
 * type, and start switches off gravity, ground alignment and rotation updates. It also decides
 * whether the body is tilted far enough to count as falling off a cell. On entering a fall loop,
 * Enter picks a rotation axis and sets the leg state. Each frame in the loop, updateFallLoop drops
 * the owner by a growing amount and turns it toward world up about the hip. On landing it stores a
 * safe position and sets bEnd, and the end states then lerp to that position until the motion
 * finishes.
 */
using app.Command;
using via;
using via.motion;
using via.navigation;
using app.Collision;

namespace app.Em3600.Action
{
  // 落下表現
  public class Fall : Base
  {
    //
    // 定数フィールド
    //
    // 落下の種類
    public enum Type
    {
      Normal,			// 通常落下
      TwoLegJumpOff,	// 両足立ち状態からのジャンプオフ
      GenerateCancelWall,	// 出現キャンセル壁
      GenerateCancelCell,	// 出現キャンセルセル
      FourLegRevFall,	// 四足反転から落ちる指示が出た
    }
    /// <summary>
    /// Cap on the per-frame drop built up in getFallVec.
    /// </summary>
    private static readonly float MaxFallSpeed = 1.0f;		// 落下時の最大速度

    //
    // private フィールド
    //
    private float CurrentFallSpeed;
    public  override int  Category { get { return (int)Em3600ActionController.Category.NoGround; } }
    public override int  ID { get { return (int)ActionNo.Fall; } }
    public override uint commandID { get { return Em3600CommandID.Fall; } }
    // 落下速度の加算量(毎秒)
    private float AddFallSpeed = 0.5f;
    /// <summary>
    /// Rate of the lerp toward FallEndSafePos in the end states; t is this rate times the frame
    /// time, clamped to 1.
    /// </summary>
    private float SafeLerpSpeed = 3.0f;
    // セルにぶつかって落ちたか
    private bool IsCell = false;
    private bool IsJumpOff = false;

    /// <summary>
    /// Set on landing in updateFallLoop and used as the lerp target while the end motion plays.
    /// </summary>
    private vec3 FallEndSafePos;
    /// <summary>
    /// Chosen on entering a fall loop and used every frame to turn the body upright.
    /// </summary>
    private vec3 RotAxis;

    // 次の類の発動を許可するかどうか
    public override bool isPermitToNext(ActionCode next)
    {
      return base.isPermitToNext(next);
    }

    // arrange
    public override void setup(GameObject owner, CommandActionController actionController)
    {
      base.setup(owner, actionController);
    }

    // リクエスト時の処理
    public override bool request(ActionCode actionCode)
    {
      // TwoLegJumpOff is only used in the TwoLeg state; in any other state that type drops through
      // to the plain Fall tag.
      if (MyThink.currentLegState == Em3600Think.LegState.TwoLeg && actionCode.Type == (int)Type.TwoLegJumpOff)
      {
        RequestParam = new CommandAction.RequestActionParam()
        {
          TagHash = Em3600ActionTag.TwoLegJumpOff,
          CommandID = commandID,
          RotateSpeed = 200.0f
        };
      } else
      if (actionCode.Type == (int)Type.GenerateCancelWall)
      {
        RequestParam = new CommandAction.RequestActionParam()
        {
          TagHash = Em3600ActionTag.GenerateCancelWall,
          CommandID = commandID,
          RotateSpeed = 200.0f,
          InterpolationFrame = 5.0f
        };
      } else
      if (actionCode.Type == (int)Type.GenerateCancelCell)
      {
        RequestParam = new CommandAction.RequestActionParam()
        {
          TagHash = Em3600ActionTag.GenerateCancelCell,
          CommandID = commandID,
          RotateSpeed = 200.0f,
          InterpolationFrame = 5.0f
        };
      }
      else if (actionCode.Type == (int)Type.FourLegRevFall)
      {
        RequestParam = new CommandAction.RequestActionParam()
        {
          TagHash = Em3600ActionTag.FourLegRevFall,
          CommandID = commandID,
          RotateSpeed = 200.0f
        };
      } else
      {
        RequestParam = new CommandAction.RequestActionParam()
        {
          TagHash = Em3600ActionTag.Fall,
          CommandID = commandID,
          RotateSpeed = 200.0f
        };
      }
      return requestAction();
    }

    // アクション開始時の処理
    public override void start(ActionCode actionCode)
    {
      base.start(actionCode);
      CurrentFallSpeed = 0.0f;

      // Gravity, ground alignment and rotation updates are off because updateFallLoop moves and
      // turns the owner itself.
      MyAction.movementController.IsUseGravity = false;
      MyAction.movementController.IsVerticalToGround = false;
      MyAction.movementController.IsUpdateRotation = false;

      MotionMgr.setBoolToMotionFsmVariable(Em3600Hash.Variables.bEnd, false);

      MyAction.movementController.FallCheckOffset = vec3.Zero;

      // The dot is 1 when the owner is upright and -1 when it is upside down; any value at or
      // below CellCheckRate sets IsCell.
      float further = MathEx.clampedDot(vec3.AxisY, Owner.Transform.AxisY);
      if (further <= Em3600ActionController.CellCheckRate)
        IsCell = true;
      else
        IsCell = false;

      if (actionCode.Type == (int)Type.TwoLegJumpOff)
      {
        IsJumpOff = true;
        MyAction.movementController.IsAdjust = false;
      }
    }

    // アクション終了時の処理
    public override void end()
    {
      base.end();
      MyAction.movementController.IsAdjust = true;
      MyAction.movementController.FallCheckOffset = vec3.Zero;
    }

    // process登録
    public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
    {
      param.Hashes.Add(Em3600ActionTag.Fall);
      param.Hashes.Add(Em3600ActionTag.TwoLegJumpOff);
      param.Hashes.Add(Em3600ActionTag.GenerateCancelWall);
      param.Hashes.Add(Em3600ActionTag.GenerateCancelCell);
      param.Hashes.Add(Em3600Hash.MotionStateTag.TwoLegFallStart);
      param.Hashes.Add(Em3600Hash.MotionStateTag.GenerateCancelWall);
      param.Hashes.Add(Em3600Hash.MotionStateTag.GenerateCancelCell);
      param.Hashes.Add(Em3600Hash.MotionStateTag.TwoLegFallLoop);
      param.Hashes.Add(Em3600Hash.MotionStateTag.FourLegFallLoop);
      param.Hashes.Add(Em3600Hash.MotionStateTag.TwoLegFallEnd);
      param.Hashes.Add(Em3600Hash.MotionStateTag.FourLegFallEnd);

      param.Enter = (MotionDelegate.HandlerArg arg) =>
      {
        if (arg.TagHash == Em3600Hash.MotionStateTag.TwoLegFallLoop ||
            arg.TagHash == Em3600Hash.MotionStateTag.FourLegFallLoop)
        {
          MyAction.movementController.IsAdjust = false;
          MyAction.movementController.IsFall = true;

          // The cross product gives an axis that turns the owner's up toward world up. When the
          // owner is upside down this product is close to zero, so the cell case uses the forward
          // axis instead.
          RotAxis = vector.cross(Owner.Transform.AxisY, vec3.AxisY);
          if (IsCell)
            RotAxis = Owner.Transform.AxisZ;

          if (arg.TagHash == Em3600Hash.MotionStateTag.TwoLegFallLoop)
            MyThink.currentLegState = Em3600Think.LegState.TwoLeg;
          else
            MyThink.currentLegState = Em3600Think.LegState.FourLeg;
        } else
        if (arg.TagHash == Em3600Hash.MotionStateTag.GenerateCancelWall || arg.TagHash == Em3600Hash.MotionStateTag.GenerateCancelCell)
        {
          // Cancelled generation motions start from world up.
          MyAction.movementController.setRootAxisY(vec3.AxisY);
        }
      };

      param.Run = (MotionDelegate.HandlerArg arg) =>
      {
        // A jump-off steers with the TwoLegJumpOff command ID instead of the fall ID.
        uint commandId = commandID;
        if (IsJumpOff)
          commandId = Em3600CommandID.TwoLegJumpOff;
        updateMoveDirection(commandId);

        if (arg.TagHash == Em3600Hash.MotionStateTag.TwoLegFallLoop || arg.TagHash == Em3600Hash.MotionStateTag.FourLegFallLoop)
        {
          updateFallLoop();
        } else
        if (arg.TagHash == Em3600Hash.MotionStateTag.TwoLegFallEnd || arg.TagHash == Em3600Hash.MotionStateTag.FourLegFallEnd)
        {
          // Example: at 60 frames per second t is 3/60 = 0.05, so each frame closes 5 percent of
          // the remaining gap to the safe position.
          float t = MathEx.clamp01(SafeLerpSpeed * Application.ElapsedSecond);
          Owner.Transform.Position = vector.lerp(Owner.Transform.Position, FallEndSafePos, t);

          if (MotionMgr.isMotionEnd())
            isActionEnd = true;
        }
      };
    }

    private void updateFallLoop()
    {
      // Once the controller clears IsFall, ground adjustment comes back on for the rest of the
      // loop.
      if (!MyAction.movementController.IsFall)
        MyAction.movementController.IsAdjust = true;

      if (MyAction.movementController.IsGround)
      {
        // The current position is the fallback when there is no CollisionSystem; otherwise the
        // position pushed out of terrain with a 0.5 radius is used.
        FallEndSafePos = Owner.Transform.Position;
        if (CollisionSystem.Instance)
        {
          FallEndSafePos = CollisionSystem.Instance.resolvePenetration(Owner.Transform.Position, 0.5f, CollisionSystem.Filter.TerrainCheckEnemy);
        }
        MyAction.movementController.setRootAxisY(vec3.AxisY);
        // Setting bEnd and returning skips the drop and the rotation on the landing frame.
        MotionMgr.setBoolToMotionFsmVariable(Em3600Hash.Variables.bEnd, true);
        return;
      }

      vec3 fallVec = getFallVec();
      Owner.Transform.Position += fallVec;

      // Signed angle from the owner's up to world up, measured around RotAxis.
      float angleX = MathEx.angle(Owner.Transform.AxisY, vec3.AxisY, RotAxis);

      // 回転のHIP座標分進む
      vec3 hipPos = Owner.Transform.getJointByHash(HumanJoint.Hash.Hip).LocalPosition;
      // The pivot is the owner position plus the hip joint's local position, so the body turns
      // about the hip instead of the root.
      mat4 rotMatrix = MathEx.makeMatrixAxisAnglePosition(RotAxis, angleX, Owner.Transform.Position + hipPos);
      mat4 matrix = Owner.Transform.WorldMatrix * rotMatrix;

      // 自然に回る
      float t = MathEx.clamp01(10.0f * Application.ElapsedSecond);
      // Example: at 60 frames per second t is 10/60, about 0.17, so each frame covers about a
      // sixth of the remaining rotation.
      Owner.Transform.Rotation = quaternion.slerp(Owner.Transform.Rotation, MathEx.getRotation(matrix), t);
    }

    // 今フレームで落下する量を求める
    private vec3 getFallVec()
    {
      // The speed grows by 0.5 per second of elapsed time and is capped at MaxFallSpeed. The
      // returned vector is not scaled by frame time, so it is the distance moved this frame.
      // Example: after one second at 60 frames per second the owner drops 0.5 per frame, and it
      // reaches the 1.0 cap after two seconds.
      CurrentFallSpeed += AddFallSpeed * Application.ElapsedSecond;
      if (CurrentFallSpeed > MaxFallSpeed)
        CurrentFallSpeed = MaxFallSpeed;

      vec3 fallVec = -vec3.AxisY * CurrentFallSpeed;

      return fallVec;
    }
  }
}
