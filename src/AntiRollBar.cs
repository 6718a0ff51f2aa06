/*
 * Each physics step, turns each wheel's ground contact into a suspension extension ratio (1.0 when
 * airborne) and applies opposite forces along the two grounded wheels' up axes, scaled by the
 * ratios' difference.
 */
using UnityEngine;

public class AntiRollBar : MonoBehaviour {

	public WheelCollider wheelL;
	public WheelCollider wheelR;
	public float antiRollVal=5000.0f;

	void Start ()
	{
	
	}

	void FixedUpdate ()
	{
		WheelHit hit;
		float travelL = 1.0f;
		float travelR = 1.0f;
		
		bool groundedL= wheelL.GetGroundHit(out hit);

		if (groundedL)
			travelL = (-wheelL.transform.InverseTransformPoint(hit.point).y - wheelL.radius) / wheelL.suspensionDistance;

		bool groundedR= wheelR.GetGroundHit(out hit);

		if (groundedR)
			travelR = (-wheelR.transform.InverseTransformPoint(hit.point).y - wheelR.radius) / wheelR.suspensionDistance;

		// E.g. travelL 0.2 and travelR 0.6 with 5000 give -2000: the left wheel gets +2000 along
		// its up axis and the right gets -2000.
		float antiRollForce=(travelL - travelR) * antiRollVal;

		if (groundedL)
			rigidbody.AddForceAtPosition(wheelL.transform.up * -antiRollForce,
			                             wheelL.transform.position); 
		if (groundedR)
			rigidbody.AddForceAtPosition(wheelR.transform.up * antiRollForce,
			                             wheelR.transform.position); 

	}
}
