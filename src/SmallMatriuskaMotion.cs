using UnityEngine;

public class SmallMatriuskaMotion : MonoBehaviour {
	
	public float moveSpeed;
	Transform Target;
	Vector3 moveDirection;
	Vector3 currentPosition;

	void Awake(){
		
	}
	
	void Start () {
		
		if (PlayerControl.Alive == true) {
			Target = GameObject.FindGameObjectWithTag("Player").transform;
			currentPosition = this.transform.position;
			// The heading is fixed here, at spawn.
			moveDirection = Target.transform.position - currentPosition;//we get the next position where we have to move
			moveDirection.z = 0;//put z in 0 because we just need the x and the y
			moveDirection.Normalize();//normalize the vector
		}

	}
	
	void Update () {
		
		currentPosition = this.transform.position;
	

		if (PlayerControl.Alive == true) {

			// The monster re-aims only while the heading is within about 37° of an axis. A heading
			// like (0.6, 0.8) is kept, so it flies straight on.
			if(Mathf.Abs(moveDirection.x) > 0.8f || Mathf.Abs(moveDirection.y) > 0.8f )
			{
				moveDirection = Target.transform.position - currentPosition;
			}

			moveDirection.z = 0;//put z in 0 because we just need the x and the y
			moveDirection.Normalize();//normalize the vector
			
			//calculate new position we have to go
			Vector3 target = moveDirection * moveSpeed + currentPosition;
			//We move lerping between the current position and the new one
			transform.position = Vector3.Lerp (currentPosition, target, Time.deltaTime);
		}

		ifDead ();
	}

	void ifDead(){

		// The allowed area is x -33 to 33 and y -20 to 95.
		if (transform.position.x > 33 || transform.position.x < -33 || transform.position.y > 95 || transform.position.y < -20) {
		
			GetComponent<Renderer>().enabled = false;
			// The object is untagged right away, since Destroy takes effect only at the end of the
			// frame.
			GetComponent<Renderer>().tag = "Untagged";
			Destroy(gameObject);
		}
		
	}
	

	
}
