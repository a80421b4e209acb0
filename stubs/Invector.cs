// Stand-in for the bought Invector character controller: only what the game's scripts call.
using UnityEngine;

namespace Invector.CharacterController {
	public class vThirdPersonController : MonoBehaviour {
		public bool LockMovement;

		public void DropBoxNow () {
			print ("vThirdPersonController.DropBoxNow: the carried box is dropped");
		}
	}

	public class vTopDownController : vThirdPersonController {
	}
}
