/*
 * Holds static values that persist across scene loads, such as enviormentNo chosen on the
 * environment screen.
 */
using UnityEngine;

public static class GameConstants
{
    public static int enviormentNo = 1;
    public static bool animalPicked = false;
    public static bool soomlaInit = false;
}
