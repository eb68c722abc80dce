// Stands in for the minimap kit's marker: hide() takes it off the map by switching it off.
using UnityEngine;

public class MapMarker : MonoBehaviour {
	public void hide () {
		enabled = false;
	}
}
