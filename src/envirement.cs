using UnityEngine;

/// <summary>
/// The "desert" environment object's component: GameManager only switches it off and destroys its object.
/// </summary>
public class envirement : MonoBehaviour {
}
