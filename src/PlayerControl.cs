/*
 * Moves, animates and kills the player. Update stores the position in PlayerX and PlayerY, sets
 * grounded from two linecasts, feeds the animator, and shows the dpad textures while DynamicDpad
 * has a touch. FixedUpdate reads h from the dpad, flips the sprite, applies the jump or stopjump
 * forces, and shifts the transform. Touching an Enemy disables this component, lowers
 * Lives.KidLives, saves it and clears Alive, which stops the monster scripts from chasing.
 */
using UnityEngine;


public class PlayerControl : MonoBehaviour {
	
	
	
	[HideInInspector]
	public static bool jump = false,stopjump = false,grounded = false;
	public static bool Alive;
	public static float PlayerX;
	public static float PlayerY;
	public AudioClip[] jumpClips;
	public AudioClip[] taunts;
	private int     tauntIndex;					
	public DynamicDpad dynamicDpad;				// Reference to the DynamicDpad class
	public GUITexture dpadGui;					// Reference to the dpad guiTexture
	public GUITexture dpadKnobGui;				// Reference to the dpadKnob guiTexture
	[HideInInspector]
	public bool facingRight = true;				
	public float moveForce     = 365f;			
	public float maxSpeed      = 1f;			
	public float tauntProbability    = 50f;		
	public float tauntDelay       = 1f;			

	

	private float moveSpeed    = 10f;
	private float jumpForce  = 1500f;
	/// <summary>
	/// Negative, so pushing along Vector2.up with it slows a rising jump.
	/// </summary>
	private float stopForce  = -450f;
	private float flyForce  = 200;
	
	
	private Transform groundCheckR;
	private Transform groundCheckL;
	private Animator anim;	
	private BoxCollider2D Col2D;
	private SpriteRenderer Sprite;
	
	private Vector3 movement;
	private float h;
	
	void Awake(){
		jump = false;
		grounded = false;
		stopjump = false;
		Alive = true;
		groundCheckR = transform.Find("groundCheckR");
		groundCheckL = transform.Find("groundCheckL");
		anim = GetComponent<Animator>();
		Col2D = GetComponent<BoxCollider2D> ();
		Sprite = GetComponent<SpriteRenderer> ();

		if(dpadGui != null)
		{
			dpadGui.gameObject.SetActive(false);			
		}
		
		if(dpadKnobGui != null)
		{
			dpadKnobGui.gameObject.SetActive(false);
		}
	}
	
	
	void Update()

	{
		PlayerX = gameObject.transform.position.x;
		PlayerY = gameObject.transform.position.y;
		// The player is grounded if either foot linecast hits the Ground layer. 1 << index builds
		// a one-layer mask; for example, index 8 gives 256.
		grounded = Physics2D.Linecast(transform.position, groundCheckR.position, 1 << LayerMask.NameToLayer("Ground")) 
		|| Physics2D.Linecast(transform.position, groundCheckL.position, 1 << LayerMask.NameToLayer("Ground"));


		
		// An airborne player drops any pending jump, and a grounded one drops any pending
		// stopjump.
		if (grounded) {
			stopjump = false;
		} else {
			jump = false;
		}



		Animationsvalues( );


		if(dynamicDpad != null)
		{	
			
			bool hasTouch = dynamicDpad.HasTouch;
			
			if(dpadGui != null)
			{
				// Calls SetActive only when the visibility must change.
				if(dpadGui.gameObject.activeInHierarchy != hasTouch)
				{
					dpadGui.gameObject.SetActive(hasTouch);
				}
				
				if(hasTouch)
				{
					dynamicDpad.PositionGUITexture(dpadGui);
				}
			}
			
			if(dpadKnobGui != null)
			{
				if(dpadKnobGui.gameObject.activeInHierarchy != hasTouch)
				{
					dpadKnobGui.gameObject.SetActive(hasTouch);
				}
				
				if(hasTouch)
				{
					dynamicDpad.PositionKnobGUITexture(dpadKnobGui);
				}
			}
		}




		
	}
	
	
	void FixedUpdate() 
	{
		if(dynamicDpad != null)
		{
			
			// Without a dpad, h stays at 0, so the player never moves or flips.
			h = dynamicDpad.X;
		}
		
		if(h > 0 && !facingRight)
			Flip ();	
		else if(h < 0 && facingRight)
			Flip ();

		
		if(jump)
		{
			
			
			SoundMusic.booljump = true;
			
			anim.SetBool("Jump", true);
			
			
			GetComponent<Rigidbody2D>().AddForce(Vector2.up * jumpForce);
			
			
			// Cleared so each request gives only one impulse.
			jump = false;


		}
		
		if(stopjump){

			if(GetComponent<Rigidbody2D>().velocity.y > 0)
			{
				GetComponent<Rigidbody2D>().AddForce(Vector2.up * stopForce);
				stopjump = false;

			}
		}


		// Reached only if the rising branch did not clear the flag. At exactly zero vertical
		// velocity, neither branch fires, and the flag waits until grounded resets it.
		if(stopjump){
			
			if(GetComponent<Rigidbody2D>().velocity.y < 0)
			{
				GetComponent<Rigidbody2D>().AddForce(Vector2.up * flyForce);
				stopjump = false;
				
			}
		}


		UpdateMovement ();
	}
		
		void UpdateMovement () 
		{
			// Moves the transform directly, bypassing the rigidbody. For example, h 1 × moveSpeed
			// 10 × 0.02 s step gives 0.2 units.
			movement = new Vector3(h, 0F, 0F);
			
			movement *= Time.deltaTime * moveSpeed;
			
			transform.position += movement;
		
		}



	
	
	/// <summary>
	/// Negating the x scale mirrors the sprite, so facingRight follows the sign of h.
	/// </summary>
	void Flip ()
	{
		facingRight = !facingRight;
		
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}
	
	
	void Animationsvalues( ){
		
		anim.SetFloat ("Speed", Mathf.Abs (h));
		anim.SetFloat ("Gravity", GetComponent<Rigidbody2D>().velocity.y);


		anim.SetBool ("Grounded", grounded);

		// Ends the Jump pose once upward speed drops below 0.1.
		if(GetComponent<Rigidbody2D>().velocity.y < 0.1f){
			
			anim.SetBool("Jump", false);
			
		}

		// Integer Range returns 0 to 99, so about 20% of frames set Idle2.
		float n = Random.Range (0, 100);
		if (n < 20) {
			anim.SetBool ("Idle2", true);
		} else {
			anim.SetBool ("Idle2", false);
		}
		
	}


	
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == ("Pickup") && other.GetComponent<DreamPickup>() != null)
		{
			other.GetComponent<DreamPickup>().PickMeUp();
		}
	}
	
	void OnCollisionEnter2D(Collision2D col){

		
		// A trigger collider stops colliding with the level, and the UI sorting layer draws the
		// body on top.
		if(col.gameObject.tag == "Enemy")
		{
			SoundMusic.boolOuch = true;
			anim.SetTrigger("Die");
			Col2D.isTrigger = true;
			Sprite.sortingLayerName = "UI";

			GetComponent<PlayerControl>().enabled  = false;
		
			Lives.KidLives --;
			Alive = false;
			// Saved so the lowered count survives the reload that Remover starts.
			PlayerPrefs.SetInt("KidLives", Lives.KidLives );
		}
			
		
	}

}
