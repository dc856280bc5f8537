/*
 * Em3600 variant that adds nothing and uses the base door controller unchanged.
 */
using via;


namespace app {
	public class Em3600DoorActionController : DoorEventActionController {

	}

}
