/*
 * Drives the Ufo from three on-screen GUITexture buttons: each frame Update tilts the Ufo by
 * rotateAngle, then scans every touch for hits on each button. Up touches raise speed and
 * Right/Left touches push vel and the angle; both values are only shown in txtSpeed here, and any
 * trigger entry resets vel to -2.
 */
using UnityEngine;

public class MyTouchJoyStick : MonoBehaviour {
	public GUITexture btnUp,btnRight,btnLeft;
	public GameObject Ufo;
	private float speed,vel,rotateAngle;
	public GUIText txtSpeed;
	private bool isRotateDecreasing;

	void Start(){


		// All three buttons start at 20% alpha and brighten to 60% while pressed; Right and Up
		// copy btnLeft's RGB.
		btnLeft.color=new Color(btnLeft.color.r,btnLeft.color.g,btnLeft.color.b,0.2f);
		btnRight.color=new Color(btnLeft.color.r,btnLeft.color.g,btnLeft.color.b,0.2f);
		btnUp.color=new Color(btnLeft.color.r,btnLeft.color.g,btnLeft.color.b,0.2f);
		print ("Sign :" + Mathf.Sign (0));
	}
	void FixedUpdate(){
	
	}
	void OnTriggerEnter2D(Collider2D col){

		vel=-2;

	}
	// Update is called once per frame
	void Update () {
		txtSpeed.text = "speed: " + Mathf.Round (speed) + "\n Vel " + Mathf.Round (vel);
		// After a turn button is released, each frame moves the angle 0.3 toward zero by its sign;
		// Mathf.Sign(0) is 1, so zero counts as positive.
		if (Mathf.Sign (rotateAngle) > 0) {
			if (rotateAngle >= 0 && isRotateDecreasing)
				rotateAngle -= 0.3f;
		} else {
			if (rotateAngle <= 0 && isRotateDecreasing)
				rotateAngle += 0.3f;
		}
		Ufo.transform.rotation =Quaternion.Euler(0, 0, rotateAngle);
		for (int i = 0; i < Input.touchCount; i++) {
			if(Input.GetTouch(i).phase == TouchPhase.Moved) {
				if( btnUp.HitTest( Input.GetTouch(i).position ) ) {
					print("touch Enabled");
					// The cap is checked before adding, so speed can end slightly above 4, e.g.
					// 3.9 + 0.3 = 4.2.
					if(speed<4)
						speed+=0.3f;
				
				} 
			}
			if(Input.GetTouch(i).phase == TouchPhase.Began) {
				if( btnUp.HitTest( Input.GetTouch(i).position ) ) {
					print("touch Enabled");
					btnUp.color=new Color(btnLeft.color.r,btnLeft.color.g,btnLeft.color.b,0.6f);
					if(speed<4)
						speed+=0.6f;
				} 
			}
			if(Input.GetTouch(i).phase == TouchPhase.Ended) {
				if(btnUp.HitTest( Input.GetTouch(i).position ) ) {
					print("touch Enabled");
					btnUp.color=new Color(btnLeft.color.r,btnLeft.color.g,btnLeft.color.b,0.2f);
					// A release on Up also adds 0.6, so one tap can raise speed by 1.2.
					if(speed<4)
						speed+=0.6f;
				} 
			}
			//Right
			if(Input.GetTouch(i).phase == TouchPhase.Moved) {
				if( btnRight.HitTest( Input.GetTouch(i).position ) ) {
					print("touch Enabled");
					if(vel<4)
					{
						vel+=0.1f;
						// Holding Right turns the angle 0.25 per Moved touch while vel is below 4;
						// Left mirrors this with negative steps.
						rotateAngle+=0.25f;
					}
				} 
			}
			if(Input.GetTouch(i).phase == TouchPhase.Began) {
				if( btnRight.HitTest( Input.GetTouch(i).position ) ) {
					isRotateDecreasing=false;
					print("touch Enabled");
					btnRight.color=new Color(btnLeft.color.r,btnLeft.color.g,btnLeft.color.b,0.6f);
					if(vel<4)
						vel+=0.1f;
				} 
			}
			if(Input.GetTouch(i).phase == TouchPhase.Ended) {
				if( btnRight.HitTest( Input.GetTouch(i).position ) ) {
					print("touch Enabled");
					isRotateDecreasing=true;
					btnRight.color=new Color(btnLeft.color.r,btnLeft.color.g,btnLeft.color.b,0.2f);
					if(rotateAngle>=0)
					rotateAngle-=0.3f;
				} 
			}
			//Left
			if(Input.GetTouch(i).phase == TouchPhase.Moved) {
				if( btnLeft.HitTest( Input.GetTouch(i).position ) ) {
					print("touch Enabled");
					if(vel>-4)
					{
						vel-=0.1f;
						rotateAngle-=0.25f;
					}
				} 
			}
			if(Input.GetTouch(i).phase == TouchPhase.Began) {
				if( btnLeft.HitTest( Input.GetTouch(i).position ) ) {
					isRotateDecreasing=false;
					print("touch Enabled");
					if(vel>-4)
						vel-=0.1f;
					btnLeft.color=new Color(btnLeft.color.r,btnLeft.color.g,btnLeft.color.b,0.6f);
				} 
			}
			if(Input.GetTouch(i).phase == TouchPhase.Ended) {
				if( btnLeft.HitTest( Input.GetTouch(i).position ) ) {
					isRotateDecreasing=true;
					print("touch Enabled");
					btnLeft.color=new Color(btnLeft.color.r,btnLeft.color.g,btnLeft.color.b,0.2f);
					if(rotateAngle<=0)
					rotateAngle+=0.3f;
				} 
			}
		}
		// Runs every frame after the touch loop, so with no input speed falls 0.1 per frame until
		// it passes -3.
		if(speed>-3)
		speed-=0.1f;


	}
}
