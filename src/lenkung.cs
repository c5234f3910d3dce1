/*
 * Turns touch or tilt input into two values a car reads: gas, which is -1, 0 or 1, and richtung,
 * steering from -1 to 1. The car calls one of the steering-wheel, tilt or touch methods per frame,
 * and each reads horizontal screen zones. lenkradGUI then draws the wheel using the rect and angle
 * that lenkung_steering_wheel last set.
 */
using UnityEngine;

[System.Serializable]
public class lenkung 
{
	public float gas;
	public float richtung;
	
	public float maximumAngle = 500; //winkel wird niedrigerer gadacht. desto größer wert um so höher winkel
	public float wheelSize = 256;
	public Vector2 deltaPivot = Vector2.zero;
	public float wheelFreeSpeed = 200; //wenn nichts im touch ist, springt das lenkrad zurük 
	public Texture2D wheelTexture;
	
	private float wheelAngle;
	private bool wheelBeingHeld;
	private Rect wheelPosition;
	private Vector2 wheelCenter;
	/// <summary>
	/// The finger's angle from the previous frame, so only the change is added to wheelAngle.
	/// </summary>
	private float wheelTempAngle;
	private int touchId= -1;
	
	public lenkung()
		{
		wheelBeingHeld = false;
		wheelAngle = 0;
		}
		
	public virtual float GetAngle ()
		{
		return wheelAngle;
		}
	
