using UnityEngine;

//resets the rotation each frame
public class TargetPoint : MonoBehaviour {
	/// <summary>
	/// Sets world rotation, cancelling any rotation inherited from parents each frame.
	/// </summary>
	void Update() {
		transform.rotation = Quaternion.identity;
	}
}
