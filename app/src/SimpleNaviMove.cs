/*
 * Moves this GameObject along a path from a NavigationSurface on the same object. Callbacks are
 * hooked in awake and removed in onDestroy. A caller sets a target, calls requestNavigation and
 * then polls IsComplate, which the completion callback sets. Each update callback steps the
 * position by the given direction, scaled by frame time and MoveSpeed.
 */
using via;
using via.navigation;

namespace app
{
    public class SimpleNaviMove : Behavior
    {
        public float MoveSpeed = 2.5f;

        private NavigationSurface navigationSurface;

        public bool IsComplate { get; set; }

        public override void awake()
        {
            base.awake();

            navigationSurface = GameObject.getComponent<NavigationSurface>();
            // Without a surface or a delegate handle nothing is hooked, and the request and target
            // methods do nothing.
            if (navigationSurface != null && navigationSurface.DelegateHandle != null)
            {
                navigationSurface.DelegateHandle.NavigationUpdateDelegate += naviUpdate;
                navigationSurface.DelegateHandle.NavigationCompleteDelegate += complete;
                navigationSurface.DelegateHandle.NavigationFailDelegate += naviFail;
            }
        }

        public override void onDestroy()
        {
            base.onDestroy();

            if (navigationSurface != null && navigationSurface.DelegateHandle != null)
            {
                if (navigationSurface.DelegateHandle.NavigationUpdateDelegate != null) 
                    navigationSurface.DelegateHandle.NavigationUpdateDelegate -= naviUpdate;
                if (navigationSurface.DelegateHandle.NavigationCompleteDelegate != null)
                    navigationSurface.DelegateHandle.NavigationCompleteDelegate -= complete;
                if (navigationSurface.DelegateHandle.NavigationFailDelegate != null)
                    navigationSurface.DelegateHandle.NavigationFailDelegate -= naviFail;
            }
        }

        public void requestNavigation()
        {
            if (navigationSurface != null)
            {
                // Per-frame updating is turned on before navigation starts, and IsComplate is
                // cleared so that an earlier completion is not read as this one.
                GameObject.UpdateSelf = true;
                navigationSurface.start();
                IsComplate = false;
            }
        }

        public void setNavigationTarget(GameObject go)
        {
            if (navigationSurface != null)
            {
                // A null target is ignored, and the previous target stays.
                if (go != null)
                    navigationSurface.TargetGameObject = go;
            }
        }
        public void setNavigationTarget(vec3 Pos)
        {
            if (navigationSurface != null)
            {
                navigationSurface.TargetPos = Pos;
            }
        }

        private void complete()
        {
            IsComplate = true;
        }

        private void naviUpdate(NavigationInfo navigation_info)
        {
            vec3 navigationMoveDir = navigation_info.DirectionVector;
            // The step scales with frame time: a direction of length 1, 0.016 seconds and
            // MoveSpeed 2.5 move 0.04 units.
            GameObject.Transform.Position += navigationMoveDir * Application.ElapsedSecond * MoveSpeed;
        }

        private void naviFail(FailReport report)
        {
            if (navigationSurface != null)
            {
                // On failure navigation stops and IsComplate stays false, so a caller polling it
                // keeps waiting.
                navigationSurface.stop();
            }
        }
    }
}
