/*
 * Declares a VR service with an Enabled flag, update and reset.
 */
using via.dev.vr;

namespace via.dev.vr
{
	public interface IVrService : IVrObject
	{
		bool Enabled { get; }
		
	 	void update();
		void reset();
	}
}
