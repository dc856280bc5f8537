/*
 * Notifies a player that touches this area's colliders that it entered a water grid fluid area,
 * passing a parent WaterArea's object and the IsNeedGirdConst flag. On separation it notifies the
 * player that it left.
 */
using via;
using via.attribute;
using via.physics;

namespace app {
public class WaterGridFluidArea : DoomsBehavior, IColliders {
	[DataMember, Description("グリッドをプレイヤーにくっつけるか")] private bool IsNeedGirdConst;
	[DataMember, Description("泡のID")] private uint RecordFoamID;
	public uint recordFoamID => RecordFoamID;
	/// <summary>
	/// Stays null when no parent WaterArea is found, and the notifications then pass null.
	/// </summary>
	private GameObject WaterArea;
	
	protected override void doAwake()
	{
		base.doAwake();
		WaterArea waterArea = Util.getComponentInParent<WaterArea>(GameObject);
		if (waterArea != null) {
			WaterArea = waterArea.GameObject;
		}
	}
	
	public void onContact(CollisionInfo collisionInfo)
	{
		// Only CollidableB's object is checked for a player; contacts from anything else are
		// ignored.
		IPlayerOrder iPlayerOrder = Util.getCharacterOrder<IPlayerOrder>(collisionInfo.CollidableB.GameObject);
		
		if (iPlayerOrder != null)
		{
			iPlayerOrder.notifyEnterWaterGridFluidArea(WaterArea, IsNeedGirdConst);
		}
	}

	public void onOverlapping(CollisionInfo collisionInfo)
	{
	}

	public void onSeparate(CollisionInfo collisionInfo)
	{
		IPlayerOrder iPlayerOrder = Util.getCharacterOrder<IPlayerOrder>(collisionInfo.CollidableB.GameObject);
		if (iPlayerOrder != null)
		{
			iPlayerOrder.notifyExitWaterGridFluidArea(WaterArea);
		}
	}
}

}
