/*
 * Drives a weapon's hand light from the equip manager's light power state. doStart looks for the
 * effect manager below this object, the equip manager above it and an IES light under the effect
 * manager. Only when all three exist does it hide the light, subscribe onLightStatusChanged and
 * write DefaultLightEnable as the initial power. Each power change then shows or hides the light
 * object and starts or finishes the light-shaft effect. doOnDestroy finishes any running shaft and
 * unsubscribes.
 */
using via;
using via.attribute;

namespace app
{
    [via.attribute.MenuCategoryAttribute("Behavior/Weapons")]
    public class HandLightNpc : Weapon
    {
        private GameObject LightObject;

        private ObjectEffectManager EffectManager;

        private bool Condition
        {
            get;set;
        }

        /// <summary>
        /// The initial power written to the equip manager in doStart. It is never applied if any of
        /// the three components is missing.
        /// </summary>
        public bool DefaultLightEnable = true;

        // Create a light column effect during light-up
        private CreatedEffectContainer ContainerLightShaft;

        private EquipManager EquipManager;

        //============================================================
        //Override methods
        //============================================================
        protected override void doStart()
        {
            base.doStart();
            EffectManager = Util.getComponentInChildren<ObjectEffectManager>(GameObject);
            EquipManager = Util.getComponentInParent<EquipManager>(GameObject);
            LightObject = EffectManager != null ? Util.getComponentInChildren<via.render.IESLight>(EffectManager.GameObject)?.GameObject : null;

            // A missing component ends setup here with Condition false. No handler is subscribed,
            // so onLightStatusChanged, which uses LightObject and EffectManager without null
            // checks, is not reached through this object.
            if (EffectManager == null || EquipManager == null || LightObject == null)
            {
                Condition = false;
                return;
            }

            //Lights are baked into the main effects from the beginning
            LightObject.DrawSelf = false;

            EquipManager.OnLightPowerChanged += onLightStatusChanged;
            //The light column will be also updated here.
            EquipManager.IsLightOn = DefaultLightEnable;
            Condition = true;
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();
            // Finishes a shaft that is still running when the weapon is destroyed, and drops the
            // reference.
            if (ContainerLightShaft != null)
            {
                ContainerLightShaft.finishAll();
                ContainerLightShaft = null;
            }

            if (EquipManager != null)
            {
                EquipManager.OnLightPowerChanged -= onLightStatusChanged;
            }
        }

        //============================================================
        //Private
        //============================================================
        private void onLightStatusChanged(bool flag)
        {
            // A true flag shows the light object and requests a new shaft effect. A false flag
            // hides it and finishes the current shaft, if there is one.
            LightObject.DrawSelf = flag;
            if (flag)
            {
                ContainerLightShaft = EffectManager.requestEffect(Define.Effect.LightShaft);
            }
            else
            {
                if (ContainerLightShaft != null)
                {
                    ContainerLightShaft.finishAll();
                    ContainerLightShaft = null;
                }
            }
        }

        public class Define
        {
            public class Effect
            {
                public static readonly EffectID LightShaft = new EffectID(0u, 0u);
            }
        }
    }
}
