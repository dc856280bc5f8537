/*
 * A damage receiver that never dies and deals itself no health loss, used to sense hits from a
 * player holding a chainsaw. The Damage collision layer starts disabled and is switched in
 * doLateUpdate when isActive differs from its last value. doDamage passes only hits whose attacker
 * is tagged "Player" and holds ChainSaw in the right hand; it then sets isSensedChainsaw and
 * notifies the parent's Em3000ActionController. Each late update clears the flag, so it stays true
 * only from such a hit until the next late update.
 */
using app.Em3000;
using app.Collision;

namespace app.Em8000
{
    public class Em8000ChainsawDamageSensor : DamageController
    {
        private Em3000ActionController MyAction;

        private HitController HitController;

        private bool IsActive = false;

        private bool IsActiveOld = false;

        private bool IsSensedChainsaw = false;

        public override bool isEnableDie 
        {
            get 
            {
				return false;
            }
        }

        public override bool isEnableDamage 
        {
            get 
            {
				return this.isActive;
            }
        }

        public bool isActive
        {
            get{return true;}
            set{IsActive=value;}
        }

        public bool isSensedChainsaw 
        {
            get{return IsSensedChainsaw;}
            private set{IsSensedChainsaw = value;}
        }

        protected override void doAwake()
        {
            base.doAwake();
            // The owner's action controller lives on the parent object and stays null without a
            // parent.
            this.MyAction = this.GameObject.Transform.Parent!=null?this.GameObject.Transform.Parent.GameObject.getComponent<Em3000ActionController>():null;
            this.HitController = this.GameObject.getComponent<HitController>();
        }

        protected override void doStart()
        {
            base.doStart();
            if( this.HitController != null )
            {
                // IsActiveOld starts false, so if isActive reads true the first doLateUpdate sees
                // a change and enables this layer.
                this.HitController.disableLayer( CollisionSystem.Layer.Damage );
            }
        }

        protected override void doLateUpdate()
        {
            base.doLateUpdate();

            if( this.isActive != this.IsActiveOld && this.HitController != null )
            {
                if( this.isActive == true )
                {
                    this.HitController.enableLayer( CollisionSystem.Layer.Damage );
                }
                else
                {
                    this.HitController.disableLayer( CollisionSystem.Layer.Damage );
                }
            }

            this.IsActiveOld = this.isActive;
            // Cleared every late update, so callers must read the flag between a hit and the end
            // of the frame's late update.
            this.isSensedChainsaw = false;
        }

        protected override void doDamage( DamageRecord record )
        {
            base.doDamage( record );

            if( this.isActive == false )
            {
                return;
            }
            // Hits from anything not tagged "Player", or with no attacker, are ignored.
            if ( record.DamageInfo.attackOwner == null || record.DamageInfo.attackOwner.Tag != "Player" )
            {
                return;
            }

            EquipManager equipManager = record.DamageInfo.attackOwner != null ? record.DamageInfo.attackOwner.getComponent<EquipManager>() : null;
            // Only the right-hand weapon is checked. A missing EquipManager gives Etc, which
            // fails the check below.
            WeaponID weaponId = equipManager != null ? equipManager.getEquipWeaponId( CharacterDefine.Hand.Right ) : WeaponID.Etc;

            if ( weaponId != WeaponID.ChainSaw )
            {
                return;
            }

            this.isSensedChainsaw = true;
            if( this.MyAction != null )
            {
                // The damage info is passed on so the action controller can react to the chainsaw
                // hit.
                this.MyAction.notifyChainsawSense( record.DamageInfo );
            }

            return;
        }

        protected override float calcDamage(HitController.DamageInfo info)
        {
            // Zero damage, so hits on this sensor only signal and never reduce health.
            return 0.0f;
        }
    }
}
