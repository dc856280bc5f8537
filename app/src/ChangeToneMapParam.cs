/*
 * Tone-mapping zone trigger that does two things on contact while Enabled. It follows the entering
 * object's PlayerCamera to its camera and hands TargetData to that camera's ToneMapController for
 * animation. It then copies the five OneTimeSetData values straight onto the camera's
 * via.render.ToneMapping component. The two halves are independent: a missing controller skips
 * only the request and a missing ToneMapping skips only the direct write, while a missing
 * PlayerCamera or camera skips both.
 */
using via.attribute;

using via;
using via.render;
using via.gui;

using System.Runtime.CompilerServices;

using app;

namespace app{
    /// <summary>
    /// On entry, sends animated data to ToneMapController and also writes OneTimeSetData straight
    /// onto the camera's ToneMapping at once.
    /// </summary>
    public class ChangeToneMapParam : via.Behavior, via.physics.IColliders {
    
        //おまけ機能ここから
        [DataMember][Description("ゾーンに入った時にアニメーションさせたいToneMappingのパラメータ")]
        private ToneMapController.ControlData TargetData = new ToneMapController.ControlData();
    
        /// <summary>
        /// Applied directly once per entry, independently of the controller's own animation.
        /// </summary>
        [Description("ゾーンに入った時に一度だけ設定するToneMappingのパラメータ")]
        public ToneMappingParam OneTimeSetData = new ToneMappingParam();
        
        /// <summary>
        /// Plain holder of the five values copied at entry. If the instance is left untouched, the
        /// defaults are written: adaptive exposure, white points 0.5 to 10, white range 0.98 and
        /// tonemap range 0.1.
        /// </summary>
        public class ToneMappingParam{
                                    public via.render.ToneMapping.AutoExposure AutoExposure = via.render.ToneMapping.AutoExposure.USE_ADAPTATION;       //自動露出
                                    public float MaxWhitePoint = 10.0f;                                                                                 //最大ホワイトポイント
                                    public float MinWhitePoint = 0.5f;                                                                                  //最小ホワイトポイント
                                    public float WhiteRange = 0.98f;                                                                                    //ホワイトポイント範囲
                                    public float TonemapRange = 0.1f;
        }
        //おまけ機能ここまで
    
        public void onContact( via.physics.CollisionInfo collisionInfo ){
            if(Enabled){
                // Only CollidableB is inspected; an object without PlayerCamera ends the call with
                // no effect.
                PlayerCamera cote = collisionInfo.CollidableB.GameObject.getComponent<PlayerCamera>();
                if( cote != null){
                    //カメラ
                    via.Camera cam = cote.camera;
                    if( cam != null){
                        //カメラの持っているパラメータにリクエストを投げます
                        ToneMapController toneCont = cam.GameObject.getComponent< ToneMapController >();
                        if(toneCont != null){
                            toneCont.requestControl(TargetData);
                        }
                        //ゾーンに入った瞬間に入力してくれる分
                        if(OneTimeSetData != null){
                            
                                // Written whether or not a ToneMapController exists; a camera
                                // without a ToneMapping component skips this part.
                                via.render.ToneMapping ToneMapComponent = cam.GameObject.getComponent<via.render.ToneMapping>();
                                if( ToneMapComponent != null){
                                    // Auto exposure goes through a setter while the other four are
                                    // plain property writes. All five are overwritten on every
                                    // entry, so re-entering the zone writes these values again
                                    // even if something changed them meanwhile.
                                    ToneMapComponent.setAutoExposure(OneTimeSetData.AutoExposure);
                                    ToneMapComponent.MaxWhitePoint = OneTimeSetData.MaxWhitePoint;
                                    ToneMapComponent.MinWhitePoint = OneTimeSetData.MinWhitePoint;
                                    ToneMapComponent.WhiteRange = OneTimeSetData.WhiteRange;
                                    ToneMapComponent.TonemapRange = OneTimeSetData.TonemapRange;
                                }
                        }
                        //おまけ機能終わり
                    }
                }
            }
        }
        public void onOverlapping( via.physics.CollisionInfo collisionInfo ){}
        public void onSeparate( via.physics.CollisionInfo collisionInfo ){}
    }
}
