/*
 * Scales two highlight meshes along z: child 0 is the left one and child 1 the right. The static
 * disappear flag chooses between shrinking both and growing the visible ones to full size. The
 * turn methods hide or show one side, and game over collapses both at once.
 */
using UnityEngine;

public class HighLightsControl : MonoBehaviour {
	/// <summary>
	/// Static and shared by all instances; Start and the turn-on methods clear it.
	/// </summary>
	public static bool disappear = false;
	public float speed;

	public static HighLightsControl Instance { get; private set; }

	void Awake() {
		Instance = this;
	}

	void Start() {
		disappear = false;
	}

	public void turnLeftOff() {
		// Collapsing z to 0 means a later turnLeftOn grows the mesh from flat rather than popping
		// it in at full size.
		transform.GetChild (0).localScale = new Vector3 (1F, 1F, 0F);
		transform.GetChild (0).GetComponent<MeshRenderer> ().enabled = false;
	}

	public void turnLeftOn() {
		transform.GetChild (0).GetComponent<MeshRenderer> ().enabled = true;
		disappear = false;
	}

	public void turnRightOff() {
		transform.GetChild (1).localScale = new Vector3 (1F, 1F, 0F);
		transform.GetChild (1).GetComponent<MeshRenderer> ().enabled = false;
	}

	public void turnRightOn() {
		transform.GetChild (1).GetComponent<MeshRenderer> ().enabled = true;
		disappear = false;
	}

	void Update() {
		if (!Refs.gameOver) {	//if game is on

			if (disappear) {		//disappearing effect
				// Lerp only approaches its target, so once z falls to 0.05 the mesh is snapped to
				// zero. With speed 5 and 0.02 s frames, each step closes 10% of the gap, reaching
				// 0.05 from 1 in about 29 frames.
				if (transform.GetChild (0).localScale.z > 0.05F) {
					transform.GetChild (0).localScale = Vector3.Lerp (transform.GetChild (0).localScale, new Vector3 (1F, 1F, 0F), speed * Time.deltaTime);
				} else {
					transform.GetChild (0).localScale = Vector3.zero;
				}
				if (transform.GetChild (1).localScale.z > 0.05F) {
					transform.GetChild (1).localScale = Vector3.Lerp (transform.GetChild (1).localScale, new Vector3 (1F, 1F, 0F), speed * Time.deltaTime);
				} else {
					transform.GetChild (1).localScale = Vector3.zero;
				}
			}
			else {						//appearing effect
				if (transform.GetChild (0).localScale.z <= 0) {
					transform.GetChild (0).localScale = new Vector3 (1F, 1F, 0F);
				}
				if (transform.GetChild (0).GetComponent<MeshRenderer> ().enabled) {
					transform.GetChild (0).localScale = Vector3.Lerp (transform.GetChild (0).localScale, new Vector3 (1F, 1F, 1F), speed * Time.deltaTime);
				}
				if (transform.GetChild (1).localScale.z <= 0) {
					transform.GetChild (1).localScale = new Vector3 (1F, 1F, 0F);
				}
				if (transform.GetChild (1).GetComponent<MeshRenderer> ().enabled) {
					transform.GetChild (1).localScale = Vector3.Lerp (transform.GetChild (1).localScale, new Vector3 (1F, 1F, 1F), speed * Time.deltaTime);
				}
			}
		}
		else {
			transform.GetChild (0).localScale = Vector3.zero;
			transform.GetChild (1).localScale = Vector3.zero;
		}
	}
}
