using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class GemsUpdate : MonoBehaviour {
	//it's displaying and updating the amount of gems that the player holds
	//values are taken from PlayerPrefs
	public List<Sprite> scoreNumbers;	//numbers as sprites
	public static GemsUpdate Instance { get; private set; }

	void Awake() {
		Instance = this;
	}

	void OnEnable() {
		updateGems ();
	}

	void Start () {
		updateGems ();
	}

	public void updateGems() {
		//disable all numbers' images and then turn them on one by one if needed
		for (int i = 0; i < 5; i++) {
			// All five slots under the first child are hidden first, so a shorter number leaves no
			// old digits showing.
			transform.GetChild (0).GetChild (i).GetComponent<Image> ().enabled = false;
		}
		if (PlayerPrefs.GetInt ("gems") <= 99999) {
			string gemsText = PlayerPrefs.GetInt ("gems").ToString ();

			//take a look at gems amount and update sprites accordingly
			for (int i = 0; i < gemsText.Length; i++) {
				// Digits fill in reverse: 123 puts 3 in child 0, 2 in child 1 and 1 in child 2.
				transform.GetChild (0).GetChild (gemsText.Length - 1 - i).GetComponent<Image> ().enabled = true;
				transform.GetChild (0).GetChild (gemsText.Length - 1 - i).GetComponent<Image> ().sprite = scoreNumbers [int.Parse (string.Empty + gemsText [i])];
			}
		}
		else {
			//gems are "over limit", so just display 99999 sprite
			for (int i = 0; i < 5; i++) {
				transform.GetChild (0).GetChild (i).GetComponent<Image> ().enabled = true;
				transform.GetChild (0).GetChild (i).GetComponent<Image> ().sprite = scoreNumbers [9];
			}
		}
	}

	public void updateGemsWitAnimation() {
		//play short animation if required
		transform.parent.GetComponent<Animator> ().Play ("ui_gems_add", -1, 0F);
		updateGems ();
	}
}
