/*
 * Listens for chain collision contacts through ChainHelper, sorts each contact into a contact
 * level from how fast it closes in, and plays the Wwise sound effect set up for that level.
 * doAwake caches the components and hashes the sound trigger names, doStart registers the handler,
 * and doOnDestroy clears it. The handler and doUpdate share one held contact record under a lock.
 * A new contact replaces the record only when its level is higher, and doUpdate drops the record
 * once its level's interval time has passed. Subclasses can hook raw contacts through onContact or
 * accepted ones through onContactEvent.
 */
using via;
using static via.collision;
using via.physics;
using via.wwise;

namespace app.Chain {
    [via.attribute.UpdateOrder(0)]
    public class ChainContact : DoomsUpdater {
        private ChainHelper MyChainHelper;
        private WwiseContainerApp MyWwiseContainerApp;
        private ContactInformation MyChainContactInfo;
        /// <summary>
        /// Parallel to SEParameterArray: entry i holds the hash of entry i's TriggerName.
        /// </summary>
        private uint[] MySEHashArray;

        [via.attribute.DataMember]
        private bool IsDebug; 
        [via.attribute.DataMember]
        protected ChainContactData MyChainContactData;
        protected WwiseContainerApp WwiseContainerApp => MyWwiseContainerApp;
        protected ChainContactData ChainContactData => MyChainContactData;
        protected ChainHelper ChainHelper => MyChainHelper;
        protected override void doAwake()
        {
            base.doAwake();
            MyChainHelper = GameObject.getComponent<ChainHelper>(); 
            MyWwiseContainerApp = GameObject.getComponent<WwiseContainerApp>();

            // Hashed once here so onContactEvent can pass the hash by index.
            MySEHashArray = new uint[ChainContactData.SEParameterArray.Length];
            for (int i = 0; i < ChainContactData.SEParameterArray.Length; i++) {
                MySEHashArray[i] = via.str.makeHash(ChainContactData.SEParameterArray[i].TriggerName);
            }
        }

        protected override void doStart()
        {
            base.doStart();
            MyChainHelper.addContactEvent(handlerChainContactEvent); 
        }

        /// <summary>
        /// Guards MyChainContactInfo, which doUpdate and the contact handler both read and replace.
        /// </summary>
        object LockContactInfo = new object();
        protected override void doUpdate()
        {
            base.doUpdate();
            lock (LockContactInfo) {
                if (MyChainContactInfo == null) return;
                MyChainContactInfo.Time += Application.ElapsedSecond;
                // The level is cast to an index into ContactParameterArray, so every level must
                // fall inside that array. The record is kept until its accumulated time reaches
                // that level's IntervalTime.
                if (MyChainContactInfo.Time < MyChainContactData.ContactParameterArray[(int)MyChainContactInfo.ContactLevel].IntervalTime) return;
                MyChainContactInfo = null;
            }
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();
            MyChainHelper.clearContactEvent();
        }

        private void handlerChainContactEvent(via.collision.Contact contact, via.physics.Collidable col) {
            onContact(contact, col);
            lock (LockContactInfo) {
                // Penetration per frame time, so a negative contact distance gives a positive
                // value. For example, a distance of -0.02 over 0.016 s gives 1.25.
                var time = -contact.distance / Application.ElapsedSecond;
                var info = new ContactInformation(ChainContactData.ContactParameterArray, contact.pos, contact.normal, time);
                // onContact has already run by this point, so subclasses still see contacts
                // rejected here.
                if (!info.IsValid) return;

                if(MyChainContactInfo == null) {
                    MyChainContactInfo = info;
                }
                else {
                    // While a record is held, equal or lower levels are ignored, so no sound is
                    // retriggered until doUpdate clears it.
                    if (MyChainContactInfo.ContactLevel >= info.ContactLevel) return;
                    MyChainContactInfo = info;
                }
                onContactEvent(MyChainContactInfo);
            }
        }
        /// <summary>
        /// Called for every raw contact, outside the lock and before any level filtering.
        /// </summary>
        protected virtual void onContact(via.collision.Contact contact, via.physics.Collidable col)
        {

        }
        protected virtual void onContactEvent(ContactInformation contactInformation) {
            // Plays only the first SE entry whose level matches. Nothing plays if none match.
            for (int i = 0; i < ChainContactData.SEParameterArray.Length; i++) {
                if(ChainContactData.SEParameterArray[i].TriggerContactLevel == contactInformation.ContactLevel) {
                    WwiseContainerApp.trigger(MySEHashArray[i], contactInformation.Position);
                    return;
                }
            }
        }
    }
}
