/*
 * Copies the local position, rotation and scale of selected joints from the parent transform's
 * object onto the joints with the same name hash on this object. Awake builds the list of joint
 * hashes in one of two ways. In same-name mode it takes every standard human joint present on both
 * objects; otherwise it takes the joint names in Params. Constraints run in order: a component
 * with a ConstraintJoint above it subscribes to that one's ConstraintAfterHandler and runs right
 * after it, while a component with none above drives its chain from lateUpdate.
 */
using System;
using System.Collections.Generic;

namespace app {

	[via.attribute.MenuCategoryAttribute("Behavior/Animation")]
	[via.attribute.UpdateOrderAttribute(120)]
	public class ConstraintJoint : DoomsBehavior {

		// 親からジョイントの情報を受け取る設定
		[via.attribute.DataMemberAttribute]
		private bool IsSameJointConstraint = false;

		// 各ジョイントに対してコンストレインを有効にするどうか
		[via.attribute.DataMemberAttribute]
		private bool IsEnableParam = true;

		// 各ジョイントに対して、コンストレイン内容設定
		[via.attribute.DataMemberAttribute]
		private bool IsEnableConstraintParam = true;

		/// <summary>
		/// Editor-set joint list; in Params mode it supplies the hashes, and it is also searched by
		/// name in doConstraint to pick the channels to copy.
		/// </summary>
		[via.attribute.DataMemberAttribute]
		private List<Param> Params = new List<Param>();

		public class Param {
			/// <summary>
			/// Hidden, unserialized list of choices that feeds the selector on JointName, so the
			/// editor offers only standard human joint names.
			/// </summary>
			[via.attribute.IgnoreDataMemberAttribute]
			[via.attribute.BrowsableAttribute(false)]
			public string[] JointNames = HumanJoint.Name.All;
			[via.attribute.TextEnumSelectorAttribute("JointNames")]
			public string JointName;
			[via.attribute.DescriptionAttribute("Transのコンストレイン")]
			public bool ConstraintTrans = true;
			[via.attribute.DescriptionAttribute("Rotのコンストレイン")]
			public bool ConstraintRot = true;
			[via.attribute.DescriptionAttribute("Scaleのコンストレイン")]
			public bool ConstraintScale = true;
		}

		/// <summary>
		/// Joint name hashes filled only in doAwake; each frame doConstraint looks up every one of
		/// them on both objects.
		/// </summary>
		private List<uint> CnsJointHashs = new List<uint>();

		/// <summary>
		/// Starts as an empty lambda so it can be invoked at the end of doConstraint without a null
		/// check even when no child has subscribed.
		/// </summary>
		public event System.Action ConstraintAfterHandler = () => { };

		private ConstraintJoint ConstraintParent;

		protected override void doAwake() {
			base.doAwake();

			// Same-name mode takes precedence, so IsEnableParam is ignored when it is on; with
			// both off the hash list stays empty and only the after-event fires.
			if(IsSameJointConstraint) {

				//同名ジョイントがあれば入れる
				via.GameObject parentObj = Util.getParentObject(base.GameObject);
				if(parentObj != null) {
					foreach(var jontName in HumanJoint.Name.All) {

						via.Joint parentJoint = parentObj.Transform.getJointByName(jontName);
						via.Joint joint = base.GameObject.Transform.getJointByName(jontName);

						// A hash is kept only if the joint exists on both objects at awake time; a
						// joint missing on either is never constrained.
						if(parentJoint != null && joint != null) {
							var hash = via.str.makeHash(jontName);
							CnsJointHashs.Add(hash);
						}
					}
				}
			} else if(IsEnableParam) {
				foreach(Param param in Params) {
					var hash = via.str.makeHash(param.JointName);
					CnsJointHashs.Add(hash);
				}
			}

			// Registering here chains child components to the parent's update, so a child copies
			// from a parent that has already been constrained in the same frame.
			ConstraintParent = Util.getComponentInParents<ConstraintJoint>(base.GameObject);
			if(ConstraintParent != null) {
				ConstraintParent.ConstraintAfterHandler += doConstraint;
			}
		}

		protected override void doStart() {
			base.doStart();
		}

		/// <summary>
		/// Only a component with no ConstraintJoint above it updates on its own; the others are
		/// driven through the parent's event, so none runs twice per frame.
		/// </summary>
		public override void lateUpdate() {
			if(ConstraintParent == null) {
				doConstraint();
			}
		}

		protected override void doOnDestroy() {
			base.doOnDestroy();

			// Unsubscribing keeps the parent from invoking this component's doConstraint after it
			// is destroyed.
			if(ConstraintParent != null) {
				ConstraintParent.ConstraintAfterHandler -= doConstraint;
			}
		}

		private void doConstraint() {

			// With no parent transform it returns before raising ConstraintAfterHandler, so
			// subscribed children also skip this frame.
			if(base.GameObject.Transform.Parent == null) {
				return;
			}

			// Joints are looked up by hash every frame, and a joint missing on either side is
			// skipped instead of ending the loop.
			CnsJointHashs.ForEach(delegate (uint hash) {
				via.Joint joint = base.GameObject.Transform.getJointByHash(hash);
				if(joint == null) {
					return;
				}

				var parentJoint = base.GameObject.Transform.Parent.getJointByHash(hash);
				if(parentJoint == null) {
					return;
				}

				//単純移植
				var param = Params.Find((p) => p.JointName == joint.Name);

				// When per-joint flags are on, each joint uses the Params entry whose JointName
				// matches; in same-name mode a joint without such an entry copies all channels.
				if(IsEnableConstraintParam && param != null) {
					if(param.ConstraintTrans) {
						joint.LocalPosition = parentJoint.LocalPosition;
					}
					if(param.ConstraintRot) {
						joint.LocalRotation = parentJoint.LocalRotation;
					}
					if(param.ConstraintScale) {
						joint.LocalScale = parentJoint.LocalScale;
					}
				} else {
					joint.LocalPosition = parentJoint.LocalPosition;
					joint.LocalRotation = parentJoint.LocalRotation;
					joint.LocalScale = parentJoint.LocalScale;
				}
			});

			// Raised after all joints are copied, so subscribed children read this object's final
			// pose.
			ConstraintAfterHandler();
		}
	}

}
