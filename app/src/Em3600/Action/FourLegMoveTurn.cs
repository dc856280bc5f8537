/*
 * Requests a four-legged turn to the left or right. Each type maps to its own action tag with a
 * rotate speed of 360, and any other type is rejected before requestAction. registerProcess only
 * lists the two tags and adds no Enter or Run handler here.
 */
using app.Command;
using via.motion;
using via;

namespace app.Em3600.Action
{
  // 四足で方向転換
  public class FourLegMoveTurn : Base
  {
    // 移動の種類
    public enum Type
    {
      Left,		// 左
      Right,		// 右
    }

    public override int ID { get { return (int)ActionNo.FourLegMoveTurn; } }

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
        case (int)Type.Left:
          RequestParam = new CommandAction.RequestActionParam()
          {
            TagHash = Em3600ActionTag.FourLegMoveTurnLeft,
            CommandID = commandID,
            RotateSpeed = 360.0f,
          };
          break;

        case (int)Type.Right:
          RequestParam = new CommandAction.RequestActionParam()
          {
            TagHash = Em3600ActionTag.FourLegMoveTurnRight,
            CommandID = commandID,
            RotateSpeed = 360.0f,
          };
          break;
        default:
          // An unknown type returns false and leaves RequestParam untouched.
          return false;
      }
      return requestAction();
    }

    // process登録
    public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
    {
      param.Hashes.Add(Em3600ActionTag.FourLegMoveTurnLeft);
      param.Hashes.Add(Em3600ActionTag.FourLegMoveTurnRight);
    }
  }
}
