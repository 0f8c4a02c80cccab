using UnityEngine;
using Prime31;
using System.Collections.Generic;

public class AdsManager : MonoBehaviour {
	//starts billing; GoogleIABEventListener then fills the store's in-app products
	public static List<GoogleSkuInfo> skus;
	public string publicKey;

	void Start() {
		GoogleIAB.init (publicKey);
	}
}
