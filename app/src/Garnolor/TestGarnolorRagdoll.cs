/*
 * An editor action that gives the referenced object's Em3000ActionController the scissors weapon.
 * If that controller has a hand IK controller, it sets the IK up on the same object and turns on
 * its left side; nothing happens when the target or controller is missing.
 */
using System;
using via.attribute;
using app.Em3000;

namespace app.Garnolor
{
	public class TestGarnolorRagdoll
		: DoomsUpdater
	{
		/// <summary>
		/// 対象のGameObject
		/// </summary>
		[DataMemberAttribute]
		private via.GameObjectRef objRefTarget;

		/// <summary>
		/// 武器装備
		/// </summary>
		[ActionAttribute]
		private void equip()
		{
			if (objRefTarget.Target == null)
			{
				return;
			}

			var controller = objRefTarget.Target.getComponent<Em3000ActionController>();
			if (controller == null)
			{
				return;
			}

			controller.equipWeapon(WeaponID.Scissors);
			if (controller.Em8000HandIKController != null)
			{
				controller.Em8000HandIKController.setupAll(objRefTarget.Target);
				controller.Em8000HandIKController.setActivation(app.Em3000.IK.Em8000HandIKController.Type.Left, true);
			}
		}
	}
}
