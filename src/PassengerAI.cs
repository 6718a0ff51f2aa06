/*
 * Drives a passenger through boarding or alighting, chosen by the object's tag. Start picks the
 * door, the inside point and the facing target for the active bus. Each physics step moves and
 * animates the passenger, and starts a boarding passenger walking to the door once the bus is
 * parked at its active stop. Trigger contacts then advance the steps: the door point starts a
 * delayed climb, the inside point counts the boarder and removes it, and the outside point sends
 * alighting passengers toward the stop until a side collider halts them.
 */
using UnityEngine;
using System.Collections;

public enum PassengerState {Idle,Walk,Climb,Exit};

public class PassengerAI : MonoBehaviour
{
	public int ActiveBusNumber;
	public Transform[] BoardingPoints;
	public GameObject[] InsideBus;
	public Transform[] InsideBusAngle;
	public PassengerState passengerState;
	public int BusStopId;
	public GameObject[] AllBusStop;
	public float WalkingSpeed;
	private bool playingIdleAnim,playingWalkAnim,playingClimbAnim,playingExitAnim;
	public bool moveforward,reachedBoaringPoint;
	public Transform DoorGatePoint;
	public GameObject InsidePoint;
	public Transform InsideAngleTransform;
	public bool move_towards_BusStop;
	
	void Awake()
	{

	}
	void Start()
	{
		ActiveBusNumber = GameObject.Find ("GameManager").GetComponent<GameControlManager> ().ActiveBusNumber;
		Debug.Log ("active_bus_number:- " + ActiveBusNumber + "BP " + BoardingPoints.Length);
		
		// Buses 1 to 4 use slot 0, 5 to 8 use slot 1, and 9 uses slot 2 of the three arrays; any
		// other number leaves the inspector values.
		switch(ActiveBusNumber)
		{
		case 1:
			DoorGatePoint=BoardingPoints[0];
			InsidePoint=InsideBus[0];
			InsideAngleTransform=InsideBusAngle[0];
			break;
			
		case 2:
			DoorGatePoint=BoardingPoints[0];
			InsidePoint=InsideBus[0];
			InsideAngleTransform=InsideBusAngle[0];
			break;
			
		case 3:
			DoorGatePoint=BoardingPoints[0];
			InsidePoint=InsideBus[0];
			InsideAngleTransform=InsideBusAngle[0];
			break;
			
		case 4:
			DoorGatePoint=BoardingPoints[0];
			InsidePoint=InsideBus[0];
			InsideAngleTransform=InsideBusAngle[0];
			break;
			
		case 5:
			DoorGatePoint=BoardingPoints[1];
			InsidePoint=InsideBus[1];
			InsideAngleTransform=InsideBusAngle[1];
			break;
			
		case 6:
			DoorGatePoint=BoardingPoints[1];
			InsidePoint=InsideBus[1];
			InsideAngleTransform=InsideBusAngle[1];
			break;
			
		case 7:
			DoorGatePoint=BoardingPoints[1];
			InsidePoint=InsideBus[1];
			InsideAngleTransform=InsideBusAngle[1];
			break;
			
		case 8:
			DoorGatePoint=BoardingPoints[1];
			InsidePoint=InsideBus[1];
			InsideAngleTransform=InsideBusAngle[1];
			break;
			
		case 9:
			DoorGatePoint=BoardingPoints[2];
			InsidePoint=InsideBus[2];
			InsideAngleTransform=InsideBusAngle[2];
			break;		
		}
		reachedBoaringPoint=false;
		moveforward=false;
		passengerState=PassengerState.Idle;
		playingIdleAnim=playingWalkAnim=playingClimbAnim=playingExitAnim=false;
		move_towards_BusStop=false;
	}
	void FixedUpdate()
	{
		// Translate runs once per physics step and is not scaled by time, so WalkingSpeed is the
		// distance moved along local forward in each step.
		if (moveforward) {
			Quaternion rotation = Quaternion.LookRotation (DoorGatePoint.position - transform.position);
			transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * 5);
			transform.Translate (new Vector3 (0, 0, WalkingSpeed));
		}
		if (move_towards_BusStop) {
			transform.Translate (new Vector3 (0, 0, WalkingSpeed));
		}

