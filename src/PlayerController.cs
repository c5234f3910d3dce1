/*
 * Counts the pickups the player touches. Each Pickup-tagged trigger raises the score, tells the
 * PickupController on PickupSpawnPoints, and spawns PickupEffect at the player.
 */
using UnityEngine;

[System.Serializable]
public class PlayerController : MonoBehaviour 
{

	private PickupController pickupController;
	
	public GameObject PickupEffect;
	public int Counter;
	
	public GUIText ScoreText;
	
	public virtual void Awake ()
	{
	     GameObject spawnpoints = GameObject.Find("PickupSpawnPoints");
	       pickupController = (PickupController)spawnpoints.GetComponent("PickupController");
	}


	public virtual void OnTriggerEnter( Collider other ) 
{
    if (other.gameObject.tag == "Pickup") 
    { 			
    			Counter ++;
    			// Each pickup is worth 120, so three pickups show SCORE: 360.
    			ScoreText.text = "SCORE: " + Counter*120;
    
    			pickupController.Collected( other.gameObject );
    			
    			Instantiate( PickupEffect, transform.position, transform.rotation );
    }
    
}
    
}
