/*
 * Each frame, after updates, copies the player's x and y here, keeping z.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {

	void LateUpdate () {
		transform.position = new Vector3 (PlayerControl.PlayerX, PlayerControl.PlayerY, transform.position.z);
	}
}
