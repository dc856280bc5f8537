/*
 * Ambient-occlusion zone trigger. On contact while Enabled, it follows the entering object's
 * PlayerCamera to its via.Camera, finds an SSAOController on that camera's own object, and hands
 * the serialized TargetData to requestControl. Each lookup can return null, and any null ends the
 * call silently with nothing changed.
 */
using via.attribute;

using via;
using via.render;
using via.gui;

using System.Runtime.CompilerServices;

using app;

namespace app{
    /// <summary>
    /// Passes its data to the camera's SSAOController on entry only; nothing is undone on leaving.
    /// </summary>
    public class ChangeSSAOParam : via.Behavior, via.physics.IColliders {
    
        //おまけ機能ここから
        [DataMember][Description("設定したいデータ")]
        private SSAOController.ControlData TargetData = new SSAOController.ControlData();
        //おまけ機能ここまで
    
        public void onContact( via.physics.CollisionInfo collisionInfo ){
            if(Enabled){
                // Non-camera colliders are skipped.
                PlayerCamera cote = collisionInfo.CollidableB.GameObject.getComponent<PlayerCamera>();
                // The PlayerCamera was looked up on CollidableB only; CollidableA of the pair is
                // never inspected.
                if( cote != null){
                    //カメラ
                    via.Camera cam = cote.camera;
                    if( cam != null){
                        //カメラの持っているパラメータにリクエストを投げます
                        SSAOController ssaoCont = cam.GameObject.getComponent< SSAOController >();
                        if(ssaoCont != null){
                            ssaoCont.requestControl(TargetData);
                        }
                    }
                }
            }
        }
        public void onOverlapping( via.physics.CollisionInfo collisionInfo ){}
        public void onSeparate( via.physics.CollisionInfo collisionInfo ){}
    }
}
