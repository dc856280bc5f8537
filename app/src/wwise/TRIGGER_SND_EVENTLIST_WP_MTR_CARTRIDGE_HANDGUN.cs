/*
 * Handgun cartridge event ID, identical to the general cartridge list's value.
 */
namespace app.wwise {
    internal class TRIGGER_SND_EVENTLIST_WP_MTR_CARTRIDGE_HANDGUN : TRIGGER_BASE {
        //!< Event:phy_wp_mtr_cartridge
        public const uint SND_PHY_WP_MTR_CARTRIDGE = 343720702;
    }
}
