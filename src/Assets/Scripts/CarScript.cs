/*
 * Each frame, this drives the rear wheels with vertical input times handler. It steers the front
 * wheels by horizontal input, up to 35 degrees, and reduces the angle as the car speeds up.
 */
using UnityEngine;
 
public class CarScript : MonoBehaviour
{
    public WheelCollider LeftFrontTire;
    public WheelCollider RightFrontTire;
    public WheelCollider LeftBackTire;
    public WheelCollider RightBackTire;
 
    public float speed;
    public float handler;
    public Vector3 speedCheck;

    void Update ()
    {
       speed = Input.GetAxis("Vertical");
        LeftBackTire.motorTorque =  speed * handler;
        RightBackTire.motorTorque = speed * handler;
     
        float input = Input.GetAxis("Horizontal");
      
        // The divisor stays at 1 up to a speed of 15. At a speed of 30 it becomes 2, which halves
        // full lock to 17.5.
        LeftFrontTire.steerAngle = 35 * input /Mathf.Clamp(rigidbody.velocity.magnitude/15.0f,1,20);
        RightFrontTire.steerAngle = 35*input/Mathf.Clamp(rigidbody.velocity.magnitude/15.0f,1,20);
     
      
        speedCheck = rigidbody.velocity;
       
          
    }
}
