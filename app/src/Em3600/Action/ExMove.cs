/*
 * Drives the stride and get-over special moves. request maps each type to its action tag with a
 * rotate speed of 360 and rejects any other type. start turns off ground adjustment and raises the
 * press priority, and end undoes both. registerProcess only lists the two tags and sets no Enter
 * or Run handler here.
 */
using app.Command;
using via.motion;
using via;
using app.Collision;

namespace app.Em3600.Action
{
  //特殊移動
  public class ExMove : Base
  {
    // 移動の種類
    public enum Type
    {
      Stride,		// ストライド移動
      GetOver,	// のりこえ
    }

    public override int ID { get { return (int)ActionNo.ExMove; } }

    public override uint commandID { get { return Em3600CommandID.ExMove; } }

    // 次の類の発動を許可するかどうか
    public override bool isPermitToNext(ActionCode next)
    {
      return base.isPermitToNext(next);
    }

    // リクエスト時の処理
    public override bool request(ActionCode actionCode)
    {
      switch (actionCode.Type)
      {
        case (int)Type.Stride:
          RequestParam = new CommandAction.RequestActionParam()
          {
            TagHash = Em3600ActionTag.Stride,
            CommandID = commandID,
            RotateSpeed = 360.0f,
          };
          break;

        case (int)Type.GetOver:
          RequestParam = new CommandAction.RequestActionParam()
          {
            TagHash = Em3600ActionTag.GetOver,
            CommandID = commandID,
            RotateSpeed = 360.0f,
          };
          break;
        default:
          // An unknown type returns false without setting RequestParam or calling requestAction.
          return false;
      }
      return requestAction();
    }

    // アクション開始時の処理
    public override void start(ActionCode actionCode)
    {
      base.start(actionCode);
      MyAction.movementController.IsAdjust = false;		// 地面との密着処理を切る

      // The raised priority lasts until end clears it, so start and end must run as a pair.
      MyAction.hitController.setExtraPressPriority(ContactBaseUserData.PriorityLevel.Press6_High);
    }

    // アクション終了時の処理
    public override void end()
    {
      base.end();
      // The root up axis is synced to the body's current up before ground adjustment is turned
      // back on.
      MyAction.movementController.setRootAxisY(Owner.Transform.AxisY);
      MyAction.movementController.IsAdjust = true;		// 地面との密着処理を戻す

      MyAction.hitController.clrExtraPressPriority();
    }

    // process登録
    public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
    {
      param.Hashes.Add(Em3600ActionTag.Stride);
      param.Hashes.Add(Em3600ActionTag.GetOver);
    }
  }
}
