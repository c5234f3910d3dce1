/*
 * Drives the player's car from touch or tilt input. Each frame Update asks the lenkung instance
 * picked by main.steuerung for gas and richtung, turns them into front-wheel torque and steer
 * angle, and derives an engine RPM that sets the gear, main.RPM and the engine pitch. OnGUI draws
 * the matching faint touch buttons, and the collision callbacks keep main.isGrounded current so
 * that gears only change on the ground. Start must run first, because it creates lenk.
 */
using UnityEngine;

[System.Serializable]
public class PlayerCar_Script : MonoBehaviour 
{
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider RearLeftWheel;
	public WheelCollider RearRightWheel;
	/// <summary>
	/// Indexed by CurrentGear, so it must be non-empty and CurrentGear must be a valid index, or
	/// Update throws.
	/// </summary>
	public float[] GearRatio;
	public int CurrentGear;
	public float EngineTorque = 600.0f;
	public float BrakeTorgue = 400;
	public float MaxEngineRPM = 3000.0f;
	public float MinEngineRPM = 1000.0f;
	/// <summary>
	/// Set in Update and read by ShiftGears, so ShiftGears works on the value from the latest
	/// Update.
	/// </summary>
	private float EngineRPM;
	
	//materialen der fahrbaren autos
    public Material[] carfarbe;
	public GameObject[] buggymotor;
	
	//lenkfunktion 
	public lenkung lenk;
	
	public Texture2D wheelTexture;
	public Texture2D upt;
	public Texture2D downt;
	public Texture2D leftt;
	public Texture2D rightt;
	
	public GameObject audiox;
	
	public virtual void Start ()
	{
		// A new instance replaces any lenk set in the Inspector, and these settings override the
		// class defaults, for example a 180-degree lock instead of 500.
		lenk = new lenkung();
		lenk.maximumAngle = 180;
		lenk.wheelSize = 256;
		lenk.deltaPivot = Vector2.zero;
		lenk.wheelFreeSpeed = 200;
		lenk.wheelTexture = wheelTexture;
		
			//autonome schwerpunkt punkt runter und nach hinten
	 	rigidbody.centerOfMass = rigidbody.centerOfMass + new Vector3(0, -1.5f, 0.1f);	
		
	    // Cars 1 and 3 tint their own renderer and the others tint buggymotor[0]; main.carfarbe
	    // must index carfarbe.
	    if(main.selectedcar == 1 || main.selectedcar == 3 )
	   {  renderer.sharedMaterial = carfarbe[ main.carfarbe ];
	   }else {   buggymotor[0].renderer.sharedMaterial = carfarbe[ main.carfarbe ];  	   }
		
	}
	
	//fahrschul touch buttons
	public virtual void OnGUI ()
	{  
		
		// On any GUI pass with the car below height 20, it is lifted to height 29 while x and z
		// stay the same.
		if ( transform.position.y <20){ Vector3 vecc= transform.position; vecc.y = 29; transform.position = vecc;
	   }
	
		// The color is saved and set to 20% alpha so the buttons draw faint, then restored before
		// the wheel is drawn.
		Color temp = GUI.color;
		GUI.color = new Color(1,1,1, 0.2f); 
		
		//upomat
		if( main.steuerung == 0){
		////touch buttons für beschleunigung rechts und links
		GUI.DrawTexture( new Rect( Screen.width*0.8f, Screen.height*0.8f, Screen.width*0.2f , Screen.height*0.2f), upt);
		GUI.DrawTexture( new Rect(Screen.width*0 , Screen.height*0.8f, Screen.width*0.2f, Screen.height*0.2f),downt);
		
		}

		//stick
		if( main.steuerung == 1){
		////touch buttons für beschleunigung rechts und links
		//lenkung
		GUI.DrawTexture( new Rect( Screen.width*0, Screen.height*0.8f, Screen.width*0.2f , Screen.height*0.2f), leftt);
		GUI.DrawTexture( new Rect( Screen.width*0.2f, Screen.height*0.8f, Screen.width*0.2f , Screen.height*0.2f), rightt);
		
		GUI.DrawTexture( new Rect( Screen.width*0.6f, Screen.height*0.8f, Screen.width*0.2f , Screen.height*0.2f), downt);
		GUI.DrawTexture( new Rect( Screen.width*0.8f, Screen.height*0.8f, Screen.width*0.2f, Screen.height*0.2f),upt);
		}
		//touch
		if( main.steuerung == 2){
		////touch buttons für beschleunigung rechts und links
		
		GUI.DrawTexture( new Rect( Screen.width*0.6f, Screen.height*0.8f, Screen.width*0.2f , Screen.height*0.2f), downt);
		GUI.DrawTexture( new Rect( Screen.width*0.8f, Screen.height*0.8f, Screen.width*0.2f, Screen.height*0.2f),upt);
		}
		
		GUI.color = temp;

	//steuerung
		if ( main.steuerung == 2 )
		lenk.lenkradGUI ();	
		
		
		}
	
