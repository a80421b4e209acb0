// Stand-in for the bought minimap asset's item, the marker that an object shows on the minimap.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour {

	/// <summary>
	/// Takes the marker off the minimap.
	/// </summary>
	public void DestroyItem (bool immediate) {
		Destroy (this);
	}
}
