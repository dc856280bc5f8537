/*
 * Extends ChainContact so that contacts push the chain. Each raw contact that closes in fast
 * enough applies an impulse along the contact normal. When IsInteractiveContact is set and the
 * other object has a ChainHelper, the value is split evenly between the two chains, which are
 * pushed in opposite directions. It also defines data types that add a per-level reaction
 * probability.
 */
using app.Chain;
using via;
using static via.collision;
using via.physics;

namespace app.Em8000
{
    public class Em8000CorpsebagChainContact : ChainContact
    {
        [via.attribute.Description("双方向衝突を行うか")]
        [via.attribute.DataMember]
        private bool IsInteractiveContact;



        public class Em8000CorpsebagContactEventPatameter : ContactEventParameterBase {
            [via.attribute.DisplayName("ReactionRate:リアクションを取る確率")]
            [via.attribute.DataMember]
            [via.attribute.Slider(0, 1)]
            private float MyReactionRatio;
            public float ReactionRate => MyReactionRatio;
        }
        public class Em8000CorpsebagChainContactData : ChainContactData {

            public Em8000CorpsebagContactEventPatameter[] ContactEventPatameterArray => MyContactEventPatameterArray;
            [via.attribute.DisplayName("【Em8000Corpsebag用】衝突時イベント設定")]
            [via.attribute.DataMember]
            private Em8000CorpsebagContactEventPatameter[] MyContactEventPatameterArray = new Em8000CorpsebagContactEventPatameter[3];
        }

        /// <summary>
        /// One impulse setting shared by every instance and used for all contact pushes.
        /// </summary>
        private static readonly ImpulseForceParameter ContactImpulseForce = new ImpulseForceParameter(
            0,
            0.005f,
            0.3f
        );

        protected override void onContact(Contact contact, Collidable col)
        {
            base.onContact(contact, col);
            // Same penetration-per-frame-time estimate as the base handler.
            var time = -contact.distance / Application.ElapsedSecond;
            // Skips slow contacts. For example, a distance of -0.0001 over 0.016 s gives 0.00625,
            // below 0.01, so no push is applied.
            if (0.01f > time) return;

            var collisideChain = IsInteractiveContact && col.GameObject != null ? col.GameObject.getComponent<ChainHelper>() : null;
            if(null != collisideChain) {
                // Each chain gets half, so a value of 1.0 becomes 0.5 on each side.
                var value = time / 2;
                // This chain is pushed along the negative normal and the other chain along the
                // positive normal.
                ChainHelper.setChainImpulseForce(ContactImpulseForce, contact.pos, -contact.normal, value);
                collisideChain.setChainImpulseForce(ContactImpulseForce, contact.pos, contact.normal, value);
            }
            else {
                ChainHelper.setChainImpulseForce(ContactImpulseForce, contact.pos, -contact.normal, time);
            }
        }
    }
}
