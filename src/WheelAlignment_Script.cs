/*
 * Places and spins a visual wheel to follow its WheelCollider each frame, and drops a slip effect
 * when the tire skids sideways.
 */
using UnityEngine;

public class WheelAlignment_Script : MonoBehaviour {
public WheelCollider CorrespondingCollider;
public GameObject SlipPrefab;
public float RotationValue = 0.0f;
public virtual void Update () {
  RaycastHit hit = new RaycastHit();
  Vector3 ColliderCenterPoint = CorrespondingCollider.transform.TransformPoint( CorrespondingCollider.center );
  // The ray covers full suspension travel plus the radius; on a hit the wheel sits one radius
  // above the ground, otherwise it hangs at full droop.
  if ( Physics.Raycast ( ColliderCenterPoint, -CorrespondingCollider.transform.up, out hit, CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius ) ) {
     transform.position = hit.point + (CorrespondingCollider.transform.up * CorrespondingCollider.radius);
  }
  else { transform.position = ColliderCenterPoint - (CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance); }
  transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler( RotationValue, CorrespondingCollider.steerAngle, 0 );
  // 360/60 is the integer 6, so 100 rpm over a 0.02 s frame adds 12 degrees of spin.
  RotationValue += CorrespondingCollider.rpm * (360/60) * Time.deltaTime;
  WheelHit CorrespondingGroundHit = new WheelHit();
  CorrespondingCollider.GetGroundHit( out CorrespondingGroundHit );
  // Runs only at time scale 1, so slowed or paused time spawns no slip effects.
  if ( Mathf.Abs( CorrespondingGroundHit.sidewaysSlip ) > 0.15f && SlipPrefab && Time.timeScale == 1 ) { Instantiate ( SlipPrefab, CorrespondingGroundHit.point, Quaternion.identity ); }
}
}
