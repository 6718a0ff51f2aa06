/*
 * Turns two crossing barriers toward open or closed poses each frame, following static flags that
 * TrainMovement sets. The object named Gate1 follows closegate, and the one named Gate2 follows
 * closegate1. An object with any other name keeps the rail_cross_status given in the inspector.
 */
using UnityEngine;

public enum RailwayCrossingState {Opened,Closed};

public class RaiwayCrossingGate : MonoBehaviour {

	public RailwayCrossingState rail_cross_status;
	public GameObject Gate1;
	public GameObject Gate2;
	int i,j;

	void Start()
	{
	}

	// Update is called once per frame
	void Update () 
	{
		if(transform.name == "Gate1")
		{
			if (TrainMovement.closegate == true)
			{
				rail_cross_status = RailwayCrossingState.Closed;
			}
			else
			{
				rail_cross_status = RailwayCrossingState.Opened;
			}
		}


		if(transform.name == "Gate2")
		{
			if (TrainMovement.closegate1 == true)
		
				rail_cross_status = RailwayCrossingState.Closed;
			
			else
			{
				rail_cross_status = RailwayCrossingState.Opened;
			}
		}
		

		if (rail_cross_status == RailwayCrossingState.Opened)
		{

			// Slerp with Time.deltaTime as the fraction moves each barrier a small share of the
			// remaining angle per frame, so the motion eases in rather than snapping.
			Gate1.transform.rotation = Quaternion.Slerp(Gate1.transform.rotation, Quaternion.Euler(90, 0, 0), Time.deltaTime);
			Gate2.transform.rotation = Quaternion.Slerp(Gate2.transform.rotation, Quaternion.Euler(-90, 0, 0), Time.deltaTime);
			

		}
		
		if (rail_cross_status == RailwayCrossingState.Closed)
		{
		Gate1.transform.rotation = Quaternion.Slerp(Gate1.transform.rotation, Quaternion.Euler(0, 0, 0), Time.deltaTime);
		Gate2.transform.rotation = Quaternion.Slerp(Gate2.transform.rotation, Quaternion.Euler(0, 0, 0), Time.deltaTime);


		}
			

	}
}
