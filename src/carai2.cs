/*
 * Drives a computer car straight ahead. It puts a fixed 55 torque on the front wheels, holds the
 * steering at zero and takes rear braking from the Handbrake axis. It uses the same RPM-based gear
 * shifting and engine pitch as the player car, but shifts every frame with no ground check.
 */
using UnityEngine;

public class carai2 : MonoBehaviour 
{	
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider RearLeftWheel;
	public WheelCollider RearRightWheel;
	public float[] GearRatio;
	public int CurrentGear;
	public float EngineTorque = 600.0f;
	public float BrakeTorgue = 400;
	public float MaxEngineRPM = 3000.0f;
	public float MinEngineRPM = 1000.0f;
	private float EngineRPM;
	
	    public Material[] carfarbe;
	public GameObject[] buggymotor;

	public virtual void Start ()
	{
	 	rigidbody.centerOfMass = rigidbody.centerOfMass + new Vector3(0, -1.5f, 0.1f);	
		
	    // For cars 1 and 3 Start returns early and leaves buggymotor untinted; otherwise
	    // buggymotor[0] takes color main.carfarbe.
	    if(main.selectedcar == 1 || main.selectedcar == 3 ) return;
	   {     buggymotor[0].renderer.sharedMaterial = carfarbe[ main.carfarbe ];  	   }
		
	}
	
	public virtual void Update ()
	{
		
		// The divisor 250 gives more drag than the player's 350: 0.14 at 35 units per second.
		rigidbody.drag = rigidbody.velocity.magnitude / 250;
		
     	EngineRPM = ((FrontLeftWheel.rpm + FrontRightWheel.rpm)/2) * GearRatio[CurrentGear];
     	ShiftGears();
 
	

     	audio.pitch  = Mathf.Abs(EngineRPM / MaxEngineRPM) + 0.35f;
     	 if( audio.pitch >2) audio.pitch = 2;
		

		FrontLeftWheel.motorTorque = 55;
		FrontRightWheel.motorTorque = 55;
		// A full Handbrake axis gives 60 brake torque on each rear wheel.
		RearRightWheel.brakeTorque = 60 * Input.GetAxis("Handbrake");
		RearLeftWheel.brakeTorque = 60 * Input.GetAxis("Handbrake");
		FrontLeftWheel.steerAngle = 0;
		FrontRightWheel.steerAngle = 0;
		
	}
	
	/// <summary>
	/// Same selection rule as the player's ShiftGears, working on the EngineRPM set in this car's
	/// Update.
	/// </summary>
	public virtual void ShiftGears()
	{
		 int AppropriateGear;

		    if ( EngineRPM >= MaxEngineRPM )
     	{
     			AppropriateGear = CurrentGear;

          		for ( int i = 0; i < GearRatio.Length; i ++ ) 
          		{
               		if ( FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM ) 
               		{
                    		AppropriateGear = i;
                    		break;
               		}
          		}
          		CurrentGear = AppropriateGear;
     		}
     		if ( EngineRPM <= MinEngineRPM )
     		{
          		AppropriateGear = CurrentGear;
          		for ( int j = GearRatio.Length-1; j >= 0; j -- ) 
          		{
               		if ( FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM ) 
               		{
                    		AppropriateGear = j;
                    		break;
               		}
          		}
          		CurrentGear = AppropriateGear;
     		}
	}
		   

}
