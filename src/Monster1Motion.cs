using UnityEngine;

/// <summary>
/// Chases the player, and gets a sideways push whenever it touches ground.
/// </summary>
public class Monster1Motion : MonoBehaviour {


	public float moveSpeed;
	Transform Target;
	Vector3 moveDirection;
	Vector3 BoundVector;
	float BoundForce =30;
	Animator anim;
	void Awake(){

		anim = GetComponent<Animator> ();

	}

	/// <summary>
	/// Target is looked up only here, and only while the player is alive.
	/// </summary>
	void Start () {

		if (PlayerControl.Alive == true) {
			Target = GameObject.FindGameObjectWithTag ("Player").transform;
		}
	}

	void Update () {

		FollowMovement ();
		Animationsvalues ();
		
	}

	/// <summary>
	/// Zeroing velocity stops the bounce push from carrying on after contact ends.
	/// </summary>
	void OnCollisionExit2D(Collision2D col){
		GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
		
	}

	void OnCollisionEnter2D(Collision2D col){
		
		
		// Only exactly axis-aligned normals match, and later checks override earlier ones, so a y
		// match wins over an x match. When nothing matches, BoundVector keeps its previous value.
		if(col.gameObject.tag == "ground")
		{   
			
			// The push is perpendicular to the surface; the force is 8*30 = 240 along one axis.
			if(col.contacts[0].normal.x == 1)
			{
				//search if we colinde on the left side
				BoundVector = new Vector3(0, 1, 0)*8;
				
			}
			
			if(col.contacts[0].normal.x == -1)
			{
				//search if we colinde on the right side
				BoundVector = new Vector3(0, -1, 0)*8;
				
			}
			
			
			if(col.contacts[0].normal.y == -1)
			{
				//search if we colinde on upper side
				BoundVector = new Vector3(1, 0, 0)*8;
				
				
			}
			if(col.contacts[0].normal.y == 1)
			{
				//search if we colinde on bottom
				BoundVector = new Vector3(-1, 0, 0)*8;   
				
			}
			
			// make bounce
			GetComponent<Rigidbody2D>().AddForce(BoundVector*BoundForce);
		}
	}


	/// <summary>
	/// Repeats the bounce every physics step while contact lasts, so the push keeps building.
	/// </summary>
	void OnCollisionStay2D(Collision2D col){
		
		if(col.gameObject.tag == "ground")
		{   
			
			if(col.contacts[0].normal.x == 1)
			{
				//search if we colinde on the left side
				BoundVector = new Vector3(0, 1, 0)*8;
				
			}
			
			if(col.contacts[0].normal.x == -1)
			{
				//search if we colinde on the right side
				BoundVector = new Vector3(0, -1, 0)*8;
				
			}
			
			
			if(col.contacts[0].normal.y == -1)
			{
				//search if we colinde on upper side
				BoundVector = new Vector3(1, 0, 0)*8;
				
				
			}
			if(col.contacts[0].normal.y == 1)
			{
				//search if we colinde on bottom
				BoundVector = new Vector3(-1, 0, 0)*8;   
				
			}
			
			// make bounce
			GetComponent<Rigidbody2D>().AddForce(BoundVector*BoundForce);
		}
	}
							

	/// <summary>
	/// The Lerp fraction is deltaTime, so speed is about moveSpeed units per second. With moveSpeed
	/// 3 and deltaTime 0.02 that is 0.06 per frame; at zero distance Normalize gives zero and it
	/// stays put.
	/// </summary>
	void FollowMovement(){
		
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

	void Animationsvalues( ){

		// The int overload returns 0 to 99, so Idle2 is re-rolled every frame at about 30%.
		float n = Random.Range (0, 100);
		if (n < 30) {
			anim.SetBool ("Idle2", true);
		} else {
			anim.SetBool ("Idle2", false);
		}

	}


	
}
