/*
 * Drives Player2D on the stub's physics: each test's constructor clears the static scene and
 * rebuilds layer-8 ground, a wall and the player, and Frame holds the given keys for one frame.
 */
using UnityEngine;
using Xunit;

public class PlayerTests
{
	readonly GameObject player, ground;
	readonly Player2D script;
	readonly Rigidbody2D body;
	readonly Animator anim;

	// Ground on the Layer mask under the player, a wall ahead at x 2.5.
	public PlayerTests()
	{
		Scene.Clear();
		ground = Box(0, -1, 20, 1);
		ground.layer = 8;
		Box(3, 0, 1, 1);
		player = new GameObject();
		player.AddComponent<BoxCollider2D>();
		body = player.AddComponent<Rigidbody2D>();
		anim = player.AddComponent<Animator>();
		script = player.AddComponent<Player2D>();
		script.anim = anim;
		script.MyForce = new Vector2(100, 0);
		script.JumpVelocity = 10;
		script.Layer = 1 << 8;
		script.numberOfJumpsPlayCanTake = 2;
	}

	static GameObject Box(float x, float y, float width, float height)
	{
		var box = new GameObject();
		box.transform.position = new Vector3(x, y);
		box.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		return box;
	}

	/// <summary>
	/// Keys not passed count as released, so a key left out here and passed in the next call reads
	/// as newly pressed.
	/// </summary>
	static void Frame(params KeyCode[] keys)
	{
		Input.SetKeys(keys);
		Scene.Play();
	}

	[Fact]
	public void WalksLeftAndRightUpToTheSpeedCapFacingTheWay()
	{
		Frame();
		for (int i = 0; i < 3; i++)
			Frame(KeyCode.LeftArrow);
		// At 2 a frame, which is 100 times the stub's 0.02 step, three frames would reach -6, so
		// -5 is the cap.
		Assert.Equal(-5, body.velocity.x);
		Assert.Equal(-1, player.transform.localScale.x);
		Assert.True(anim.GetBool("walk"));
		Frame();
		Assert.False(anim.GetBool("walk"));

		for (int i = 0; i < 4; i++)
			Frame(KeyCode.RightArrow);
		Assert.Equal(5, body.velocity.x);
		Assert.Equal(1, player.transform.localScale.x);
		Assert.True(anim.GetBool("walk"));
		Frame();
		Assert.False(anim.GetBool("walk"));
	}

	[Theory]
	[InlineData(0)]
	[InlineData(0.3f)]
	[InlineData(-0.3f)]
	public void AWallInFrontOfAnySideRayStopsThePushThatWay(float wallY)
	{
		// The box spans y from wallY - 0.1 to wallY + 0.1, so the three cases never share a
		// height.
		Box(1.5f, wallY, 0.2f, 0.2f);
		player.transform.position = new Vector3(1, 0);
		Frame();
		Frame(KeyCode.RightArrow);
		Assert.Equal(0, body.velocity.x);
		Assert.False(anim.GetBool("walk"));
		Frame(KeyCode.LeftArrow);
		Assert.Equal(-2, body.velocity.x);
	}

	[Theory]
	[InlineData(2, 1)]
	[InlineData(0, 0)]
	public void JumpsInTheAirAreLimitedUntilGroundIsReached(int limit, int airJumps)
	{
		script.numberOfJumpsPlayCanTake = limit;
		Frame();
		Frame(KeyCode.UpArrow);
		Assert.Equal(10, body.velocity.y);
		Frame();
		Assert.False(Player2D.isGrounded);

		int jumps = 0;
		for (int i = 0; i < 3; i++)
		{
			// Zeroing first means a reading of 10 can only come from a new jump.
			body.velocity = new Vector2(0, 0);
			Frame(KeyCode.UpArrow);
			Frame();
			if (body.velocity.y == 10)
			{
				jumps++;
				Assert.True(anim.GetBool("jump"));
			}
		}
		Assert.Equal(airJumps, jumps);

		player.transform.position = new Vector3(0, 0);
		body.velocity = new Vector2(0, 0);
		Frame();
		Assert.True(Player2D.isGrounded);
		Assert.False(anim.GetBool("jump"));
	}

	[Fact]
	public void DownDropsFastOnlyInTheAir()
	{
		// The stub has no gravity, so the player stays at y 1, off the ground.
		player.transform.position = new Vector3(0, 1);
		Frame();
		Frame(KeyCode.DownArrow);
		Assert.Equal(-20, body.velocity.y);
	}

	// The centre ray sees only the Layer mask; the side rays at x +0.3 and -0.3 see every layer.
	[Theory]
	[InlineData(10.1f, 20, 8, true)]
	[InlineData(-10.1f, 20, 8, true)]
	[InlineData(0, 0.2f, 0, false)]
	public void AnyGroundRayThatHitsGroundsThePlayer(float groundX, float width, int layer, bool grounded)
	{
		// Width 20 at x 10.1 spans 0.1 to 20.1, and at -10.1 it spans -20.1 to -0.1, so just one
		// side ray meets it; the 0.2 box on layer 0 lies under the centre ray alone, which the
		// mask skips.
		ground.transform.position = new Vector3(groundX, -1);
		ground.GetComponent<BoxCollider2D>().size = new Vector2(width, 1);
		ground.layer = layer;
		Frame();
		Assert.Equal(grounded, Player2D.isGrounded);
		Frame(KeyCode.DownArrow);
		Assert.Equal(grounded ? 0 : -20, body.velocity.y);
	}
}
