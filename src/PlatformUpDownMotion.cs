using UnityEngine;

/// <summary>
/// Vertical counterpart of PlatformRightLeftMotion; it starts by moving down.
/// </summary>
public class PlatformUpDownMotion : MonoBehaviour {
	
	float MaxY;
	float MinY;
	public float moveSpeed;
	public float MarginYUp;
	public float MarginYDown;
	Vector3 movement;
	float CurrentY;
	float MoveY;
	
	
	
	// Use this for initialization
	void Start () {
		
		//we get the max Y limit the platform has
		MaxY= transform.position.y + MarginYUp;
		
		//we get the min Y limit the platform has
		MinY= transform.position.y - MarginYDown;
		
		//this variable is to compare with the MaxY and the MinY values
		CurrentY = transform.position.y;
		
		//in the beginning it moves down
		MoveY = -1F;
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	//we update this method physically so the press works better
	void FixedUpdate()
	{
		
		//we assign the CurrentY value the current position
		CurrentY = transform.position.y;
		
		//if CurrentY is lower than MinY + 1 it means it has reached the down limit and has to change direction
		if(CurrentY <= MinY + 1)
			MoveY = 1F;
		
		//if CurrentY is greater than MaxY - 1 it means it has reached the up limit and has to change direction
		if(CurrentY >= MaxY - 1)
			MoveY = -1F;

		//update the position
		UpdateMovement ();
		
	}
	
	void UpdateMovement () 
	{
		movement = new Vector3(0F, MoveY, 0F);
		
		movement *= Time.deltaTime * moveSpeed;
		
		transform.position += movement;
		
	}

}
