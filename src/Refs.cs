/*
 * Shares one static gameOver flag, which highlights read on Update.
 */
using UnityEngine;

public class Refs : MonoBehaviour {
	public static bool gameOver = false;
}
