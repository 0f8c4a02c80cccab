using UnityEngine;

public class GemRotation : MonoBehaviour {
	//script for rotating the gem collectibles around multiple axes simultaneously
	public float speedX;
	public float speedY;
	public float speedZ;


	/// <summary>
	/// Random start angles keep gems out of step.
	/// </summary>
	void Start () {
		//start off with a random pitch, yaw and roll
		transform.Rotate(new Vector3(Random.Range(0F, 360F), Random.Range(0F, 360F), Random.Range(0F, 360F)));
	}

	void Update () {
		//and then constantly rotate in three dimensions simultaneously
		transform.Rotate(new Vector3(speedX * Time.deltaTime, speedY * Time.deltaTime, speedZ * Time.deltaTime));
	}
}
