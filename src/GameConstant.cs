/*
 * Holds a static soomlaInit flag that starts false.
 */
using UnityEngine;

public class GameConstant : MonoBehaviour {

	public static bool soomlaInit = false;
}
