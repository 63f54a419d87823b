/*
 * Moves a 2D character from the arrow keys every frame and keeps its physics flags current with
 * short raycasts. Update runs InputHandle first and RayForGround second, so input always reads the
 * grounding and side-blocking flags from the previous frame. Those flags are static and shared by
 * every instance: each RayForGround sets them, and InputHandle uses them to refuse movement toward
 * a side whose rays hit something. Jump state (jumpCount, isJumpLimitReached) is advanced by jump
 * presses and reset whenever a ground ray hits.
 */
using UnityEngine;

public class Player2D : MonoBehaviour {
	public Vector2 MyForce;
	/// <summary>
	/// Static, so every Player2D instance reads and writes the same value; it is rewritten each
	/// frame by RayForGround.
	/// </summary>
	public static bool isGrounded;
	private bool isRight;
	public float JumpVelocity;
	public LayerMask Layer;
	/// <summary>
	/// Set by the three rightward rays in RayForGround; any one true blocks right-arrow movement.
	/// </summary>
	public static bool isRight1;
	public static bool isRight2;
	public static bool isRight3;
	/// <summary>
	/// Set by the three leftward rays; any one true blocks left-arrow movement.
	/// </summary>
	public static bool isLeft1;
	public static bool isLeft2;
	public static bool isLeft3;
	public Animator anim;
	public int numberOfJumpsPlayCanTake = 1;
	private	bool isJumpLimitReached;
	private int jumpCount = 1;
	private float _verticalDistanceBetweenRays;
	private const int TotalHorizontalRays = 8;

	private Vector2 _raycastTopLeft;
	private Vector2 _raycastBottomRight;
	private Vector2 _raycastBottomLeft;

	void Awake()
	{

	}
	// Use this for initialization
	void Start () 
	{
		// Zero allowed jumps is treated as one, so the jump counter comparison in InputHandle can
		// still reach the limit.
		if (numberOfJumpsPlayCanTake==0)
		{
			numberOfJumpsPlayCanTake = 1;
		}
		jumpCount = 1;
		float colliderUseableHeight = GetComponent<BoxCollider2D>().size.y *Mathf.Abs( transform.localScale.y);
		
		// Spreads eight rays over the scaled collider height, e.g. size.y 1 and scale.y 2 give 2 /
		// 7 ≈ 0.286 between rays.
		_verticalDistanceBetweenRays = colliderUseableHeight / (TotalHorizontalRays - 1);
	}
	
