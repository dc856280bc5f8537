/*
 * A corpse object that takes over from a living enemy. setLivingBody records the source and
 * reparents the corpse. doStart copies the joint pose and mesh parts onto it. update then swaps
 * visibility after the first lateUpdate, and later destroys the corpse once it is off screen and
 * far from the player camera. setLivingBody has to be called before doStart for the copy to run.
 */
using via;

namespace app
{
    public class EnemyDeadbodyController : DoomsBehavior
    {
        public GameObject livingbody { get; private set; }
        /// <summary>
        /// InCameraRateX and InCameraRateY are passed straight to CameraManager.isInCameraView in
        /// update.
        /// </summary>
        [via.attribute.DescriptionAttribute("画面アウトのX比率")]
        [via.attribute.DataMemberAttribute]
		private float InCameraRateX = 1.2f;
        [via.attribute.DataMemberAttribute]
        [via.attribute.DescriptionAttribute("画面アウトのY比率")]
        private float InCameraRateY = 1.2f;
        [via.attribute.DataMemberAttribute]
        [via.attribute.DescriptionAttribute("画面アウトのカメラとの距離")]
        private float DistanceFromCamera = 8f;
        /// <summary>
        /// When true, the corpse is parented under the first object tagged Souko, the living body
        /// is deactivated, and update never destroys the corpse.
        /// </summary>
        [via.attribute.DataMemberAttribute]
        [via.attribute.DescriptionAttribute("死体を倉庫に送るかどうか, 倉庫に送ると非表示対応は手動になる")]
        private bool IsFeedSouko = false;
        /// <summary>
        /// Cleared by setLivingBody and doAwake and set in lateUpdate, so update acts only after at
        /// least one lateUpdate has run.
        /// </summary>
        private bool isReady { get; set; }

        public virtual void setLivingBody(GameObject body)
        {
            this.livingbody = body;
            this.isReady = false;

            // Keeps this parent when IsFeedSouko is off or no Souko object exists. With no parent
            // at all, the corpse is not reparented.
            var ParentObject = Util.getParentObject(body);
            if(this.IsFeedSouko)
            {
                var obj_list = ObjectManager.findObjectListWithTag("Souko");
                if(obj_list.Count > 0)
                {
                    ParentObject = obj_list[0];
                }
            }
            if(ParentObject != default(GameObject))
            {
                Util.connectParent(ParentObject, this.GameObject);
            }
        }

		protected virtual void adjustBody()
		{
			var i = 0;
			// Joints are copied by index, so the corpse needs at least as many joints, in the same
			// order, as the living body; the same holds for mesh parts below.
			foreach(var src_joint in this.livingbody.Transform.Joints)
			{
				var this_joint = this.GameObject.Transform.Joints[i];
				this_joint.LocalPosition = src_joint.LocalPosition;
				this_joint.LocalRotation = src_joint.LocalRotation;
				this_joint.LocalScale = src_joint.LocalScale;
				i++;
			}
			this.GameObject.Transform.LocalScale = this.livingbody.Transform.LocalScale;


			var src_mesh = this.livingbody.getComponent<via.render.Mesh>();
			var this_mesh = this.GameObject.getComponent<via.render.Mesh>();
			i = 0;
			foreach(var is_enable in src_mesh.PartsEnable)
			{
				this_mesh.PartsEnable[i] = is_enable;
				i++;
			}

			//!< Em2000の表情制御には影響しないので関数を下記呼び出しで上書きする。
			//EmBaseカテゴリは共通でこれらを持っている前提の関数にすると、対応してないキャラで挙動不審になるので注意。
			var src_face = Util.getComponentInChildren<EnemyFaceController>(this.livingbody);
			// The face copy runs only when both bodies have an EnemyFaceController with a Mesh;
			// otherwise it is skipped silently.
			if(src_face != default(EnemyFaceController))
			{
				var src_face_mesh = src_face.GameObject.getComponent<via.render.Mesh>();
				if(src_face_mesh != default(via.render.Mesh))
				{
					var this_face = Util.getComponentInChildren<EnemyFaceController>(this.GameObject);
					if(this_face != default(EnemyFaceController))
					{
						var this_face_mesh = this_face.GameObject.getComponent<via.render.Mesh>();
						if(this_face_mesh != default(via.render.Mesh))
						{
							i = 0;
							foreach(var is_enable in src_face_mesh.PartsEnable)
							{
								this_face_mesh.PartsEnable[i] = is_enable;
								i++;
							}
						}
					}
				}
			}
		}

        protected override void doAwake()
        {
            base.doAwake();

            this.isReady = false;
        }

        protected override void doStart()
        {
            base.doStart();

            if(this.livingbody != null)
            {
                this.adjustBody();
            }
        }

        public override void update()
        {
            base.update();

            // On the first ready update, shows the corpse and hides the living body. This runs
            // once, because DrawSelf is true afterwards.
            if(this.isReady == true && this.GameObject.DrawSelf == false)
            {
                this.GameObject.DrawSelf = true;
                livingbody.DrawSelf = false;

                if(this.IsFeedSouko == true)
                {
                    Util.setActive(this.livingbody, false);
                }
            }
            else if(this.isReady == true && this.GameObject.DrawSelf == true && this.IsFeedSouko == false)
            {
                if(SingletonBehavior<CameraManager>.Instance.isInCameraView(this.GameObject.Transform.Position, this.InCameraRateX, this.InCameraRateY) == false)
                {
                    if(SingletonBehavior<CameraManager>.Instance.playerCamera != null)
                    {
                        // With the default of 8, the corpse is destroyed once 64 <= distanceSq
                        // from the player camera. With no player camera, nothing is destroyed.
                        if(MathEx.sq(this.DistanceFromCamera) <= MathEx.distanceSq(SingletonBehavior<CameraManager>.Instance.playerCamera.GameObject.Transform.Position, this.GameObject.Transform.Position))
                        {
                            GameObject.destroy(this.GameObject);
                        }
                    }
                }
            }
        }

        public override void lateUpdate()
        {
            base.lateUpdate();

            this.isReady = true;
        }
    }
}
