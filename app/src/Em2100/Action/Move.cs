/*
 * Base for Em2100 movement actions. Any next action is allowed, and setup caches the owner's
 * AdditionalTreeLayer. Walk requests combine stick directions with a turn speed picked from the
 * current action code.
 */
using via;
namespace app.Em2100.Action {
  public abstract class Move : Base {
    protected AdditionalTreeLayer AdditionalTreeLayer;
    protected int AdditionalTreeLayerTaskID = -1;
    public override bool isPermitToNext( ActionCode next ) {
      return true;
    }
    public override void setup( GameObject owner, CommandActionController actionController ) {
      base.setup( owner, actionController );
      AdditionalTreeLayer = owner.getComponent<AdditionalTreeLayer>();
    }
    /// <summary>
    /// Travel direction follows the stick relative to the character's facing. Turning follows the
    /// plain local stick, or the BodyDirection command's stick when that command is requested.
    /// </summary>
    protected bool requestWalkAction( uint tagHash ) {
      var directional = Commander.getStickDirectionLocalForCharaDirection(
        commandID );
      var rotate = Commander.getStickDirectionLocal( commandID );
      if ( Commander.isRequested( app.Command.CommonID.BodyDirection ) ) {
        rotate = Commander.getStickDirectionLocal(
          app.Command.CommonID.BodyDirection );
      }
      return requestAction( tagHash, directional, getRotateSpeed(), rotate );
    }
    /// <summary>
    /// WalkFast turns at 150 and WalkSlow at 60, while Walk and any other code, such as Jog, get
    /// 100.
    /// </summary>
    protected float getRotateSpeed() {
      switch ( (ActionNo)currentCode.No ) {
      case ActionNo.WalkFast:
        return 150.0f;
      case ActionNo.Walk:
      default:
        return 100.0f;
      case ActionNo.WalkSlow:
        return 60.0f;
      }
    }
  }
}
