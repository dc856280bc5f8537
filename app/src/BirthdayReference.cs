/*
 * Keeps one BirthdaySealedSetting reachable through the master's reference service; registering
 * replaces any earlier one, and getSealedSetting returns null after removal.
 */
using via;

namespace app
{
    public class BirthdayReference : Behavior
    {
        private BirthdaySealedSetting Bss;

        public void registerSealedSetting(BirthdaySealedSetting bss)
        {
            Bss = bss;
        }

        public void removeSealedSetting()
        {
            Bss = null;
        }

        public BirthdaySealedSetting getSealedSetting()
        {
            return Bss;
        }
    }
}
