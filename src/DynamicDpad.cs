/*
 * Turns a press into a floating pad centred where it began: sideways drag sets X, an upward drag
 * flags one jump per press, and releasing after that jump sets stopjump.
 */
using UnityEngine;

public class DynamicDpad : MonoBehaviour {

	public float radius = 100f;					// Drag in pixels for a full push
	public bool HasTouch { get; private set; }
	public float X { get; private set; }

	private Vector2 start;
	private Vector2 finger;
	private bool jumped;

	void Update () {
		bool down = Input.GetMouseButton (0);
		if (down && !HasTouch) {
			// the pad appears where the touch begins
			start = Input.mousePosition;
			jumped = false;
		}
		if (!down && HasTouch && jumped) {
			PlayerControl.stopjump = true;
		}
		HasTouch = down;
		finger = Input.mousePosition;
		// Example: start x 500, finger 550 and radius 100 give X 0.5, while a finger at 700 clamps
		// to 1.
		X = down ? Mathf.Clamp ((finger.x - start.x) / radius, -1, 1) : 0;

		if (down && !jumped && finger.y - start.y > radius / 2) {
			PlayerControl.jump = true;
			jumped = true;
		}
	}

	public void PositionGUITexture (GUITexture pad) {
		// Converts pixels to screen fractions, so x 600 of width 1200 gives 0.5.
		pad.transform.position = new Vector3 (start.x / Screen.width, start.y / Screen.height, 0);
	}

	public void PositionKnobGUITexture (GUITexture knob) {
		knob.transform.position = new Vector3 (finger.x / Screen.width, finger.y / Screen.height, 0);
	}
}
