using UnityEngine;
using System.Collections.Generic;

public class Sounds : MonoBehaviour {
	//plays the game's sound effects through the AudioSource of this object
	public List<AudioClip> sounds;
	public static Sounds Instance { get; private set; }

	void Awake() {
		Instance = this;
	}

	public void playSound(int index) {
		GetComponent<AudioSource> ().PlayOneShot (sounds [index]);
	}
}
