/*
 * Reports whether a joint on a target object lies within a distance threshold of a trigger
 * object's position.
 */
using System;
using via;

namespace AppE3 {
	//対象が指定のオブジェクトと当たっているかの判定
	public class E3CheckInteract : Behavior {
		[via.attribute.DataMember][via.attribute.DisplayName("判定用オブジェクト")]private GameObjectRef _ObjTrigger;
		[via.attribute.DataMember][via.attribute.DisplayName("対象のオブジェクト")]private GameObjectRef _ObjTarget;
		[via.attribute.DataMember][via.attribute.DisplayName("ジョイント名")]private String _NameJoint = "";

		[via.attribute.DataMember][via.attribute.DisplayName("判定用距離")]private float _ThreashouldDist = 0;

		private GameObject _ObjTriggerLocal;
		private GameObject _ObjTargetLocal;

		//接触しているかどうかの判定
		public bool checkInteract(){
			// Returns false when either cached object is missing or the joint name is not found.
			// The test is inclusive, so with a threshold of 0.5 a distance of exactly 0.5 counts
			// as contact, and the default threshold of 0 only matches positions that coincide.
			bool isInteract = false;
			if (null == _ObjTriggerLocal) {
				return isInteract;
			}
			if (null == _ObjTargetLocal) {
				return isInteract;
			}

			//対象ゲームオブジェクトのJointを探す
			var joint = _ObjTargetLocal.Transform.getJointByName (_NameJoint);
			if ( null == joint) {
				return isInteract;
			}
			//Jointの位置と判定用のゲームオブジェクトの位置の距離が閾値以下であれば接触してる
			var dist = via.vector.distance (_ObjTriggerLocal.Transform.Position, joint.Position);
			if (_ThreashouldDist >= dist) {
				isInteract = true;
			}

			return isInteract;
		}
	}
}
