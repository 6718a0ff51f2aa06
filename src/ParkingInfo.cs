/*
 * Colours one bus stop's parking marker and removes its passengers once the doors close. Start
 * resets the shared turnGreen flag. When the game manager's ActiveBusNumber is 9, Start also cuts
 * the stop to one passenger, taken from school_student. Update hides the marker while
 * GameControlManager.BusParked is set. Otherwise it tints the marker green or red by turnGreen,
 * and shows it while PassengerBoarded differs from NumberOfPassengers.
 */
using UnityEngine;
using System.Collections;

public enum ParkingType {};

public class ParkingInfo : MonoBehaviour {
	public int NumberOfPassengers;
	public int PassengerBoarded;
	public bool isActive;
	public int BusStopId;
	public GameObject[] PassengersToBoard;
	public ParkingType parking_type;
	public GameObject BusParkingSpot;
	public static bool  turnGreen;
	public GameObject FrontCollider;
	public GameObject BackCollider;
	public GameObject school_student;
	void Start()
	{

		turnGreen=false;

		if(GameObject.Find("GameManager").GetComponent<GameControlManager>().ActiveBusNumber==9)
		{
			NumberOfPassengers=1;

			// Needs PassengersToBoard to have at least one slot, or this assignment throws.
			PassengersToBoard[0]=school_student;
		}





	
	}


	// Update is called once per frame
	void Update () 
	{

		if(GameControlManager.BusParked)
		{
			BusParkingSpot.GetComponent<MeshRenderer>().enabled=false;
		
		}
		else
		{
			if(turnGreen==true)
			{
				BusParkingSpot.renderer.material.color= new Color(0.3046875f,1f, 0.17578125f,0.4f);
			}
			
			else
			{
				
				BusParkingSpot.renderer.material.color= new Color(1f, 0.17578125f, 0.26171875f,0.4f);
			}

			if(NumberOfPassengers==PassengerBoarded)
			{
				
				BusParkingSpot.GetComponent<MeshRenderer>().enabled=false;
			}
			
			else
			{
				
				BusParkingSpot.GetComponent<MeshRenderer>().enabled=true;
			}


		}


		// This check runs every frame, so a new five-second destroy coroutine starts on each frame
		// that CloseDoor and isActive stay true.
		if(GameControlManager.CloseDoor==true && isActive==true)
		{
			//Manipulation for destory all passenger before close door
			
			StartCoroutine(DestroyAllPassenger(5f));
			
		}
	
	}

	IEnumerator DestroyAllPassenger(float timer)
	{
		yield return new WaitForSeconds(timer);
		for(int i=0;i<PassengersToBoard.Length;i++)
		GameObject.Destroy(PassengersToBoard[i]);
	}

}
