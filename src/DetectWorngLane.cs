/*
 * Flags the bus as in the wrong lane when rays cast to the bus's left, from its front-left and
 * rear-left wheels, both hit a collider tagged Divider, and writes the result to
 * MoveBus.is_wrongLane each frame. Start finds the bus and its wheel objects from
 * BusSelectionManager.selected_bus, so Update relies on Start having run.
 */
using UnityEngine;

public class DetectWorngLane : MonoBehaviour {

	public GameObject Bus,fl_wheel,rl_wheel;

	private Vector3 rayvector; 
	bool hit1true,hit2true;
	// Use this for initialization
	void Start () {

		// Buses 1 to 4 are the single decker, 5 to 8 the double decker, and 9 and up the school
		// bus; a value below 1 keeps the inspector-set objects.
		if(BusSelectionManager.selected_bus >=1 && BusSelectionManager.selected_bus <=4)

		{  
			
			Bus = GameObject.Find("SingleDeckerBus");
			fl_wheel = Bus.transform.FindChild("WheelTransform").FindChild("FL_Wheel").gameObject;
			rl_wheel = Bus.transform.FindChild("WheelTransform").FindChild("RL_Wheel").gameObject;
			
			} 
		
		else if(BusSelectionManager.selected_bus >= 5 && BusSelectionManager.selected_bus <=8){
			
			Bus = GameObject.Find("DoubleDeckerBus");
			
			fl_wheel = Bus.transform.FindChild("WheelTransform").FindChild("FL_Wheel1").gameObject;
			rl_wheel = Bus.transform.FindChild("WheelTransform").FindChild("RL_Wheel").gameObject;
			
		}
		
		else if(BusSelectionManager.selected_bus >= 9){
			
			
			Bus = GameObject.Find("schoolbus");
			
			fl_wheel = Bus.transform.FindChild("Wheel Transform").FindChild("FL_Wheel").gameObject;
			rl_wheel = Bus.transform.FindChild("Wheel Transform").FindChild("RL_Wheel").gameObject;
			
		}
		
		
	}

	
	
	// Update is called once per frame
	void Update () {

		RaycastHit hit1,hit2;

		// Vector3.left is turned into world space, so the rays follow the bus's heading.
		rayvector = Bus.transform.TransformDirection (Vector3.left);

		// A ray that hits nothing leaves its flag false.
		hit1true = hit2true = false;
		if (Physics.Raycast (fl_wheel.transform.position, rayvector, out hit1, 10)) {

			Debug.Log(hit1.collider.transform.tag);

			Debug.DrawRay (fl_wheel.transform.position, rayvector * 10, Color.green);
			if( hit1.collider.transform.tag == "Divider" ){
				hit1true = true;
			}


			else{
				hit1true = false;
			}

		}

		if (Physics.Raycast (rl_wheel.transform.position, rayvector, out hit2, 8)) {
			Debug.DrawRay (rl_wheel.transform.position, rayvector * 10, Color.red);
			if( hit2.collider.transform.tag == "Divider" ){
				hit2true = true;
			}
			else{
				hit2true = false;
			}
			
		}

		// The front ray reaches 10 units and the rear one 8; both must end on a Divider for the
		// flag to be set.
		if (hit1true && hit2true) {
			MoveBus.is_wrongLane = true;
			GameControlManager.isSignalBroken = false;
		}
		else{
			MoveBus.is_wrongLane = false;
			GameControlManager.divider_detected = false;
		}

	}
}
