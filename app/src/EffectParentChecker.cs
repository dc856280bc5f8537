/*
 * Watches a follow target from lateUpdate and reacts when the target is gone or hidden. It applies
 * the configured action to the EffectPlayer on each given object, then disables itself. setup must
 * run before the first lateUpdate; otherwise a null target counts as a disappearance and the
 * checker deactivates at once.
 */
using System;

namespace app
{
    [via.attribute.UpdateOrderAttribute(120)]
    public class EffectParentChecker : via.Behavior
    {
        via.GameObject FollowTarget;
        /// <summary>
        /// Objects whose EffectPlayer components receive the action.
        /// </summary>
        via.GameObject[] EffectObjects;
        EffectCommonDefine.EffectActionOnParentDisappear Action;

        public void setup(via.GameObject[] goArray,
                                EffectCommonDefine.EffectActionOnParentDisappear action,
                                via.GameObject followTarget)
        {
            Action = action;

            FollowTarget = followTarget;

            EffectObjects = goArray;
        }

        /// <summary>
        /// After deactivate, this matches only a null object.
        /// </summary>
        public bool isChecking(via.GameObject go)
        {
            return FollowTarget == go;
        }

        public void updateCheck()
        {
            // A missing target triggers the action whatever it is; None changes nothing but still
            // deactivates.
            if (FollowTarget == null)
            {
                onParentDisappear();
                deactivate();
                return;
            }

            // A hidden target triggers only when an action is set; with None, watching continues.
            if ( (!FollowTarget.Draw) && (Action != EffectCommonDefine.EffectActionOnParentDisappear.None) )
            {
                onParentDisappear();
                deactivate();
            }
        }

        public override void lateUpdate()
        {
            base.lateUpdate();
            updateCheck();
        }

        void onParentDisappear()
        {
            switch (Action)
            {
                case EffectCommonDefine.EffectActionOnParentDisappear.Finish:
                    foreach (via.GameObject go in EffectObjects)
                    {
                        via.effect.EffectPlayer ep = go.getComponent<via.effect.EffectPlayer>();
                        if (ep != null)
                            ep.Action = via.effect.PlayerAction.Finish;
                    }
                    break;

                // Kill is carried out as PlayerAction.Stop.
                case EffectCommonDefine.EffectActionOnParentDisappear.Kill:
                    foreach (via.GameObject go in EffectObjects)
                    {
                        via.effect.EffectPlayer ep = go.getComponent<via.effect.EffectPlayer>();
                        if (ep != null)
                            ep.Action = via.effect.PlayerAction.Stop;
                    }
                    break;

                case EffectCommonDefine.EffectActionOnParentDisappear.None:
                    break;

                // Unparent changes nothing on the players here.
                case EffectCommonDefine.EffectActionOnParentDisappear.Unparent:
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Drops the references and disables the component, so lateUpdate checks stop.
        /// </summary>
        void deactivate()
        {
            FollowTarget = null;
            EffectObjects = null;
            Enabled = false;
        }
    }
}