	public virtual void lenkung_steering_wheel ()
    {
		// The rect and centre follow the current wheelSize and screen size each frame.
		wheelPosition = new Rect( Screen.width * 0,Screen.height*0.5f, wheelSize, wheelSize );
		// The rect centre is converted to touch coordinates, which count up from the bottom: a
		// height of 1080, y of 540 and size of 256 give 412.
		wheelCenter = new Vector2 ( wheelPosition.x+ wheelPosition.width*0.5f, Screen.height - wheelPosition.y - wheelPosition.height*0.5f );
			if ( wheelBeingHeld )
				{
					Vector2 currentPosition = Vector2.zero;
					foreach (Touch ua in Input.touches )
					if ( ua.fingerId == touchId)
					{
						currentPosition = ua.position;
						if ( ua.phase== TouchPhase.Ended || ua.phase== TouchPhase.Canceled) wheelBeingHeld = false; 
					}

				// Vector2.Angle is unsigned, from 0 to 180, so the side of the centre the finger
				// is on gives the sign. If the tracked finger is absent, currentPosition stays
				// zero.
				float angle = Vector2.Angle ( Vector2.up, currentPosition - wheelCenter);

				// Within 20 pixels of the centre no turn is applied, but wheelTempAngle still
				// updates.
				if(Vector2.Distance( currentPosition, wheelCenter) <= 20) {}
				else 
					 if ( currentPosition.x <= wheelCenter.x ) wheelAngle += angle - wheelTempAngle; else wheelAngle -= angle - wheelTempAngle;

				if ( wheelAngle > maximumAngle ) wheelAngle = maximumAngle; else if ( wheelAngle < -maximumAngle ) wheelAngle = -maximumAngle;
			
				wheelTempAngle = angle;
				}
		else
			{
				// Touch y is flipped to GUI coordinates, which count down from the top, before the
				// rect test.
				foreach ( Touch ua in Input.touches )		
				if ( ua.phase == TouchPhase.Began )
					if ( wheelPosition.Contains ( new Vector2( ua.position.x, Screen.height - ua.position.y) ) )
						{
							wheelBeingHeld = true;
							wheelTempAngle = Vector2.Angle(Vector2.up, ua.position - wheelCenter );
							touchId = ua.fingerId;
						}

			if ( !Mathf.Approximately ( 0, wheelAngle ) )
				{
					float step = wheelFreeSpeed * Time.deltaTime;

					// On spring-back, 200 degrees per second over 0.02 s is 4 degrees per frame. A
					// step larger than the remaining angle snaps to 0 and returns, which leaves
					// richtung and gas at last frame's values.
					if ( Mathf.Abs ( step ) > Mathf.Abs ( wheelAngle ) )
						{
							wheelAngle = 0;
							return;
						}

					if ( wheelAngle > 0 )  wheelAngle -= step ; else  wheelAngle += step;
				}
			
			}	
			
		// A wheelAngle of 90 with a maximum of 180 gives richtung -0.5.
		richtung = wheelAngle/maximumAngle *-1;


	
	
	// index follows the loop, so GetTouch(index) is the same touch as ua. Touches at 60–80% of the
	// width give gas -1 and those at 80–100% give 1. Later touches override earlier ones, and
	// touches elsewhere leave gas unchanged.
	int index = -1;
	/*LENKUNG GAS BREMSE*/
		foreach (Touch ua in Input.touches ) 
		{
		index ++;
		if ( ua.phase==TouchPhase.Moved || ua.phase==TouchPhase.Began || ua.phase==TouchPhase.Stationary )
          if ( Input.touchCount >= 1 )
          {
       	//right side of screen accelarate
          if ( Input.GetTouch(index).position.x > (Screen.width * 0.6f) && Input.GetTouch(index).position.x < (Screen.width * 0.8f)) gas = -1;
          if ( Input.GetTouch(index).position.x > (Screen.width * 0.8f) && Input.GetTouch(index).position.x < ( Screen.width * 1)) gas = 1;
          }
          
		}
		if ( Input.touchCount==0) gas = 0;
		// A single touch left of 60% cuts the gas.
		if ( Input.touchCount == 1 )
        if ( Input.GetTouch(0).position.x < (Screen.width * 0.6f))gas = 0;
		
	}
	
	
	public virtual void lenkradGUI ()
		{
		// Restoring GUI.matrix keeps the rotation, by -wheelAngle about the rect centre plus
		// deltaPivot, out of later GUI calls.
		Matrix4x4 temp = GUI.matrix;
		GUIUtility.RotateAroundPivot ( -wheelAngle, wheelPosition.center + deltaPivot );
		GUI.DrawTexture ( wheelPosition, wheelTexture );
		GUI.matrix = temp;
		}

	
	public virtual void lenkung_tilt(float einschlag) 
	{
		
	/*LENKUNG GAS BREMSE*/
		foreach (Touch ua in Input.touches ) 
		{
		// Touches in the left 20% of the width give gas -1 and those in the right 20% give 1,
		// matching the mode 0 buttons; other positions keep the gas.
		if ( ua.phase==TouchPhase.Moved || ua.phase==TouchPhase.Began || ua.phase==TouchPhase.Stationary )
          {
       	//right side of screen accelarate
          if ( ua.position.x > (Screen.width * 0) && ua.position.x < (Screen.width * 0.2f)) gas = -1;
          if ( ua.position.x > (Screen.width * 0.8f) && ua.position.x < ( Screen.width * 1)) gas = 1;
          }
          
		}
		if ( Input.touchCount==0) gas = 0;

		// A sideways tilt of 0.3 times 1.8 gives 0.54, while 0.6 would give 1.08, clamped to 1.
		richtung = Mathf.Clamp( Input.acceleration.x * einschlag, -1.0f, 1.0f ); 
	}
	
	
	//BErührungspsteuerung
	public virtual void lenkung_touch()
	{
	int index = -1;
	/*LENKUNG GAS BREMSE*/
		foreach (Touch ua in Input.touches ) 
		{
		index ++;
		if ( ua.phase==TouchPhase.Moved || ua.phase==TouchPhase.Began || ua.phase==TouchPhase.Stationary )
          if ( Input.touchCount >= 1 )
          {
		// A single touch right of 40% centres the steering.
		if ( Input.touchCount == 1 )
        if ( Input.GetTouch(0).position.x > (Screen.width * 0.4f)) richtung = 0;


     	//right side of screen accelarate
          if ( Input.GetTouch(index).position.x > (Screen.width * 0.6f) && Input.GetTouch(index).position.x < (Screen.width * 0.8f)) gas = -1;
          if ( Input.GetTouch(index).position.x > (Screen.width * 0.8f) && Input.GetTouch(index).position.x < ( Screen.width * 1)) gas = 1;
          
          // The first two 20% strips steer at a fixed -0.3 and 0.3, matching the leftt and rightt
          // buttons.
          if ( Input.GetTouch(index).position.x > (Screen.width * 0) && Input.GetTouch(index).position.x < (Screen.width * 0.2f)) richtung = -0.3f;

          if ( Input.GetTouch(index).position.x > (Screen.width * 0.2f) && Input.GetTouch(index).position.x < ( Screen.width * 0.4f))richtung = 0.3f;
          }

		}
		
		// With no touches, both gas and steering reset.
		if ( Input.touchCount==0) {gas = 0; richtung = 0;}
	
	}
	
	}
