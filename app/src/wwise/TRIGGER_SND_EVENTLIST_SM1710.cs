

/*
 * Holds only TEST_TRIG, here without an Obsolete attribute, although its value is the same as the
 * obsolete copies elsewhere.
 */
namespace app.wwise {
internal class TRIGGER_SND_EVENTLIST_SM1710 : TRIGGER_BASE
{
	public const uint	TEST_TRIG = 2701046043u;
};

} // namespace app.wwise
