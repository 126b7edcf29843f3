/*
 * Each physics step, this measures both wheels' suspension travel and pushes on the body at each
 * wheel in proportion to the difference. It pulls the more extended side down and pushes the other
 * side up.
 */
using UnityEngine;

public class AntiRollBar : MonoBehaviour {
    public WheelCollider WheelL;
    public WheelCollider WheelR;
    public float AntiRoll = 5000.0f;
    
    void FixedUpdate () {
       WheelHit hit;
       // A wheel off the ground keeps 1, which counts as fully extended. Example: travelL 0.6,
       // travelR 0.4 and AntiRoll 5000 give a force of 1000.
       float travelL = 1.0f;
       float travelR = 1.0f;
 	
       bool groundedL = WheelL.GetGroundHit(out hit);
       if (groundedL)
          travelL = (-WheelL.transform.InverseTransformPoint(hit.point).y - WheelL.radius) / WheelL.suspensionDistance;
     	
       bool groundedR = WheelR.GetGroundHit(out hit);
       if (groundedR)
          travelR = (-WheelR.transform.InverseTransformPoint(hit.point).y - WheelR.radius) / WheelR.suspensionDistance;
     	
       var antiRollForce = (travelL - travelR) * AntiRoll;
 	
       if (groundedL)
          this.rigidbody.AddForceAtPosition(WheelL.transform.up * -antiRollForce,
                 WheelL.transform.position);
       if (groundedR)
          this.rigidbody.AddForceAtPosition(WheelR.transform.up * antiRollForce,
                 WheelR.transform.position);
    }
}
