/*
 * Creates the Java promotion object through Unity's Android bridge and calls its loadPromo method.
 */
using UnityEngine;

public class TelbetorPromo : MonoBehaviour {
	private static AndroidJavaClass deployGate = null;

	public static void RequestTelbetorPromo() {
			AndroidJavaObject m_jo = new AndroidJavaObject("com.telbetor.adventurecube.promotion.TelbetorPromo");
			m_jo.Call("loadPromo");
	}
}
