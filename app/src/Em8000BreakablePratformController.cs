/*
 * Adds AI map link handling to a breakable platform's break stages. doAwake collects the link
 * controllers under this object. When the break starts, those links are deleted. At End the
 * platform's extend and terrain colliders, AI map effector state and object state are switched. At
 * Complete, link controllers on separately listed objects are asked to set up.
 */
using System.Collections.Generic;
using via;
using via.attribute;

namespace app
{
  public class Em8000BreakablePratformController : BreakablePlatformControllerBase
  {
    [DataMember]
    private List<GameObjectRef> ObjRefAfterBreakDynamicExtraLinkList = new List<GameObjectRef>();
    /// <summary>
    /// Stays null when no child link controllers exist, which setDynamicExtraLinkActivation treats
    /// as nothing to do.
    /// </summary>
    private List<AI.AIMapDynamicExtraLinkController> DynamicExtraLinkControllerList;

    protected override void doAwake()
    {
      base.doAwake();
      List<AI.AIMapDynamicExtraLinkController> linkControllerList = new List<AI.AIMapDynamicExtraLinkController>();
      // The result may be null or empty, and both leave the list unset.
      AI.AIMapDynamicExtraLinkController[] componentsInChildren = Util.getComponentsInChildren<AI.AIMapDynamicExtraLinkController>(this.GameObject);
      if (componentsInChildren != null && componentsInChildren.Length != 0)
        linkControllerList.AddRange(componentsInChildren);
      if (linkControllerList.Count == 0)
        return;
      this.DynamicExtraLinkControllerList = linkControllerList;
    }

    protected override void onBreakCall(BreakablePlatformControllerBase.ProcessBreak process) => base.onBreakCall(process);

    protected override void onBreakStart(BreakablePlatformControllerBase.ProcessBreak process)
    {
      base.onBreakStart(process);
      this.setDynamicExtraLinkActivation(false);
    }

    protected override void onBreakUpdate(BreakablePlatformControllerBase.ProcessBreak process) => base.onBreakUpdate(process);

    /// <summary>
    /// Swaps the platform's colliders, AI map effect and object state over to their broken form
    /// before the process reaches Complete.
    /// </summary>
    protected override void onBreakEnd(BreakablePlatformControllerBase.ProcessBreak process)
    {
      base.onBreakEnd(process);
      this.MyBreakablePlatform.changeExtendColliders();
      this.MyBreakablePlatform.changeTerrainColliders();
      this.MyBreakablePlatform.changeAIMapEffectorState(true, false);
      this.MyBreakablePlatform.changeGameObjectState();
    }

    protected override void onBreakComplete(BreakablePlatformControllerBase.ProcessBreak process)
    {
      base.onBreakComplete(process);
      // Runs after the swap at End, so the listed links set up against the broken platform.
      this.activateAfterBreakDynamicExtraLinkList();
    }

    /// <summary>
    /// Tries setup once for controllers not yet set up and skips any that still fail. Links are
    /// created only when isActive is true and the platform is not yet broken; every other case
    /// deletes them, so passing true after a break still deletes.
    /// </summary>
    public void setDynamicExtraLinkActivation(bool isActive)
    {
      if (this.DynamicExtraLinkControllerList == null)
        return;
      this.DynamicExtraLinkControllerList.ForEach(controller =>
      {
        if (!controller.IsSuccessSetup)
          controller.requestSetup();
        if (!controller.IsSuccessSetup)
          return;
        if (isActive && !this.MyBreakablePlatform.IsBreak)
          controller.requestCreateExtraLink();
        else
          controller.requestDeleteExtraLink();
      });
    }

    /// <summary>
    /// Only requests setup on each listed controller and does not create links directly.
    /// </summary>
    private void activateAfterBreakDynamicExtraLinkList()
    {
      if (this.ObjRefAfterBreakDynamicExtraLinkList.Count == 0)
        return;
      this.ObjRefAfterBreakDynamicExtraLinkList.ForEach(objRef =>
      {
        if (objRef.IsEmpty)
          return;
        GameObject target = objRef.Target;
        if (target == null)
          return;
        AI.AIMapDynamicExtraLinkController component = target.getComponent<AI.AIMapDynamicExtraLinkController>();
        if (component == null)
          return;
        component.requestSetup();
      });
    }
  }
}
