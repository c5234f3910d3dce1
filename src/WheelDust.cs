/*
 * Spawns SlipPrefab at the contact point in each frame where its WheelCollider's sideways slip
 * exceeds 0.15, with no time-scale check.
 */
using UnityEngine;

public class WheelDust : MonoBehaviour {

public WheelCollider CorrespondingCollider;
public GameObject SlipPrefab;
public float RotationValue = 0.0f;

public virtual void Update () {
    
  WheelHit CorrespondingGroundHit = new WheelHit();
  CorrespondingCollider.GetGroundHit( out CorrespondingGroundHit );
  if ( Mathf.Abs( CorrespondingGroundHit.sidewaysSlip ) > 0.15f && SlipPrefab ) { Instantiate ( SlipPrefab, CorrespondingGroundHit.point, Quaternion.identity ); }
}
}
