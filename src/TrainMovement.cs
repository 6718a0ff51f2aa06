/*
 * Shuttles a train back and forth and reports when it is over the crossing sensors. Reaching
 * Terminal1 or Terminal2 stops the train, and Reverse sends it the other way after 10 seconds.
 * Staying inside sensor or sensor2 sets the static gate flags that RaiwayCrossingGate reads.
 * Touching an object tagged PlayerBus sets GameControlManager.isLevelFailed.
 */
using UnityEngine;
using System.Collections;

public enum TrainState {MoveForward,MoveBackward,Stop};

public class TrainMovement : MonoBehaviour {

	public TrainState train_state;
	public static bool closegate;
	public static bool closegate1;

	void Start()
	{
		closegate=false;
		closegate1=false;
	}	

	void Update()
	{
	
		if(train_state == TrainState.MoveBackward && train_state != TrainState.Stop)
		{
			// The step is not scaled by Time.deltaTime, so speed follows frame rate: 0.2 units per
			// frame at 60 fps is 12 units a second.
			transform.Translate(new Vector3(0.0f,0.0f,-0.2f));
		}

		if(train_state == TrainState.MoveForward && train_state != TrainState.Stop)
		{
			transform.Translate(new Vector3(0.0f,0.0f,0.2f));
		}


	}
	void OnTriggerEnter(Collider Term)
	{
		if(Term.transform.name == "Terminal1")
		{

		train_state = TrainState.Stop;
		StartCoroutine (Reverse(10,"forward"));
		}

		if(Term.transform.name == "Terminal2")
		{
			train_state = TrainState.Stop;
			StartCoroutine (Reverse(10,"backward"));
		}

		if(Term.transform.tag == "PlayerBus")
			GameControlManager.isLevelFailed=true;

	}

	void OnTriggerStay(Collider col)
	{
		if(col.transform.name == "sensor")
		{
			closegate = true;
		}
		if(col.transform.name == "sensor2")
		{
			closegate1 = true;
		}
		
	}

	void OnTriggerExit(Collider col)
	{
		if(col.transform.name == "sensor")
		{
			closegate = false;
		}
		if(col.transform.name == "sensor2")
		{
			closegate1 = false;
		}
		
	}
	

	IEnumerator Reverse(float timer,string direction)
	{
		yield return new WaitForSeconds (timer);
		if(direction=="forward")
			train_state = TrainState.MoveForward;
		if(direction=="backward")
			train_state = TrainState.MoveBackward;
	}
}
