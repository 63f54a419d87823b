/*
 * Drives MyTouchJoyStick with one touch per frame on three 80-pixel buttons at x 0, 100 and 200.
 * It then reads the speed and velocity text, the buttons' alpha and the UFO's z tilt.
 */
using UnityEngine;
using Xunit;

public class UfoTests
{
	readonly GameObject ufo;
	readonly GUITexture btnUp, btnRight, btnLeft;
	readonly GUIText txtSpeed;
	/// <summary>
	/// Each point lies in the middle of one button: 40 in 0-80, 140 in 100-180, 240 in 200-280; 400
	/// misses all three.
	/// </summary>
	static readonly Vector2 Up = new Vector2(40, 40), Left = new Vector2(140, 40), Right = new Vector2(240, 40), Outside = new Vector2(400, 400);

	public UfoTests()
	{
		Scene.Clear();
		ufo = new GameObject();
		var stick = ufo.AddComponent<MyTouchJoyStick>();
		stick.Ufo = ufo;
		stick.btnUp = btnUp = Button(0);
		stick.btnLeft = btnLeft = Button(100);
		stick.btnRight = btnRight = Button(200);
		stick.txtSpeed = txtSpeed = new GameObject().AddComponent<GUIText>();
	}

	static GUITexture Button(float x)
	{
		var button = new GameObject().AddComponent<GUITexture>();
		button.pixelInset = new Rect(x, 0, 80, 80);
		return button;
	}

	/// <summary>
	/// The stub keeps Euler angles as given, so a left tilt reads negative here.
	/// </summary>
	float Tilt => ufo.transform.rotation.eulerAngles.z;

	/// <summary>
	/// Input.EndFrame drops the touches after each frame, so a bare Scene.Play after these frames
	/// plays with no touch.
	/// </summary>
	static void Frames(int count, TouchPhase phase, Vector2 at)
	{
		for (int i = 0; i < count; i++)
		{
			Input.SetTouches(new Touch { phase = phase, position = at });
			Scene.Play();
		}
	}

	[Fact]
	public void ThrustRaisesSpeedUpToTheCapAndLightsTheButton()
	{
		Frames(1, TouchPhase.Began, Up);
		Assert.Equal(0.6f, btnUp.color.a);
		Frames(4, TouchPhase.Moved, Up);
		Frames(1, TouchPhase.Ended, Up);
		Assert.Equal(0.2f, btnUp.color.a);
		Scene.Play();
		Assert.Equal("speed: 2\n Vel 0", txtSpeed.text);

		Frames(30, TouchPhase.Moved, Up);
		Scene.Play();
		Assert.Equal("speed: 4\n Vel 0", txtSpeed.text);
	}

	[Fact]
	public void TouchOutsideTheButtonsOnlyLetsSpeedDecayToItsFloor()
	{
		foreach (var phase in new[] { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Ended })
			Frames(15, phase, Outside);
		Assert.Equal("speed: -3\n Vel 0", txtSpeed.text);
		Assert.Equal(0, Tilt);
		Assert.All(new[] { btnUp, btnLeft, btnRight }, b => Assert.Equal(0.2f, b.color.a));
	}

	[Fact]
	public void SideButtonsSteerAndTiltAndTheTiltReturnsOnRelease()
	{
		Frames(1, TouchPhase.Began, Right);
		Frames(9, TouchPhase.Moved, Right);
		Scene.Play();
		Assert.Equal("speed: -1\n Vel 1", txtSpeed.text);
		Assert.Equal(2.25f, Tilt, 3);

		Frames(1, TouchPhase.Ended, Right);
		Scene.Play();
		Assert.Equal(1.65f, Tilt, 3);

		// A tap on the left while the UFO still tilts right must not tilt it further right.
		Frames(1, TouchPhase.Began, Left);
		Frames(1, TouchPhase.Ended, Left);
		// Tilt is read after the tap, so the next frame, which has no touch, must lower it by more
		// than 0.2.
		float tiltAfterTap = Tilt;
		Scene.Play();
		Assert.True(Tilt < tiltAfterTap - 0.2f);

		Frames(1, TouchPhase.Began, Left);
		Frames(20, TouchPhase.Moved, Left);
		Scene.Play();
		Assert.EndsWith("Vel -1", txtSpeed.text);
		Assert.Equal(-4.25f, Tilt, 3);

		Frames(1, TouchPhase.Began, Right);
		Frames(60, TouchPhase.Moved, Right);
		Scene.Play();
		Assert.EndsWith("Vel 4", txtSpeed.text);
	}

	[Fact]
	public void EnteringATriggerKnocksTheVelocityToMinusTwo()
	{
		// The stub has no collision step, so the trigger message is sent by hand with a fresh
		// collider.
		ufo.SendMessage("OnTriggerEnter2D", new GameObject().AddComponent<BoxCollider2D>());
		Scene.Play();
		Assert.Equal("speed: 0\n Vel -2", txtSpeed.text);
	}
}