	public virtual void Update ()
	{
		
		// Drag grows with speed: at 35 units per second it is 0.1.
		rigidbody.drag = rigidbody.velocity.magnitude / 350;
		
		//anzeige RPM für anzeige wie viel gang
     	EngineRPM = ((FrontLeftWheel.rpm + FrontRightWheel.rpm)/2) * GearRatio[CurrentGear];
    	// EngineRPM is the mean front-wheel rpm times the current ratio, so wheels at 100 and 120
    	// rpm in a ratio-4 gear give 440.
    	main.RPM = (int)EngineRPM;
    	
    	 	if( main.isGrounded)
     	ShiftGears();
 

     	// Pitch is the RPM fraction plus 0.35, so it is 1.35 at MaxEngineRPM and is capped at 2
     	// from 1.65 times the maximum.
     	audio.pitch  = Mathf.Abs(EngineRPM / MaxEngineRPM) + 0.35f;

     	 if( audio.pitch >2) audio.pitch = 2;
     	
     	//schon mit tilt funktion
		if ( main.steuerung == 0)
			{
		// Only the method for the current mode updates lenk.gas and lenk.richtung; 1.8 scales the
		// tilt.
		lenk.lenkung_tilt(1.8f);
			}
		//touch funktion
		//steuerung	
		if ( main.steuerung == 1 )
			lenk.lenkung_touch();
			
		if ( main.steuerung == 2 )
		lenk.lenkung_steering_wheel ();	
			
		
		//motordrehmoment und lenkung 
		FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * lenk.gas;
		// Torque drops as the ratio rises: 600 / 4 with gas 1 gives 150 per front wheel, and gas
		// -1 reverses it.
		FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * lenk.gas;
		// richtung in -1..1 maps to at most ±4.8 degrees, while the touch value 0.3 gives 1.44.
		FrontLeftWheel.steerAngle = (16 * lenk.richtung)*0.3f;
		FrontRightWheel.steerAngle = (16  * lenk.richtung)* 0.3f;
		
	}
	
	/// <summary>
	/// At or above MaxEngineRPM it takes the lowest gear whose front-left rpm times ratio stays
	/// under the maximum; at or below MinEngineRPM it takes the highest gear still above the
	/// minimum. With ratios {4,3,2}, 900 rpm and a maximum of 3000, 3600 fails and 2700 passes, so
	/// gear 1 is chosen. If no gear matches, the gear stays.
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
		   

	//Ziel getroffen bei zeitlimit
		   public virtual void OnCollisionEnter(Collision collision)
	{
		// Hitting a zeitverlust object plays audiox's sound and sets main.zeitverlust to 1.
		if (collision.gameObject.tag == "zeitverlust")
		{ 
			audiox.audio.Play();
		main.zeitverlust =1;
		}
	
	
		       // Enter and Stay set the flag for these three tags and Exit clears it, so leaving
		       // one surface clears it until the next Stay from another contact sets it again.
		       if
        		(collision.gameObject.tag == "ground"||collision.gameObject.tag == "Untagged"||collision.gameObject.tag == "zeitverlust")       	main.isGrounded = true;
	
	}
        
    public virtual void OnCollisionExit(Collision collision)
    {
        
      if
        (collision.gameObject.tag == "ground"||collision.gameObject.tag == "Untagged"||collision.gameObject.tag == "zeitverlust")       {    main.isGrounded = false;    }

    }
    
    public virtual void OnCollisionStay(Collision collision)
    {
        
      if
        (collision.gameObject.tag == "ground"||collision.gameObject.tag == "Untagged"||collision.gameObject.tag == "zeitverlust")       {    main.isGrounded = true;    }
  

    }
}
