using UnityEngine;

public class Monster2Motion : MonoBehaviour {

	
	
	
	public float moveSpeed;
	Transform Target;
	Vector3 moveDirection;

	
	void Awake(){
		
		// Unlike Monster1, the target is fetched here whether or not the player is alive.
		Target = GameObject.FindGameObjectWithTag ("Player").transform;
		
		


		
	}
	
	void Start () {
		
		
		
	}
	
	/// <summary>
	/// Moves about moveSpeed units per second toward the player on x and y only.
	/// </summary>
	void Update () {
		
		var currentPosition = this.transform.position;//we get the current position
		if (PlayerControl.Alive == true) {
			moveDirection = Target.transform.position - currentPosition;//we get the next position where we have to move
			moveDirection.z = 0;//put z in 0 because we just need the x and the y
			moveDirection.Normalize();//normalize the vector
			
			//calculate new position we have to go
			Vector3 target = moveDirection * moveSpeed + currentPosition;
			//We move lerping between the current position and the new one
			transform.position = Vector3.Lerp (currentPosition, target, Time.deltaTime);
		}	
	}
	

}