	// Update is called once per frame
	void Update () 
	{
		InputHandle();
		RayForGround();

	}
	void InputHandle()
	{
		// MOVE IN RIGHT SIDE 

		if(Input.GetKey (KeyCode.RightArrow)&& !isRight1 && !isRight2 && !isRight3)
		{
				isRight = true;
				//When Pressed Right Arrow go to Flip() Mehod
				flip ();
				GetComponent<Rigidbody2D>().AddForce(MyForce);
				anim.SetBool("walk",true);
			
			// Clamping to 0..5 both caps the speed and cancels any leftward drift at once, e.g. -3
			// becomes 0 and 7 becomes 5.
			float MyVelocity=Mathf.Clamp (GetComponent<Rigidbody2D>().velocity.x,0f,5f);
			
			GetComponent<Rigidbody2D>().velocity = new Vector2(MyVelocity, GetComponent<Rigidbody2D>().velocity.y);

			print (GetComponent<Rigidbody2D>().velocity.x);
		}
		// MOVE IN LEFT SIDE
		else if(Input.GetKey (KeyCode.LeftArrow)&& !isLeft1 && !isLeft2 && !isLeft3)
		{
				isRight = false;
				flip ();
				isRight1 = false;					
				// Add Force in negative Diretion to move left..........
				GetComponent<Rigidbody2D>().AddForce(-MyForce);
				anim.SetBool("walk",true);
			
			// Mirror of the right-side clamp: -7 becomes -5 and any rightward velocity becomes 0.
			float MyVelocity=Mathf.Clamp (GetComponent<Rigidbody2D>().velocity.x,-5f,0f);
			
			GetComponent<Rigidbody2D>().velocity = new Vector2(MyVelocity, GetComponent<Rigidbody2D>().velocity.y);

			print (GetComponent<Rigidbody2D>().velocity.x);
		}
		//Set Jumping...............
		if(Input.GetKeyDown (KeyCode.UpArrow))
		{
			anim.SetBool("walk",false);
			
			// With numberOfJumpsPlayCanTake = 2, the first press takes jumpCount 1 to 2 and jumps;
			// the next press finds 2 == 2, resets it to 1 and sets the limit, so that press jumps
			// only if isGrounded.
			if (jumpCount==numberOfJumpsPlayCanTake)
			{
				jumpCount = 1;
				isJumpLimitReached = true;
			}
			else
			{
				jumpCount=jumpCount+1;
			}
			if (!isJumpLimitReached || isGrounded)
			{
				GetComponent<Rigidbody2D>().velocity = new Vector2( GetComponent<Rigidbody2D>().velocity.x , JumpVelocity);
				anim.SetBool("jump",true);
				
			}
		}
		// Only in the air: replaces vertical speed with twice the jump speed downward, e.g.
		// JumpVelocity 8 gives -16.
		if (Input.GetKeyDown(KeyCode.DownArrow)&&!isGrounded)
		{
			GetComponent<Rigidbody2D>().velocity =new Vector2(GetComponent<Rigidbody2D>().velocity.x , -(JumpVelocity*2));
		}
		if(Input.GetKeyUp (KeyCode.RightArrow)|| Input.GetKeyUp(KeyCode.LeftArrow))
		{
			anim.SetBool("walk",false);
		}
	}
	void flip()
	{
		if(isRight)
		{
			// Sets the x scale to exactly ±1, so any other x scale magnitude is replaced; y is
			// kept.
			transform.localScale=new Vector2(1 ,transform.localScale.y);
		}
		else
		{
			transform.localScale = new Vector3(-1,transform.localScale.y) ;
				
		}
	}

