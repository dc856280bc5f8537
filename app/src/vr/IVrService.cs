/*
 * Declares a VR service that adds start to Enabled, update and reset.
 */
namespace app.vr
{
	public interface IVrService
	{
		bool Enabled { get; }

		void start();

	 	void update();

	 	void reset();
	}
}
