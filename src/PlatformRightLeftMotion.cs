using UnityEngine;

/// <summary>
/// Moves back and forth between the start minus MarginXLeft and the start plus MarginXRight.
/// </summary>
public class PlatformRightLeftMotion : MonoBehaviour {

	float MaxX;
	float MinX;
	public float moveSpeed;
	public float MarginXRight;
	public float MarginXLeft;
	Vector3 movement;
	float CurrentX;
	float MoveX;



	// Use this for initialization
	void Start () {
	
		//we get the max X limit the platform has
		MaxX= transform.position.x + MarginXRight;
		
		//we get the min X limit the platform has
		MinX= transform.position.x - MarginXLeft;

		//this variable is to compare with the MaxX and the MinX values
		CurrentX = transform.position.x;

		//in the beginning it moves to the left
		MoveX = -1F;
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	//we update this method physically so the press works better
	void FixedUpdate()
	{

		//we assign the CurrentX value the current position
		CurrentX = transform.position.x;

		//if CurrentX is lower than or equal to MinX + 1 it means it has reached the left limit and has to change direction
		if(CurrentX <= MinX + 1)
			MoveX = 1F;
		
		//if CurrentX is greater than or equal to MaxX - 1 it means it has reached the right limit and has to change direction
		if(CurrentX >= MaxX - 1)
			MoveX = -1F;

		//update the position
		UpdateMovement ();
		
	}
	
	void UpdateMovement () 
	{
		movement = new Vector3(MoveX, 0F, 0F);
		
		movement *= Time.deltaTime * moveSpeed;
		
		transform.position += movement;
		
	}
}