	void RayForGround()
	{
		CalculateRayOrigins();
		//Hit ByRay


		if (Physics2D.Raycast(transform.position,-transform.up,0.55f,Layer))
		{
			Debug.DrawRay(transform.position,-transform.up * 0.55f,Color.blue);
			isGrounded=true;
			isJumpLimitReached = false;
			jumpCount=1;
			anim.SetBool("jump",false);
		}
		else
		{
			Debug.DrawRay(transform.position,-transform.up * 0.55f,Color.red);
			isGrounded=false;
		}
		// The centre ray sets isGrounded and the side rays only set it true, so the player is grounded
		// when any ground ray hits. Each ray that hits resets the jump count.
		if(Physics2D.Raycast(new Vector2(transform.position.x + 0.3f,transform.position.y), -transform.up,0.5f))
		{
			Debug.DrawRay(transform.position,-transform.up * 0.55f,Color.blue);
			isGrounded=true;
			isJumpLimitReached = false;
			jumpCount = 1;
		}
		else
		{
			Debug.DrawRay(new Vector3(transform.position.x + 0.3f,transform.position.y,transform.position.z),-transform.up * 0.55f,Color.red);
		}
		if(Physics2D.Raycast(new Vector2(transform.position.x - 0.3f,transform.position.y), -transform.up,0.5f))
		{
			Debug.DrawRay(new Vector3(transform.position.x - 0.3f,transform.position.y,transform.position.z),-transform.up * 0.55f,Color.blue);
			isGrounded=true;
			isJumpLimitReached = false;
			jumpCount = 1;
		}
		else
		{
			Debug.DrawRay(new Vector3(transform.position.x - 0.3f,transform.position.y,transform.position.z),-transform.up * 0.55f,Color.red);
		}


		// transform.right depends on rotation, not scale, so flipping by negative x scale does not
		// turn these rays around.
		if(Physics2D.Raycast(transform.position,transform.right,0.5f))
		{
			Debug.DrawRay(transform.position,transform.right * 0.55f,Color.blue);
			isRight1= true;
		}
		else
		{
			Debug.DrawRay(transform.position,transform.right * 0.55f,Color.red);
			isRight1= false;
		}
		// Three rays per side at heights 0, +0.3 and -0.3 catch walls that only reach the upper or
		// lower part of the body.
		if(Physics2D.Raycast(new Vector2(transform.position.x,transform.position.y+ 0.3f), transform.right,0.5f))
		{
			Debug.DrawRay(new Vector3(transform.position.x,transform.position.y + 0.3f,transform.position.z   ),transform.right * 0.55f,Color.blue);
			isRight2= true;
		}
		else
		{
			Debug.DrawRay(new Vector2(transform.position.x,transform.position.y + 0.3f),transform.right * 0.55f,Color.red);
			isRight2= false;
		}
		if(Physics2D.Raycast(new Vector2(transform.position.x,transform.position.y - 0.3f), transform.right,0.5f))
		{
			Debug.DrawRay(new Vector3(transform.position.x,transform.position.y - 0.3f,transform.position.z),transform.right * 0.55f,Color.blue);
			isRight3= true;
		}
		else
		{
			Debug.DrawRay(new Vector3( transform.position.x ,transform.position.y - 0.3f, transform.position.z),transform.right * 0.55f,Color.red);
			isRight3= false;
		}
		
		// for Left Side Ray
		
		if(Physics2D.Raycast(transform.position,-transform.right,0.5f))
		{
			Debug.DrawRay(transform.position,-transform.right * 0.55f,Color.blue);
			isLeft1= true;
		}
		else
		{
			Debug.DrawRay(transform.position,-transform.right * 0.55f,Color.red);
			isLeft1= false;
		}
		if(Physics2D.Raycast(new Vector3(transform.position.x,transform.position.y +0.3f, transform.position.z) , -transform.right,0.5f))
		{
			Debug.DrawRay(new Vector2(transform.position.x,transform.position.y + 0.3f),-transform.right * 0.55f,Color.blue);
			isLeft2= true;
		}
		else
		{
			Debug.DrawRay(new Vector3(transform.position.x,transform.position.y + 0.3f, transform.position.z),-transform.right * 0.55f,Color.red);
			isLeft2= false;
		}
		if(Physics2D.Raycast(new Vector2(transform.position.x,transform.position.y - 0.3f) , -transform.right,0.5f))
		{
			Debug.DrawRay(new Vector3(transform.position.x,transform.position.y - 0.3f,transform.position.z)  ,transform.right * 0.55f,Color.blue);
			isLeft3= true;
		}
		else
		{
			Debug.DrawRay(new Vector3(transform.position.x,transform.position.y - 0.3f,transform.position.z)  ,-transform.right * 0.55f,Color.red);
			isLeft3= false;
		}


	}
	void CalculateRayOrigins()
	{
		// Collider size is multiplied by the absolute scale so half sizes stay positive after a
		// flip, e.g. size (1,2) at scale (-1,1) gives (0.5,1).
		Vector2 halfSize = new Vector2(GetComponent<BoxCollider2D>().size.x * Mathf.Abs(transform.localScale.x), GetComponent<BoxCollider2D>().size.y * Mathf.Abs(transform.localScale.y)) / 2;
		// The offset keeps the scale's sign so it mirrors with the sprite: offset (0.2,0) at
		// scale.x -1 becomes (-0.2,0), giving a top origin of position + (-0.2,1).
		Vector2 scaledColliderOffset = new Vector2(GetComponent<BoxCollider2D>().offset.x * transform.localScale.x, GetComponent<BoxCollider2D>().offset.y * transform.localScale.y);
		
		_raycastTopLeft = transform.position + new Vector3(scaledColliderOffset.x, scaledColliderOffset.y + halfSize.y);
		_raycastBottomRight = transform.position + new Vector3(scaledColliderOffset.x, scaledColliderOffset.y - halfSize.y);
		_raycastBottomLeft = transform.position + new Vector3(scaledColliderOffset.x, scaledColliderOffset.y - halfSize.y);
	}
}
