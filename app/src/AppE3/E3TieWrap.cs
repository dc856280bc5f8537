/*
 * Each late update, copies the world position and rotation of two dummy objects onto two joints of
 * this object's transform: "_02" for the left side and "_01" for the right. The joints and dummies
 * are resolved once at start. If any of the four is missing, the frame is skipped entirely, so one
 * side never moves without the other.
 */
using app.fsm;
using app;
using via;
using via.attribute;
using via.hid;
using app.vr;

namespace AppE3
{
    // ----------------------------------
    //
    // カセットダミー同期スクリプト
    // ※いわゆるズレ防止
    //
    // ----------------------------------
    [UpdateOrder(30)]
	public class E3TieWrap : Behavior
	{
        // ------------------
        // 
        // インスペクタ変数
        // 
        // ------------------
        public via.GameObjectRef TieWrapDummy_L;
        public via.GameObjectRef TieWrapDummy_R;
        private via.GameObject TieWrapDummy_L_Local;
        private via.GameObject TieWrapDummy_R_Local;
        private via.Joint _JointLeftTieWrap;
        private via.Joint _JointRightTieWrap;

        // ------------------
        // 
        // 更新系
        // 
        // ------------------
		public override void start()
		{
            // 取得
            _JointLeftTieWrap = this.GameObject.Transform.getJointByName("_02");
            // Joint names are fixed here rather than set in the inspector.
            _JointRightTieWrap = this.GameObject.Transform.getJointByName("_01");
            
            // Dummies are read only at start, so changing the references later has no effect.
            TieWrapDummy_L_Local = TieWrapDummy_L.Target;
            TieWrapDummy_R_Local = TieWrapDummy_R.Target;
		}

		public override void lateUpdate()
		{
			if( !IsExistJoint ) return;

            _JointLeftTieWrap.Position = TieWrapDummy_L_Local.Transform.Position;
            _JointLeftTieWrap.Rotation = TieWrapDummy_L_Local.Transform.Rotation;

            _JointRightTieWrap.Position = TieWrapDummy_R_Local.Transform.Position;
            _JointRightTieWrap.Rotation = TieWrapDummy_R_Local.Transform.Rotation;
		}

        // ------------------
        // 
        // プロパティ
        // 
        // ------------------
		private bool IsExistJoint
		{
			get
			{
				// All four references must resolve; a single missing one disables both sides.
				if( !TieWrapDummy_L_Local || !TieWrapDummy_R_Local
                 || !_JointLeftTieWrap || !_JointRightTieWrap ) return false; 

				return true;
			}
		}
	}
}
