/*
 * When another collider touches this one, this passes a configured fog setting to the
 * FogController on the player camera. It follows the same enabled check and the same chain of null
 * checks as the film-grain trigger.
 */
using via.attribute;

using via;
using via.render;
using via.gui;

using System.Runtime.CompilerServices;

using app;

namespace app{
    public class ChangeFogParam : via.Behavior, via.physics.IColliders {

        //おまけ機能ここから
        [DataMember][Description("設定したいデータ")]
        private FogController.ControlData TargetData = new FogController.ControlData();
        //おまけ機能ここまで

        public void onContact( via.physics.CollisionInfo collisionInfo ){
            if(Enabled){
                // Only a collidable B that carries a PlayerCamera leads to a request.
                PlayerCamera cote = collisionInfo.CollidableB.GameObject.getComponent<PlayerCamera>();
                if( cote != null ){
                    //カメラ
                    via.Camera cam = cote.camera;
                    if( cam != null ){
                        //カメラの持っているパラメータにリクエストを投げます
                        FogController fogCont = cam.GameObject.getComponent< FogController >();
                        if(fogCont != null){
                            fogCont.requestControl(TargetData);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Only first contact sends a request; overlapping and separating leave the fog setting as
        /// it is.
        /// </summary>
        public void onOverlapping( via.physics.CollisionInfo collisionInfo ){}
        public void onSeparate( via.physics.CollisionInfo collisionInfo ){}
    }
}
