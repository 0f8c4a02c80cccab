/*
 * Button that scales to 1.1 while pressed and back to 1 on release, skipping both when its Button
 * is not interactable. restore plays sound 5 and logs a "Restore purchases" press to Flurry.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Prime31;

public class restoreInApps : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
	//button to restore purchases
	public void OnPointerDown (PointerEventData eventData) {
		if (GetComponent<Button> ().interactable) {
			transform.localScale = new Vector3 (1.1F, 1.1F, 1.1F);
		}
	}

	public void OnPointerUp (PointerEventData eventData) {
		if (GetComponent<Button> ().interactable) {
			transform.localScale = new Vector3 (1F, 1F, 1F);
		}
	}

	public void restore() {
		Sounds.Instance.playSound(5);

		//FLURRY
		Dictionary<string,string> parameters = new Dictionary<string, string>();
		parameters.Add("Button", "Restore purchases");
		FlurryAnalytics.logEvent("Button pressed", parameters, false);
	}
}
