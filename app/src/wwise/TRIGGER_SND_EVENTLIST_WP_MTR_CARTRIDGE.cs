/*
 * Single cartridge event ID, equal in the handgun and shotgun lists.
 */
namespace app.wwise {
    internal class TRIGGER_SND_EVENTLIST_WP_MTR_CARTRIDGE : TRIGGER_BASE {
        //!Event:phy_wp_mtr_cartridge
        public const uint SND_PHY_WP_MTR_CARTRIDGE = 343720702;
    }
}
