/*
 * Pins HUD elements to the screen edges. Start converts the screen corners and centre to world
 * points once, and every frame each assigned HUD transform is placed at a fixed world-unit offset
 * from them.
 */
using UnityEngine;

public class HudPosition : MonoBehaviour {

	public Camera mCamera;
	public Transform leftHud, middleHud, rightHud, rightBottomHud, leftBottomHud;

	Vector3 cornerUpRight, cornerDownLeft, middlePoint;
	Vector3 position;

	void Start () {

		// These points are computed only once, so a later change in screen size is not picked up.
		cornerDownLeft = mCamera.ScreenToWorldPoint (new Vector3 (0, 0, 0));
		cornerUpRight = mCamera.ScreenToWorldPoint (new Vector3 (Screen.width, Screen.height, 0));
		middlePoint = mCamera.ScreenToWorldPoint (new Vector3 (Screen.width / 2, Screen.height / 2, 0));


	}
	
	// Update is called once per frame
	void Update () {

		if (middleHud != null) {
			position = new Vector3 (middlePoint.x, cornerUpRight.y - 1.1f, 0);
			middleHud.position = position;
		}

		if (rightHud != null) {
			position = new Vector3 (cornerUpRight.x-1f, cornerUpRight.y-0.5f, 0);
			rightHud.position = position;
		}

		if (rightBottomHud != null) {
			// Unlike the others, this sets localPosition, and x mirrors the left edge: with
			// cornerDownLeft.x at -8, x is 8 - 2 = 6.
			position = new Vector3 (-cornerDownLeft.x - 2, cornerDownLeft.y+1.3f, 0);
			rightBottomHud.localPosition = position;
		}

		if (leftBottomHud != null) {
			position = new Vector3 (cornerDownLeft.x+ 1, cornerDownLeft.y+1.3f, 0);
			leftBottomHud.position = position;
		}
	
	}
}
