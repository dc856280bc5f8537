/*
 * When another collider touches this one, this passes a configured film-grain setting to the
 * FilmGrainController on the player camera. Nothing happens unless the component is enabled and
 * every link from collider to PlayerCamera to camera to controller exists.
 */
using via.attribute;

using via;
using via.render;
using via.gui;

using System.Runtime.CompilerServices;

using app;

namespace app{
    public class ChangeFilmGrainParam : via.Behavior, via.physics.IColliders {

        //おまけ機能ここから
        [Description("設定したいデータ")]
        [DataMember] private FilmGrainController.ControlData TargetData = new FilmGrainController.ControlData();
        //おまけ機能ここまで

        public void onContact( via.physics.CollisionInfo collisionInfo ){
            if(Enabled){
                // The PlayerCamera is looked for on the collidable B side of the collision, and
                // any other object is ignored.
                PlayerCamera cote = collisionInfo.CollidableB.GameObject.getComponent<PlayerCamera>();
                if( cote != null){
                    //カメラ
                    via.Camera cam = cote.camera;
                    if( cam != null){
                        //カメラの持っているパラメータにリクエストを投げます
                        FilmGrainController grainCont = cam.GameObject.getComponent< FilmGrainController >();
                        if(grainCont != null){
                            grainCont.requestControl(TargetData);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Staying in or leaving the volume sends nothing, so the setting requested on contact is
        /// not reverted here.
        /// </summary>
        public void onOverlapping( via.physics.CollisionInfo collisionInfo ){}
        public void onSeparate( via.physics.CollisionInfo collisionInfo ){}
    }
}
