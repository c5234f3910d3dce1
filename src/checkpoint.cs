/*
 * Runs a 90-second countdown that restarts whenever the player reaches this checkpoint, then moves
 * the checkpoint's parent 2250 units ahead in z for the next pass. Reaching a checkpoint after the
 * first awards a score bonus scaled by the time left, while the main.zeitverlust flag cuts time.
 * OnGUI draws the score, clock, distance, pause menu and game-over menu, and also advances the
 * score counter. The two repeating methods feed it the clock's hundredths and a blink colour.
 * Score, distance and the time-loss flag live in static fields on main.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class checkpoint : MonoBehaviour {
 /// <summary>
 /// Checkpoints reached so far; scales both the time penalty and the bonus label, and is raised
 /// only 5 seconds after each pass.
 /// </summary>
 public int erreichtecheckpoints;
 public Font font1;

/// <summary>
/// Counts OnGUI calls while timeScale is 1; every 20th call adds one point.
/// </summary>
public float myTimer=0;
/// <summary>
/// Seconds left in the red time-penalty display.
/// </summary>
float myTimer2=0;
public string guitexttimer;


 public float posit;
 public float startTime;
 public float guiTime;
/// <summary>
/// Seconds allowed between checkpoints.
/// </summary>
int rundenzeit = 90;

public int gameover;
public int fraction;
public Color colorblink;
public int coli;
public int greenscore;
 public string checkpointtext = "";
public Texture b1;
public Texture b1b;
public int pause;

 public virtual void Start()
 {
 main.levelscore=0;
 Time.timeScale = 1.0f;
 AudioListener.volume = 1.0f;
 startTime = Time.time;
 posit = transform.parent.position.z;
 // Both run every 0.15 s, so fraction and the blink colour change about seven times a second, not
 // every frame.
 InvokeRepeating("langsamupdate",0,0.15f);
 InvokeRepeating("langsamupdate2",0,0.15f);
 }
 

 public virtual void Update()
 {main.checkpointdistance=(int)(transform.position.z-GameObject.FindWithTag("Player").transform.position.z);}




 public virtual void OnTriggerStay(Collider other){
 if(other.gameObject.tag=="Player"){
  // Resetting startTime puts the clock back at 90 seconds.
  startTime = Time.time;
// deactivate runs up to its first yield at once, so it reads guiTime from the last OnGUI, the time
// left before this reset.
StartCoroutine(deactivate());
  }
 } 

public  void langsamupdate(){
// Hundredths of the remaining time: with 42.37 s left, 4237 % 100 gives 37.
fraction=(int)(((rundenzeit)-(Time.time-startTime))*100%100);
coli++;
if(coli%2==0)colorblink=Color.red;else colorblink=Color.white;
}

public void langsamupdate2(){
greenscore=Mathf.RoundToInt(myTimer);
}

public virtual void OnGUI(){

//++++ PauseButton +++++++++++++++++++
if(gameover==0){if(GUI.Button(new Rect(Screen.width*0.92f, 0, Screen.width*0.08f, Screen.height*0.1f),"II")){
if(pause==0){Time.timeScale=0;pause=1;}else{ Time.timeScale=1;pause=0;}
 }}

//++++++++++++++++ PauseMenu ++++++++++++ 
if(pause==1){
if (GUI.Button(new Rect(Screen.width*0.4f, Screen.height*0.3f, Screen.width*0.2f, Screen.height*0.1f), "Resume") ){AudioListener.volume = 1.0f;pause=0;Time.timeScale=1;
}
// Restart appears only after 10 seconds in the level.
if(Time.timeSinceLevelLoad>10){
if (GUI.Button(new Rect(Screen.width*0.4f, Screen.height*0.4f, Screen.width*0.2f, Screen.height*0.1f), "Restart")){AudioListener.volume = 1.0f;Application.LoadLevel("Environment");
}}
if (GUI.Button(new Rect(Screen.width*0.4f, Screen.height*0.5f, Screen.width*0.2f, Screen.height*0.1f), "Menu")){AudioListener.volume = 1.0f;Application.LoadLevel("mainmenu");
}
// Mutes audio on every GUI pass while paused.
AudioListener.volume = 0.0f;
}else{
AudioListener.volume = 1.0f;





// Remaining seconds; moving startTime back shortens it.
guiTime = rundenzeit - (Time.time - startTime);
	
	
	int mins = (int)(guiTime / 60);
	int secs = (int)(guiTime % 60);
	string niceTime = string.Format("{0:00}:{1:00}:{2:00}", mins, secs, fraction);
GUI.skin.label.font=font1;
GUI.skin.label.normal.textColor = Color.white;
GUI.skin.label.fontSize=Mathf.RoundToInt(Screen.width*0.03f);
GUI.skin.label.alignment=TextAnchor.UpperLeft;

// +++++++++ ScoreAnzeige ++++++++++++++++
GUI.skin.label.normal.textColor = Color.black;
GUI.Label(new Rect(Screen.width*0.05f+3, 3, Screen.width, Screen.height),main.levelscore.ToString());


GUI.skin.label.normal.textColor = Color.white;
GUI.Label(new Rect(Screen.width*0.05f, 0, Screen.width, Screen.height),main.levelscore.ToString());
GUI.skin.label.alignment=TextAnchor.UpperCenter;


//++++++++++ ZEITAnzeige +++++++++++++++++++
GUI.skin.label.normal.textColor = Color.black;

		if(main.zeitverlust==1 && myTimer2<=0){
		
		myTimer2=5;
		main.zeitverlust=0;
		 // Each penalty costs 5 seconds per checkpoint reached, so 3 checkpoints lose 15 seconds.
		 // The flag is only taken while no penalty is showing.
		 startTime -=5*erreichtecheckpoints;
		
		}
		// For 5 seconds the clock is replaced by the red penalty text.
		if (myTimer2>=0){
		myTimer2-=Time.deltaTime;
		
		GUI.skin.label.normal.textColor = Color.red;
		niceTime=" -"+erreichtecheckpoints*5+" Seconds ";
		
		}else{
		if (guiTime <= 0){
				niceTime="Game Over!";
				gameover=1;
			
 			}
		// Black shadow offset by 3 pixels; the clock text is drawn over it below, blinking once
		// under 50 seconds.
		GUI.Label(new Rect(3, 3, Screen.width, Screen.height),niceTime);
		if(guiTime<50){GUI.skin.label.normal.textColor = colorblink;}else {GUI.skin.label.normal.textColor = Color.white;}
}
	
	if (guiTime <= 0){
				niceTime="Game Over!";
				gameover=1;
			
 			}
GUI.Label(new Rect(0, 0, Screen.width, Screen.height), niceTime);



if(gameover==1){
// Freezes the game. The two time checks above set gameover again while the time stays at or below
// zero.
Time.timeScale=0;
niceTime="Game Over!";

//saving Scoreeee!!
if(main.levelscore>PlayerPrefs.GetInt("highscore"))PlayerPrefs.SetInt("highscore",main.levelscore);


GUI.skin.button.normal.background=(Texture2D)b1;
GUI.skin.button.hover.background=(Texture2D)b1b;
GUI.skin.button.active.background=(Texture2D)b1b;
GUI.skin.button.font=font1;
GUI.skin.button.normal.textColor = Color.white;

GUI.skin.button.hover.textColor =Color.black;
GUI.skin.button.fontSize=Mathf.RoundToInt(Screen.width*0.03f);
	if (GUI.Button(new Rect(Screen.width*0.4f, Screen.height*0.4f, Screen.width*0.2f, Screen.height*0.1f), "Retry")){
	AudioListener.volume = 1.0f;
	Application.LoadLevel("Environment");
		}
	if (GUI.Button(new Rect(Screen.width*0.4f, Screen.height*0.5f, Screen.width*0.2f, Screen.height*0.1f), "Menu")){
		AudioListener.volume = 1.0f;
		Application.LoadLevel("mainmenu");
	
		}
		
//Score Anzeige Game ovr:
GUI.skin.label.font=font1;
GUI.skin.label.fontSize=Mathf.RoundToInt(Screen.width*0.05f);
GUI.skin.label.alignment=TextAnchor.UpperCenter;
GUI.skin.label.normal.textColor = Color.white;
GUI.Label(new Rect(0, Screen.height*0.65f, Screen.width, Screen.height*0.1f), "Score: "+main.levelscore);
	AudioListener.volume = 0.0f;
} 
// Three labels give a black outline behind the yellow distance text.
if(main.checkpointdistance>80){
GUI.skin.label.normal.textColor = Color.black;
GUI.skin.label.fontSize=Mathf.RoundToInt(Screen.width*0.02f);
GUI.Label(new Rect(3, Screen.height*0.05f-1, Screen.width, Screen.height), "Checkpoint: "+main.checkpointdistance+" meters");
GUI.Label(new Rect(3, Screen.height*0.05f+3, Screen.width, Screen.height), "Checkpoint: "+main.checkpointdistance+" meters");
GUI.skin.label.normal.textColor = Color.yellow;

GUI.Label(new Rect(3, Screen.height*0.05f, Screen.width, Screen.height), "Checkpoint: "+main.checkpointdistance+" meters");

}
// Score grows only while the game runs; pause and game over set timeScale to 0.
if(	Time.timeScale==1){

myTimer+=1;
if(myTimer%20==0)main.levelscore++;
}

GUI.color = new Color(1f,1f,1f,0.75f);
GUI.skin.label.fontSize=Mathf.RoundToInt(Screen.width*0.06f);
GUI.skin.label.alignment=TextAnchor.MiddleCenter;

GUI.skin.label.normal.textColor = Color.green;
GUI.Label(new Rect(0,0, Screen.width, Screen.height*0.6f), checkpointtext);
}
}

public virtual void activate(){}

 public virtual IEnumerator deactivate() {

  if (erreichtecheckpoints < 5)
  {
   Vector3 pos = transform.parent.position;
   // Moves the whole parent 2250 units forward so the player meets it again farther on.
   pos.z += 2250;
   transform.parent.position = pos;
  }
  else
  {
   Vector3 pos = transform.parent.position;
   pos.z += 2250;
   transform.parent.position = pos;
  }
  
if (erreichtecheckpoints > 0){
int xscore;
// Under 50 seconds left earns no bonus. The bonus is levelscore times time left divided by 10: 200
// points with 75 seconds left gives 1500.
if(guiTime<50)xscore=0;else xscore=(int)guiTime;

checkpointtext = "Checkpoint "+erreichtecheckpoints+": +"+(Mathf.RoundToInt(main.levelscore*0.01f*xscore*10))+" Time Bonus";
 main.levelscore+=Mathf.RoundToInt(main.levelscore*0.01f*xscore*10);
 }
  // Bonus text shows for 5 seconds before the count goes up.
  yield return new WaitForSeconds(5);
 checkpointtext = "";
 erreichtecheckpoints++;
 

 }




public virtual  int randomBoolean()
 {
 // Returns -1 or 1 with equal chance.
 return Random.value < 0.5f ? -1: 1;
 }
}
