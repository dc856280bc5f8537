/*
 * Supplies the transform that effect code treats as the camera. The base class returns the main
 * view's primary camera, while the custom subclass prefers the E3CameraControl found from
 * CameraManager's main camera.
 */
using app;
using AppE3;

using via;

namespace app
{
public class EPVCameraHelper
{
    public virtual Transform getCameraTrans()
    {
        return SceneManager.MainView.PrimaryCamera.GameObject.Transform;
    }
}

public class EPVCameraHelperCustom : EPVCameraHelper
{
    public override Transform getCameraTrans()
    {
        GameObject mainCameraGameObject = SingletonBehavior<CameraManager>.Instance.mainCamera.GameObject;
        
        E3CameraControl cameraControl = Util.getComponentInParents<E3CameraControl>(mainCameraGameObject);
        if ( cameraControl==null ) {
            //見つからなかったので、カメラをそのまま返す
            return mainCameraGameObject.Transform;
        }
        
        return cameraControl.GameObject.Transform;
    }
}

}
