using UnityEngine;

/// <summary>
/// Sits on PickupSpawnPoints, whose children are the spawn points. A collected pickup is put at one
/// of them, chosen at random, so that there is again a pickup to collect.
/// </summary>
public class PickupController : MonoBehaviour {

	public virtual void Collected( GameObject pickup )
	{
		pickup.transform.position = transform.GetChild( Random.Range( 0, transform.childCount ) ).position;
	}
}
