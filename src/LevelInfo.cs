/*
 * Inspector data per level; HudCameraScript uses EndPoint and levelTime.
 */
using UnityEngine;

[System.Serializable]
public class LevelInfo  {

	public string levelno;
	public Transform startPoint;
	public Transform[] checkPoints;
	public Transform EndPoint;
	public float levelTime;

}