		if (passengerState == PassengerState.Idle) {
			animation.Play("Idle");
		}
		if (passengerState == PassengerState.Walk) {
			animation.Play("Walk");
		}
		// ClimbBus sets the flag once and this step clears it, so Climbing is started a single
		// time instead of every step.
		if (passengerState == PassengerState.Climb && playingClimbAnim) {
			playingClimbAnim=false;
			animation.Play ("Climbing");
		}
		if (passengerState == PassengerState.Exit) {
			animation.Play ("Exit");
		}
		// reachedBoaringPoint keeps this from resuming the walk after ClimbBus has ended it.
		if (GameControlManager.BusParked == true && gameObject.tag == "BoardingPassenger" && reachedBoaringPoint==false && AllBusStop[BusStopId].GetComponent<ParkingInfo>().isActive==true) {
			moveforward=true;
			passengerState=PassengerState.Walk;
		}
	}
	void OnTriggerEnter(Collider col)
	{
		if (gameObject.tag == "BoardingPassenger") {
			if(col.transform.name=="BoardingPoint" && GameControlManager.BusParked==true) {
				// After 0.5 s, ClimbBus halts the walk and turns the passenger toward
				// InsideAngleTransform.
				StartCoroutine(ClimbBus(.5f));
			}
			if(col.transform.name=="InsideBus") {
				int numberOfPassengers=AllBusStop[BusStopId].GetComponent<ParkingInfo>().NumberOfPassengers;
				AllBusStop[BusStopId].GetComponent<ParkingInfo>().PassengerBoarded++;
				
				// The check is an exact match: with NumberOfPassengers 3, the third boarder brings
				// the count to 3 and sets CloseDoor.
				if(AllBusStop[BusStopId].GetComponent<ParkingInfo>().PassengerBoarded==numberOfPassengers) {
					GameControlManager.CloseDoor=true;
				}
				if(gameObject!=null) {
					// Parenting to the player bus carries the passenger along until it is
					// destroyed 2 s later.
					transform.parent=GameObject.FindGameObjectWithTag("PlayerBus").transform;
					StartCoroutine(DestroySelf(2f));
				}
			}
		}
		if (gameObject.tag == "AlightingPassenger") {
			if(col.transform.name=="OutsideBus") {
				Debug.Log("exit from bus");
				passengerState=PassengerState.Walk;
				// Bus 9 uses a fixed local position and waits 6 s before unparenting; the others
				// copy the trigger's local position and unparent after 2 s.
				if(ActiveBusNumber==9) {
					transform.localPosition=new Vector3(-1.546919f,-1.178459f,3.582349f);
					move_towards_BusStop=true;
					StartCoroutine(Unparent(6f));
				}
				else {
					transform.localPosition=col.transform.localPosition;
					move_towards_BusStop=true;
					StartCoroutine(Unparent(2f));
				}
			}
			if(col.transform.tag=="SideCollider") {
				// A side collider ends the walk toward the stop.
				move_towards_BusStop=false;
				passengerState=PassengerState.Idle;
			}
		}
	}
	IEnumerator DeactivateSelf(float timer)
	{
		yield return new WaitForSeconds(timer);
		gameObject.SetActive (false);
	}
	IEnumerator DestroySelf(float timer)
	{
		yield return new WaitForSeconds(timer);
		Destroy (gameObject);
	}
	IEnumerator ClimbBus(float timer)
	{
		yield return new WaitForSeconds(timer);
		moveforward = false;
		Vector3 distance = InsideAngleTransform.position - transform.position;
		Quaternion rotation = Quaternion.LookRotation (distance);
		rotation.x=0;
		transform.rotation = rotation;
		passengerState=PassengerState.Climb;
		reachedBoaringPoint = true;
		playingClimbAnim=true;
	}
	IEnumerator Unparent(float timer)
	{
		yield return new WaitForSeconds(timer);
		transform.parent=null;
	}
}
