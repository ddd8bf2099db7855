using UnityEngine;

/// <summary>
/// Circles with radius 1 around the start point; speed is in radians per second.
/// </summary>
public class PlatformCircularMotion : MonoBehaviour {

	public float speed;
	float PosX;
	float PosY;
	float BeginX;
	float BeginY;
	float TimeCounter =0;


	void Start () {


		//We save the current position
	BeginX= transform.position.x;
	BeginY= transform.position.y;
		
	}
	
	/// <summary>
	/// Speed 2 gives one lap in about 3.14 s. The first frame jumps 1 unit right of the start, and
	/// z is set to 0.
	/// </summary>
	void Update () {


		//we increase the time counter with the delta
		TimeCounter += Time.deltaTime;

		//I use the cosine to get if it goes left or right
		PosX = Mathf.Cos (TimeCounter * speed);
		//I use the sine to get if it goes up or down
		PosY = Mathf.Sin (TimeCounter * speed);
		
		//I add to the specified position the value of PosX and PosY so it does circular motion
		transform.position= new Vector2 (BeginX + PosX, BeginY + PosY);
	
	}
	

}
