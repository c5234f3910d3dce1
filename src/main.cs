/*
 * Holds static state shared across scripts: score, checkpoint distance, the time-loss flag and
 * selections. NonSerialized keeps these fields out of Unity serialization; the instance methods
 * are empty.
 */
using UnityEngine;
[System.Serializable]
public class main : MonoBehaviour {
[System.NonSerialized]public static bool isGrounded;
[System.NonSerialized]public static int levelscore;
[System.NonSerialized]public static int RPM;

[System.NonSerialized]public static int carfarbe=4;
[System.NonSerialized]public static int selectedcar=1;





[System.NonSerialized]public static int zeitverlust;
[System.NonSerialized]public static int checkpointdistance;
[System.NonSerialized]public static int steuerung;

 public virtual void Start ()
 {
 }

 public virtual void Update ()
 {
 }
}
