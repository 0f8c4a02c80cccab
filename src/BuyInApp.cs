/*
 * Shop button that scales to 1.1 while pressed and back to 1 on release, but only when its Button
 * is interactable. buyInApp plays sound 5, logs the product id to Flurry, then starts the Google
 * Play purchase for that id.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Prime31;
using System.Collections.Generic;

public class BuyInApp : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
	//button to buy an in-app product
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

	public void buyInApp(string id) { //android version code
		Sounds.Instance.playSound(5);

		//FLURRY
		Dictionary<string,string> parameters = new Dictionary<string, string>();
		parameters.Add("Button", "In-app buy:" + id);
		FlurryAnalytics.logEvent("Button pressed", parameters, false);

		// The outcome arrives later through GoogleIABManager events, which GoogleIABEventListener
		// handles.
		GoogleIAB.purchaseProduct (id);
	}
}
